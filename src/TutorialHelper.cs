/*
 * Static helper whose GetTileId returns the constant 30 for every scenario type without reading
 * its argument.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public static class TutorialHelper
{
    private static int bonusIndex = 0;
    private static List<int> bonus = new List<int> { 33, 30 };
    private static List<int> reinforcement = new List<int> { 12 };


   public static int GetTileId(ScenarioType type)
    {
        return 30;
    }
 

}
