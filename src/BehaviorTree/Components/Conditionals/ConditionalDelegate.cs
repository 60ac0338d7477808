namespace BehaviorTree.Components.Conditionals
{
    /// <summary>
    /// Test condition delegate
    /// </summary>
    /// <returns>Returns true or false</returns>
    public delegate bool ConditionalDelegate();
}
