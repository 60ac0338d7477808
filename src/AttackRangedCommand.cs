/// <summary>
/// A ranged weapon's attack (bomb, pistol, rifle, staff, steam gun, bow).
/// </summary>
public class AttackRangedCommand : BaseAttackCommand
{
	public AttackRangedCommand(ConnectionInfo info, int level, bool focusCommand, float secondaryTargetsPowerRatio = 1) :
		base(info, level, focusCommand)
	{
		_secondaryTargetsPowerRatio = secondaryTargetsPowerRatio;
	}
}
