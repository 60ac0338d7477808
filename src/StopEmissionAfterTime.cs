/*
 * Turns emission of this object's particle system on when enabled and off after _delay seconds.
 * Disabling turns emission back on, ready for the next activation.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class StopEmissionAfterTime : MonoBehaviour 
{
    [SerializeField]
    private float _delay = 0.1f;

    private float _timer = 0;

    private ParticleSystem _particleSystem;

	// Use this for initialization
	void OnEnable () 
    {
        _timer = _delay;

        _particleSystem = GetComponent<ParticleSystem>();
        _particleSystem.enableEmission = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // A zero or negative _delay never passes this check, so emission stays on.
        if(_timer > 0)
        {
            _timer -= Time.deltaTime;
            if(_timer <= 0)
            {
                _particleSystem.enableEmission = false;
            }
        }
	}

    void OnDisable()
    {
        _particleSystem.enableEmission = true;
    }
}
