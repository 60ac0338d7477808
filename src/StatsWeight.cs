/*
 * Four stat weights; HighestWeight returns the largest of melee, ranged, special and defense by
 * nesting Math.Max.
 */
using System;
using Lorrorio.SabersEdge.Data;

public struct StatsWeight
{
	public double Melee;
	public double Ranged;
	public double Special;
	public double Defense;

    public double HighestWeight
    {
        get
        {
            return Math.Max(Melee, Math.Max(Ranged, Math.Max(Special, Defense)));
        }
    }
}
