/// <summary>
/// Four integer stat shares, and a touch record holding its start time, start position and last
/// position.
/// </summary>
public struct StatsPercentage
{
    public int Melee;
    public int Ranged;
    public int Special;
    public int Defense;
}

internal struct TouchInfo
{
    public float startTime;
    public UnityEngine.Vector3 startPosition;
    public UnityEngine.Vector3 lastPosition;
}
