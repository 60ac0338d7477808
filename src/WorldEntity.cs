/*
 * Represents a quest location on the world map. It pairs a QuestNavigationInfo with the location
 * node named after its Location, and a click opens the quest navigation view for it. Side, daily,
 * random and multiplayer quests are gated by the player's rank-based unlocks; when a gate is
 * locked, a popup shows the required rank instead. Every handled click is reported to DataTracker
 * with the quest type and whether the view opened. Load binds the entity to its node and Unload
 * releases that binding, and clicks can be disabled through the constructor or SetCanBeClicked.
 */
using System;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class WorldEntity
{

    private QuestNavigationInfo _questNavigationInfo;

    /// <summary>
    /// Node this entity is bound to; it is null when no node has this location name or the node
    /// would not accept the entity.
    /// </summary>
    private LocationNodeComponent _nodeComponent;

    private bool _canBeClicked = true;

    public WorldEntity(QuestNavigationInfo questNavigationInfo, bool canBeClicked)
    {
        // The click flag and the info are set before Load, which reads the info's Location.
        _canBeClicked = canBeClicked;
        _questNavigationInfo = questNavigationInfo;
        Load();    
    }

    public QuestNavigationInfo QuestNavigationInfo
    {
        get
        {
            return _questNavigationInfo;
        }
    }

    public void OnEntityClicked()
    {
        // Clicks on a disabled entity do nothing and are not reported.
        if (_canBeClicked == true)
        {
            bool opened;

            // Each gated type checks its own unlock flag and, when locked, passes the matching
            // configured rank to the popup. For example, a side quest with SideQuestRank 3 and a
            // player at rank 2 shows the popup with 3 and reports opened as false.
            if (_questNavigationInfo.Data.QuestType == QuestType.Side)
            {
                if (DataManager.Instance.CurrentPlayer.Progression.SideQuestUnlocked == false)
                {
                    opened = false;

                    OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.SideQuestRank);
                }
                else
                {
                    opened = true;

                    UIQuestNavigationView questNavigationView = RegisterComponent
                                                                .GetComponent<UIQuestNavigationView>("QuestNavigationView");
                    questNavigationView.InitializeView(_questNavigationInfo);
                    questNavigationView.Open();
                }

            }
            else if (_questNavigationInfo.Data.QuestType == QuestType.Daily)
            {
                if (DataManager.Instance.CurrentPlayer.Progression.DailyQuestUnlocked == false)
                {
                    opened = false;
                    OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyQuestRank);
                }
                else
                {
                    opened = true;
                    UIQuestNavigationView questNavigationView = RegisterComponent
                                                                .GetComponent<UIQuestNavigationView>("QuestNavigationView");
                    questNavigationView.InitializeView(_questNavigationInfo);
                    questNavigationView.Open();
                }
            }
            else if (_questNavigationInfo.Data.QuestType == QuestType.Random)
            {
                if (DataManager.Instance.CurrentPlayer.Progression.RandomEncountersUnlocked == false)
                {
                    opened = false;
                    OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncounterRank);
                }
                else
                {
                    opened = true;
                    UIQuestNavigationView questNavigationView = RegisterComponent
                                                                .GetComponent<UIQuestNavigationView>("QuestNavigationView");
                    questNavigationView.InitializeView(_questNavigationInfo);
                    questNavigationView.Open();
                }
            }
            else if (_questNavigationInfo.Data.QuestType == QuestType.Multiplayer)
            {
                if (DataManager.Instance.CurrentPlayer.Progression.MultiplayerUnlocked == false)
                {
                    opened = false;
                    OpenLockedPopup(DataManager.Instance.GameConfiguration.UnlockConfiguration.MultiplayerRank);
                }
                else
                {
                    opened = true;
                    UIQuestNavigationView questNavigationView = RegisterComponent
                                                                .GetComponent<UIQuestNavigationView>("QuestNavigationView");
                    questNavigationView.InitializeView(_questNavigationInfo);
                    questNavigationView.Open();
                }
            }
            else
            {
                // Types without a gate, such as main quests, always open the view.
                opened = true;
                UIQuestNavigationView questNavigationView = RegisterComponent
                                                            .GetComponent<UIQuestNavigationView>("QuestNavigationView");
                questNavigationView.InitializeView(_questNavigationInfo);
                questNavigationView.Open();
            }


            // Sent once per enabled click, whether or not the view opened.
            DataTracker.Instance.OnOpenQuestNavigator(_questNavigationInfo.Data.QuestType, opened);
        }
    }

    private void OpenLockedPopup(int rankRequired)
    {
        UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        // The required rank fills the placeholder in both the localized title and the description.
        popup.Open(string.Format(Lorrorio.Localization.Localization.GetString(PopupMessage.FeatureRankRequiredTitle),rankRequired), 
                   string.Format(Lorrorio.Localization.Localization.GetString(PopupMessage.FeatureRankRequiredDesc),rankRequired), 
                   PopupMessage.ButtonContinue, 
                   true, false);
    }



    public void Load()
    {
        // Does nothing while a node is already held, so repeated calls do not query the node
        // again.
        if (_nodeComponent == null)
        {
            // Nodes are looked up by the location's Name.
            _nodeComponent = LocationNodeComponent.GetLocationNodeById(_questNavigationInfo.Location.Name);

            if (_nodeComponent != null)
            {
                // The node reference is kept only when the node accepts the entity, so Unload
                // only clears this entity's own binding.
                if (_nodeComponent.CanAddEntity)
                {
                    _nodeComponent.Entity = this;
                }
                else
                {
                    _nodeComponent = null;
                }
            }
        }
    }

    public void Unload()
    {
        if (_nodeComponent != null)
        {
            // Only the node's Entity is cleared and _nodeComponent keeps its reference, so a later
            // Load sees it as set and does not bind again.
            _nodeComponent.Entity = null;
        }
    }

    public void SetCanBeClicked(bool canBeClicked)
    {
        // Takes effect on the next click; the node binding is left as it is.
        _canBeClicked = canBeClicked;
    }
}
