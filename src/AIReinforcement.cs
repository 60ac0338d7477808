using Lorrorio.SabersEdge.Data;

/// <summary>
/// An enemy that waits on the bench to join the fight, with the way the AI plays it.
/// </summary>
public class AIReinforcement
{
	private readonly Character _character;
	private readonly BehaviorType _behaviorType;

	public AIReinforcement(Character character, BehaviorType behaviorType)
	{
		_character = character;
		_behaviorType = behaviorType;
	}

	public Character Character
	{
		get { return _character; }
	}

	public BehaviorType BehaviorType
	{
		get { return _behaviorType; }
	}
}
