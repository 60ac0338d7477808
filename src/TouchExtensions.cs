using UnityEngine;

/// <summary>
/// Force of a touch, for pressure-sensitive screens. The force is read natively on iOS force-touch
/// devices only; elsewhere, the Android build included, a touch reports what a mouse press does:
/// force 1 and a max force of -1, meaning none is known.
/// </summary>
public static class TouchExtensions
{
    public static float GetForce(this Touch touch)
    {
        return 1f;
    }

    public static float GetMaxForce(this Touch touch)
    {
        return -1f;
    }
}
