/*
 * Builds the AI opponent for the current encounter and sets up the stage. Each enemy becomes a
 * Character added to the AI crew and to its active crew. Each reinforcement is added to the crew
 * only and wrapped in an AIReinforcement with its behavior type. Characters are marked as
 * multiplayer when the encounter is multiplayer. Then the character placement prefab is
 * instantiated at the origin as "Stage", and the stage and grid managers are initialized with the
 * encounter.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class StageInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        var encounter = TransitionManager.Instance.Encounter;
        var aiPlayer = DataManager.Instance.AIPlayer;
        // The AI player is initialized before any characters are added to it.
        aiPlayer.Initialize();

        foreach (Enemy enemy in encounter.Enemies)
        {
            Character character = new Character(enemy.Character);

            if (encounter.Type == QuestType.Multiplayer)
            {
                character.SetAsMultiplayer();
            }

            aiPlayer.Crew.AddCharacterAndEquipment(character);
            aiPlayer.Crew.AddToActiveCrew(character);
        }

        foreach (Enemy reinforcement in encounter.Reinforcements)
        {
            Character character = new Character(reinforcement.Character);

            if (encounter.Type == QuestType.Multiplayer)
            {
                character.SetAsMultiplayer();
            }


            // Reinforcements join the crew's characters but not the active crew; they are tracked
            // separately in Reinforcements.
            var aiReinforcement = new AIReinforcement(character, reinforcement.BehaviorType);
            aiPlayer.Crew.AddCharacterAndEquipment(character);

            aiPlayer.Reinforcements.Add(aiReinforcement);
        }

        var characterPlacementPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Environments/Prefabs/Prefab_CharacterPlacement", null) as GameObject;
        var characterPlacement = Object.Instantiate(characterPlacementPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        characterPlacement.name = "Stage";

        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        gameplayManager.StageManager.InitializeEncounter(encounter);
        gameplayManager.GridManager.Initialize(encounter);

        if (MasterAudio.Instance != null)
        {
            // When MasterAudio exists, it is moved to the stage camera's position.
            MasterAudio.Instance.transform.position = gameplayManager.CameraManager.StageCamera.transform.position;
        }

        yield return null;
    }
}
