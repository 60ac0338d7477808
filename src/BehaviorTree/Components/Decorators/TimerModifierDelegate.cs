namespace BehaviorTree.Components.Decorators
{
    /// <summary>
    /// Timer modifier delegate
    /// </summary>
    /// <returns>Modifier value</returns>
    public delegate int TimerDelegate();
}
