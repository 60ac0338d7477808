namespace BehaviorTree.Components.Actions
{
    /// <summary>
    /// Tick callback delegate
    /// </summary>
    /// <returns>Behavior state result</returns>
    public delegate BehaviorReturnCode BehaviourActionDelegate();
}
