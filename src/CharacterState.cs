/// <summary>
/// Three state enums: a character's current combat activity, the force-touch support status, and
/// the phase of the grid.
/// </summary>
public enum CharacterState
{
    Attacked,
    Attacking,
    Casting,
    Defeated,
    Defending,
    Healed,
    Idle,
    Moving,
    SwitchingWeapon,
    ActionPreparation,
}

public enum ForceTouchState
{
    Available,
    Unavailable,
    Unknown,
    IncompatibleOS
}

public enum GridState { Idle, Destruction, Generation, Disabled, Dropoff, Reinforcement }
