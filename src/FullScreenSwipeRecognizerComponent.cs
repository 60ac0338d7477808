using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Recognizes a quick single-finger swipe anywhere on the screen and raises SwipeEvent with its
/// direction. A swipe is the travel from the touch's start to its end: it must be done within
/// _maxSwipeDuration seconds and cover _minSwipeWidthRatio of the camera's width along its main
/// axis. Nothing is recognized before Init gives the camera, or while the object is inactive.
/// </summary>
public class FullScreenSwipeRecognizerComponent : MonoBehaviour
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down
    }

    public class SwipeRecognizedEvent : UnityEvent<SwipeDirection>
    {
    }

    [SerializeField]
    private float _minSwipeWidthRatio = 0.15f;

    [SerializeField]
    private float _maxSwipeDuration = 0.5f;

    private Camera _camera;

    private bool _tracking;
    private Vector2 _startPosition;
    private float _startTime;

    private SwipeRecognizedEvent _swipeEvent = new SwipeRecognizedEvent();

    public SwipeRecognizedEvent SwipeEvent
    {
        get { return _swipeEvent; }
    }

    public void Init(Camera camera)
    {
        _camera = camera;
    }

    void OnDisable()
    {
        _tracking = false;
    }

    void Update()
    {
        if (_camera == null)
        {
            return;
        }

        // A second finger cancels the swipe under way, as it turns the gesture into something else.
        if (Input.touchCount != 1)
        {
            if (Input.touchCount > 1)
            {
                _tracking = false;
            }
            return;
        }

        Touch touch = Input.GetTouch(0);
        switch (touch.phase)
        {
            case TouchPhase.Began:
                _tracking = true;
                _startPosition = touch.position;
                _startTime = Time.time;
                break;
            case TouchPhase.Ended:
                if (_tracking)
                {
                    _tracking = false;
                    Recognize(touch.position);
                }
                break;
            case TouchPhase.Canceled:
                _tracking = false;
                break;
        }
    }

    private void Recognize(Vector2 endPosition)
    {
        if (Time.time - _startTime > _maxSwipeDuration)
        {
            return;
        }

        Vector2 travel = endPosition - _startPosition;
        float minDistance = _camera.pixelWidth * _minSwipeWidthRatio;

        if (Mathf.Abs(travel.x) >= Mathf.Abs(travel.y))
        {
            if (Mathf.Abs(travel.x) >= minDistance)
            {
                _swipeEvent.Invoke(travel.x < 0f ? SwipeDirection.Left : SwipeDirection.Right);
            }
        }
        else if (Mathf.Abs(travel.y) >= minDistance)
        {
            _swipeEvent.Invoke(travel.y < 0f ? SwipeDirection.Down : SwipeDirection.Up);
        }
    }
}
