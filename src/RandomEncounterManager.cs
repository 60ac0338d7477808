/*
 * Picks a quest's random encounters. It shuffles the quest's encounter list, then, if the player
 * has unlocked random encounters, takes the first RandomEncounterQuantity entries and stamps each
 * with the player's rank and QuestType.Random.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;

public static class RandomEncounterManager 
{
	public static List<Encounter> LoadRandomEncountersForRegion(Quest quest, RegionType region)
	{
		var randomEncounters = new List<Encounter>();

        var allWeightedEncounters = quest.Encounters;
		
		// shuffle this list to get a different order
        allWeightedEncounters.Shuffle();

		Lorrorio.SabersEdge.Player player = DataManager.Instance.CurrentPlayer;

        // The shuffle above runs even when random encounters are locked.
        if (!player.Progression.RandomEncountersUnlocked)
        {
            return randomEncounters;
        }


		// get info from the gameConfiguration array
		RandomEncounterConfiguration randomEncounterConfiguration = DataManager.Instance.GameConfiguration.RandomEncounterConfiguration;
		int randomEncounterCount = randomEncounterConfiguration.RandomEncounterQuantity;
		
		// Bounded by both counts: with a quantity of 3 and only 2 encounters, both are returned; a
		// quantity of 0 returns an empty list.
		for (int currentCount = 0; currentCount < randomEncounterCount; currentCount++)
		{
			if (currentCount >= allWeightedEncounters.Count)
			{
				break;
			}
			
			Encounter currentEncounter = allWeightedEncounters[currentCount];
			
			currentEncounter.LevelRating = player.Progression.Rank;
			currentEncounter.Type = QuestType.Random;
            randomEncounters.Add(currentEncounter);
		}
		
		return randomEncounters;
	}
}
