/*
 * Turns a set of multiplayer matches into world-map entities, each holding one multiplayer quest
 * placed at a location drawn from the reordered multiplayer locations. Matches are read in order
 * and each one takes the next location slot, so the number of entities can never exceed the number
 * of locations. The local player's own match is skipped but still uses up a slot. Each opponent's
 * crew characters become enemies with default behaviour and the configured multiplayer difficulty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public static class MultiplayerManager 
    {
        public static List<WorldEntity> LoadMultiplayerEncounters(IEnumerable<Match> matches)
        {
            List<WorldEntity> entities = new List<WorldEntity>();
            List<Location> locations = DataManager.Instance.LocationDatabase.MultiplayerLocations.ToList();
            locations.Shuffle();
            int positionIndex = 0;
            foreach(Match match in matches)
            {
                // Stops once every location is taken, and later matches are dropped; for example,
                // 5 matches and 3 locations give at most 3 entities.
                if(positionIndex >= locations.Count)
                    break;
                
                // The player's own match gets no entity, yet positionIndex still advances at the
                // bottom of the loop, so that location stays empty.
                if(match.PlayerId != ServiceLocator.Get<IAuthenticationService>().UserID)
                {
                    Encounter encounter = new Encounter(match.PlayerId, locations[positionIndex], QuestType.Multiplayer);
                    encounter.Name = match.PlayerName;
                    encounter.LevelRating = match.ReputationLevel;

                    PlayerCrew crew = new PlayerCrew(null);
                    crew.Load(match.Characters);

                    foreach(Character character in crew.InCrewCharacters)
                    {
                        character.SetAsMultiplayer();
                        Enemy enemy = new Enemy()
                        {
                            Character = character,
                            BehaviorType = BehaviorType.Default,
                            ActionModifiers = DataManager.Instance.GameConfiguration.AIConfiguration.DefaultActionModifiers,
                        };
                        encounter.Enemies.Add(enemy);
                        // One difficulty entry is added per enemy, which keeps EnemyDifficulties
                        // index-aligned with Enemies.
                        encounter.EnemyDifficulties.Add(DataManager.Instance.GameConfiguration.AIConfiguration.MultiplayerDifficulty);
                    }
                    // First throws if no quest entity data of type Multiplayer exists.
                    QuestEntityData entityData = DataManager.Instance.QuestDatabase.QuestEntitiesData.First(q => q.QuestType == QuestType.Multiplayer);
                    Quest quest = new Quest { Type = QuestType.Multiplayer, Encounters = { encounter } };
                    entities.Add(new WorldEntity(new QuestNavigationInfo(locations[positionIndex], entityData, new List<Quest> { quest }), true));
                }
                positionIndex ++;
            }
            return entities;
        }
    }
}
