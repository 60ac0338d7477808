using System;

namespace BehaviorTree.Components.Decorators
{
    /// <summary>
    /// Random modifier delegate
    /// </summary>
    /// <returns>Modifier value</returns>
    public delegate float RandomDelegate();
}
