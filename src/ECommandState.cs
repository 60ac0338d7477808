/// <summary>
/// States a command can be in: pending, started, completed or destroyed.
/// </summary>
public enum ECommandState
{
    Pending,
    Started,
    Completed,
    Destroyed
}
