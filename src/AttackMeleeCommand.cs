/// <summary>
/// A melee weapon's attack (axe, gloves, polearm, sword, mace), and the attack of a tile with no
/// command of its own.
/// </summary>
public class AttackMeleeCommand : BaseAttackCommand
{
	public AttackMeleeCommand(ConnectionInfo info, int level, bool focusCommand) :
		base(info, level, focusCommand)
	{
	}
}
