/*
 * Runs the end of an encounter. Awake builds a hidden panel from VictoryPanelPrefab and subscribes
 * to the static game-over and HUD button events. On game over, it stores the result, stops living
 * characters' idles and shows a victory or defeat message. It then reports the encounter to the
 * encounter service, whose callback shows the matching end screen. The end-game and rematch
 * buttons run LoadNextScene, which tracks the stored result and loads the world scene, so
 * OnGameOver must have stored _result first.
 */
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using System.Linq;
using Lorrorio.SabersEdge.Analytics;



public class GameOverComponent : MonoBehaviour
{
    public GameObject VictoryPanelPrefab;

    private GameObject _endGamePanelGO;
    private Camera _uiCamera;

    /// <summary>
    /// Seconds the result message stays up; on defeat, also the extra wait before the message.
    /// </summary>
    private float kDelayBeforeScreen = .6f;
    /// <summary>
    /// When false, the end-game button only sends the map event and starts no scene load.
    /// </summary>
    private bool _goBackToWorldOnEndGame = true;
    private EncounterCompletedResult _result;

    #region Monobehaviour Functions

    void Awake()
    {
        _endGamePanelGO = Instantiate(VictoryPanelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        _endGamePanelGO.ReParent(transform);
        _endGamePanelGO.SetActive(false);
        // Static events keep their handlers alive, so OnDestroy removes each of these three.
        EStageEvents.GameOverEvent += OnGameOver;
        EHUDEvents.EndGameClickedEvent += OnBackToWorld;
        EHUDEvents.RematchClickedEvent += OnRematch;
    }

    void OnDestroy()
    {
        EStageEvents.GameOverEvent -= OnGameOver;
        EHUDEvents.EndGameClickedEvent -= OnBackToWorld;
        EHUDEvents.RematchClickedEvent -= OnRematch;
    }

    #endregion

    #region Public functions
    public void SetBackToWorldOnEndGame(bool backToWorldOnEndGame)
    {
        _goBackToWorldOnEndGame = backToWorldOnEndGame;
    }

    public void OnBackToWorld()
    {
        // Sent on every end-game click, whether or not a scene load follows.
        Messenger.Default.Send(new OnGoingBackToWorldMapEvent());
        if (_goBackToWorldOnEndGame)
        {
            new Task(LoadNextScene(), true);
        }
    }

    public void OnRematch()
    {
        // Rematch loads through the same path as returning to the world.
        new Task(LoadNextScene(), true);
    }

    private IEnumerator LoadNextScene()
    {
        SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
        LoadingScreenManager.Instance.ShowLoadingScreen();
        // Any result other than Victory is tracked as Lost.
        DataTracker.Instance.OnEncounterCompleted(_result, _result.Victory == GameResult.Victory ? EncounterStatus.Won : EncounterStatus.Lost);

        yield return null;
        yield return null;
        TransitionManager.Instance.Encounter.CurrentEnemyPositions.Clear();
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);
        TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
    }

    #endregion

    #region Private functions
    private void OnGameOver(EncounterCompletedResult result)
    {
        // Kept for LoadNextScene, which reads it when a button is pressed.
        _result = result;
        new Task(GameOver(result), true);
    }

