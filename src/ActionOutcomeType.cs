/// <summary>
/// Two enums: outcome kinds of a combat action, and attack positions.
/// </summary>
public enum ActionOutcomeType
{
    AttackDealt,
    HealDealt,
    Defense,
    AttackReceived,
    HealReceived,
}

public enum AttackPosition
{
    Any,
    Front,
    Back,
}
