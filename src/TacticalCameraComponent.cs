using UnityEngine;

/// <summary>
/// The camera over the grid. It plays the combo effects while a link runs through several faces,
/// and holds the next command back while a combo's sparkles are still flying (StartWait).
/// </summary>
public class TacticalCameraComponent : MonoBehaviour
{
	private readonly int _triggerComboStep = Animator.StringToHash("TriggerComboStep");
	private readonly int _triggerComboEnd = Animator.StringToHash("TriggerComboEnd");

	[SerializeField]
	private Color _fxColor = Color.white;

	[SerializeField]
	private Animator _animator;

	private float _waitEndTime;

	/// <summary>
	/// The colour of the flames a finished combo lights.
	/// </summary>
	public Color FXColor
	{
		get { return _fxColor; }
	}

	/// <summary>
	/// Seconds left before the camera lets the next command start; 0 when it is not waiting.
	/// </summary>
	public float TimeLeft()
	{
		return Mathf.Max(0f, _waitEndTime - Time.time);
	}

	/// <summary>
	/// A wait never shortens one already running.
	/// </summary>
	public void StartWait(float seconds)
	{
		_waitEndTime = Mathf.Max(_waitEndTime, Time.time + seconds);
	}

	/// <summary>
	/// One more face joined the link.
	/// </summary>
	public void StartCombo()
	{
		if (_animator != null)
		{
			_animator.SetTrigger(_triggerComboStep);
		}
	}

	/// <summary>
	/// The link ended as a combo: the flames take the given colour.
	/// </summary>
	public void StartCombo(Color fxColor)
	{
		foreach (ParticleColorHelper colorHelper in GetComponentsInChildren<ParticleColorHelper>())
		{
			colorHelper.ChangeColor(fxColor);
		}

		if (_animator != null)
		{
			_animator.SetTrigger(_triggerComboEnd);
		}
	}
}