    IEnumerator GameOver(EncounterCompletedResult result)
    {
        UIEndCombatComponent endGameComponent = this.GetComponentInChildren<UIEndCombatComponent>();

        GameResult gameResult = result.Victory;

        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        CharacterComponent[] playerCharacters = gameplayManager.StageManager.PlayerManager.GetPlayerCharacters();

        for (int i = 0; i < playerCharacters.Length; i++)
        {
            CharacterComponent comp = playerCharacters[i];
            if (!comp.Character.IsDead)
            {
                comp.StopIdle();               
                // The character at index 0 only stops its idle; those at index 1 and up play the
                // victory sequence, and on defeat no one animates.
                if (i > 0)
                {
                    if (gameResult == GameResult.Victory)
                    {
                        StartCoroutine(comp.PlayAnimationSequence(BaseCharacter.AnimationTypes.Voc_Greeting, BaseCharacter.AnimationTypes.Victory, BaseCharacter.AnimationTypes.Victory_Idle));
                    }
                }
            }            
        }

        // Defeat adds one more kDelayBeforeScreen before the message, so 1.2 s pass before the
        // service call instead of 0.6 s.
        if (gameResult == GameResult.Defeat)
        {
            yield return new WaitForSeconds(kDelayBeforeScreen);
        }

        string message = gameResult == GameResult.Victory ? "COMBAT_VICTORY_loc" : "COMBAT_DEFEAT_loc";
        UIEndCombatComponent endCombatComponent = RegisterComponent.GetComponent<UIEndCombatComponent>("EndCombat");
        endCombatComponent.ShowMessage(message);

        yield return new WaitForSeconds(kDelayBeforeScreen);

        endCombatComponent.HideMessage();
    
        if (gameResult == GameResult.Victory)
        {
            PlayerEncounterRewardsInfo playerEncounterRewards = result.Rewards;
            Currency bonusCurrency = playerEncounterRewards.BonusCurrency;

            // The crew's levels before the fight, for the level-up check and the experience step.
            var victoryCharacterInfos = result.Team.Select(character => new UIEndGameVictoryComponent.VictoryCharacterInfos
            {
                Character = character, PreviousLevel = character.Level, PreviousXpForNextLevel = character.XpForNextLevel, IsCrewMember = true
            }).ToList();
            // Captured before the service call so the callback can compare it with the rank
            // afterwards.
            int previousRank = DataManager.Instance.CurrentPlayer.Progression.Rank;

            ServiceLocator.Get<IEncounterService>().EndEncounter(
                bonusCurrency,
                result.Rating,
                delegate(EncounterServiceResult callResult, EncounterEndResult encounterResult)
                {
                    // On failure neither callback shows an end screen; the player goes back to the
                    // world map, as the end screen's button does.
                    if (callResult == EncounterServiceResult.Success)
                    {
                        // Compares each stored PreviousLevel with the character's Level when the
                        // callback runs; e.g. 4 before and 5 now reports one level-up.
                        foreach (UIEndGameVictoryComponent.VictoryCharacterInfos charInfo in victoryCharacterInfos.Where(charInfo => charInfo.PreviousLevel < charInfo.Character.Level))
                        {
                            DataTracker.Instance.OnCharacterLevelUp(charInfo.Character);
                        }

                        PlayerEncounterRewardsInfo.ReputationRewards reputationRewards = new PlayerEncounterRewardsInfo.ReputationRewards();
                        reputationRewards.NewRankRewardItem = encounterResult.NewRankReward;
                        reputationRewards.Reputation = encounterResult.ReputationEarned;
                        reputationRewards.PreviousRank = previousRank;
                        // The service's answer replaces the local rewards; only the fight's bonus
                        // currency carries over.
                        PlayerEncounterRewardsInfo newRewards = new PlayerEncounterRewardsInfo
                        {
                            ReputationReward = reputationRewards,
                            TotalXpEarned = encounterResult.TotalXpEarned,
                            FightRewardItem = encounterResult.RewardItem
                        };
                        newRewards.BonusCurrency = bonusCurrency;
                        result.Rewards = newRewards;
                        // The rank before the fight against the one the server answered.
                        result.PlayerReputationRankUp = (reputationRewards.PreviousRank != DataManager.Instance.CurrentPlayer.Progression.Rank);

                        endCombatComponent.ShowVictory();
                        UIEndGameVictoryComponent victoryComponent = endCombatComponent.GetComponentInChildren<UIEndGameVictoryComponent>();
                        victoryComponent.SetVictoryInfos(DataManager.Instance.CurrentPlayer, victoryCharacterInfos, newRewards, result.Rating);
                        victoryComponent.StartSequence();

                        Messenger.Default.Send(new QuestWonEvent(result.Encounter.Type));
                        Messenger.Default.Send(new EncounterEndedEvent(true));

                        // Replays and random quests leave the last completed encounter unchanged.
                        if (!result.WasReplay && result.Encounter.Type != QuestType.Random)
                        {
                            DataManager.Instance.CurrentPlayer.Tracking.SetLastEncounterCompleted(result.Encounter);
                        }

                        // Tracking is saved with no callback, even when the last encounter was not
                        // updated.
                        ServiceLocator.Get<ISaveGameService>().SavePlayerTracking(null);
                    }
                    else
                    {
                        OnBackToWorld();
                    }
                });
        }
        else
        {
            // Defeat reports the same bonus currency and rating; the answer only decides whether
            // the defeat screen shows.
            ServiceLocator.Get<IEncounterService>().EndEncounter(
                result.Rewards.BonusCurrency,
                result.Rating,
                delegate(EncounterServiceResult callResult, EncounterEndResult encounterResult)
                {
                       if (callResult == EncounterServiceResult.Success)
                       {
                            endCombatComponent.ShowDefeat();
                            UIEndGameDefeatComponent defeatComponent = endCombatComponent.GetComponentInChildren<UIEndGameDefeatComponent>();
                            defeatComponent.SetDefeatInfos(result.Team);
                       }
                       else
                       {
                            OnBackToWorld();
                       }
                });
        }

        // Runs right after the request is issued, without waiting for its callback.
        SingletonBehaviour<UserInputManager>.Instance.TacticalGridInputIsLocked = true;
    }

    #endregion
}
