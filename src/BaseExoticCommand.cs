using Lorrorio.SabersEdge.Skills;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// A bonus tile's command: it shows its effect and title over the character that consumed the
/// tile, and completes once the feedback has had its time.
/// </summary>
public abstract class BaseExoticCommand : BaseCommand
{
	private const float kFeedbackDuration = 1.5f;

	private bool _feedbackCompleted;

	protected BaseExoticCommand(CharacterComponent character) : base(character)
	{
	}

	protected override void PopulateCustomTarget()
	{
	}

	/// <summary>
	/// Spawns the effect on the character for the feedback's time and names the bonus over it,
	/// with its value when there is one.
	/// </summary>
	protected void SpawnFX(string prefabName, string titleLocKey, int value)
	{
		SpawnPool pool = PoolManager.Pools[Pools.VFXSpecial];
		Transform fx = pool.Spawn(prefabName, _character.transform);
		fx.localPosition = Vector3.zero;
		fx.localRotation = Quaternion.identity;
		pool.Despawn(fx, kFeedbackDuration);

		ActionInfos actionInfos = new ActionInfos
		{
			Amount = value,
			TextType = HealthTextComponent.TextType.Healing,
			TraitNamePlayer = Lorrorio.Localization.Localization.GetString(titleLocKey)
		};
		_character.HealthComponent.FloatingTextComponent.ShowActionText(actionInfos);
	}

	public override void Update()
	{
		base.Update();

		if (!_feedbackCompleted && _elapsedTime > kFeedbackDuration)
		{
			_feedbackCompleted = true;
			OnCommandCompleted();
		}
	}

	protected override void OnCommandCompleted()
	{
		_feedbackCompleted = true;
		base.OnCommandCompleted();
	}
}
