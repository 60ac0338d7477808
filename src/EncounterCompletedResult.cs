/*
 * Holds the outcome of one finished encounter as public fields with no logic: the team, the
 * result, counts of special tiles and bonus amounts, a rank-up flag, the duration, a rating, a
 * replay flag and the rewards.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Analytics;
using UnityEngine;
using Lorrorio.SabersEdge;

public class EncounterCompletedResult
{
    public Encounter Encounter;
    public List<Character> Team = new List<Character>();
    public GameResult Victory;
    public int NbGoldTiles;
    public int BonusGoldAmount;
    public int NbStoneTiles;
    public int BonusStoneAmount;
    public int NbActionTiles;
    public int NbHealingTiles;
    public bool PlayerReputationRankUp;
    /// <summary>
    /// Starts at TimeSpan.MinValue, not zero, until it is assigned.
    /// </summary>
    public TimeSpan Duration = TimeSpan.MinValue;
    public int Rating;
    public bool WasReplay;
    public PlayerEncounterRewardsInfo Rewards = new PlayerEncounterRewardsInfo();
}
