using UnityEngine;

/// <summary>
/// Moves a prop from a start to a destination at a constant speed, along an arc that peaks at the
/// given height halfway. The owner calls Update every frame after Start.
/// </summary>
public class PropMove
{
    public enum ETrajectoryType
    {
        DEFAULT,
    }

    private readonly GameObject _prop;
    private readonly Vector3 _origin;
    private readonly Vector3 _destination;
    private readonly float _speed;
    private readonly ETrajectoryType _trajectory;
    private readonly float _height;
    private readonly float _distance;

    private float _time;
    private bool _started;
    private bool _completed;

    public PropMove(GameObject prop, Vector3 origin, Vector3 destination, float speed, ETrajectoryType trajectory, float height)
    {
        _prop = prop;
        _origin = origin;
        _destination = destination;
        _speed = speed;
        _trajectory = trajectory;
        _height = height;
        _distance = Vector3.Distance(origin, destination);
    }

    public void Start()
    {
        _time = 0f;
        _started = true;
        _completed = false;
        _prop.transform.position = _origin;
    }

    public void Update()
    {
        if (!_started || _completed || _prop == null)
        {
            return;
        }

        _time += Time.deltaTime;
        // A zero distance or speed ends the move at once.
        float ratio = (_distance <= 0f || _speed <= 0f) ? 1f : Mathf.Min(_time * _speed / _distance, 1f);

        Vector3 position = Vector3.Lerp(_origin, _destination, ratio);
        if (_trajectory == ETrajectoryType.DEFAULT)
        {
            // Parabola through both ends: 4h·t·(1 - t) is h at t = 0.5.
            position.y += 4f * _height * ratio * (1f - ratio);
        }
        _prop.transform.position = position;

        if (ratio >= 1f)
        {
            _completed = true;
        }
    }
}
