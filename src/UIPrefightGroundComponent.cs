using UnityEngine;

/// <summary>
/// The 3D ground the prefight teams stand on (registered as "PreFight3D"), shown with the
/// prefight screen; when the fight starts it plays its start animation.
/// </summary>
public class UIPrefightGroundComponent : MonoBehaviour
{
	private const string kFightStartTrigger = "FightStart";

	[SerializeField]
	private GameObject _root;

	[SerializeField]
	private Animator _animator;

	public void Show()
	{
		_root.SetActive(true);
	}

	public void Hide()
	{
		_root.SetActive(false);
	}

	public void AnimateFightStart()
	{
		if (_animator != null)
		{
			_animator.SetTrigger(kFightStartTrigger);
		}
	}
}
