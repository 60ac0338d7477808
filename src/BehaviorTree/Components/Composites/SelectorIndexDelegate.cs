using System;

namespace BehaviorTree.Components.Composites
{
    /// <summary>
    /// Selection index delegate
    /// </summary>
    /// <returns>Index of child to execute</returns>
    public delegate int SelectorIndexDelegate();
}
