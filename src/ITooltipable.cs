/*
 * Tooltip gesture data (press state, position, force and maximum force), and the contract for
 * objects that receive it when a gesture starts and as it updates.
 */
using UnityEngine;

public struct TooltipInfo
{
    public bool Pressed;
    public Vector2 Position;
    public float Force;
    public float MaxForce;
}

public interface ITooltipable
{
    bool IsSticky { get; }
    void OnTooltipGesture(TooltipInfo tooltipInfo);
    void OnTooltipUpdate(TooltipInfo tooltipInfo);
}
