/*
 * Reward tab panel. Once its dispatchers are injected through the interface setters, the reward
 * tab's open and close events show or hide this object and select or deselect its tab button, and
 * the popup-open event is routed to HandleMultiplayerEventPopupOpened. OnDestroy removes the same
 * three listeners, checking each dispatcher for null since either may never have been assigned.
 */
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public class RewardsView : MonoBehaviour, IRewardsView
    {
        [SerializeField] private UIReputationTab _tabButton;

        private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
        private IMultiplayerTabSelectionDispatcher _tabSelectionDispatcher;

        IMultiplayerEventDispatcher IRewardsView.MultiplayerEventDispatcher
        {
            get
            {
                return this._multiplayerEventDispatcher;
            }
            set
            {
                _multiplayerEventDispatcher = value;
                _multiplayerEventDispatcher.OnOpenMultiplayerEventPopup.AddListener(this.HandleMultiplayerEventPopupOpened);
            }
        }

        IMultiplayerTabSelectionDispatcher IRewardsView.TabSelectionDispatcher
        {
            get
            {
                return this._tabSelectionDispatcher;
            }

            set
            {
                this._tabSelectionDispatcher = value;
                _tabSelectionDispatcher.OnOpenRewardTab.AddListener(this.Open);
                _tabSelectionDispatcher.OnCloseRewardTab.AddListener(this.Close);
            }
        }

        private void OnDestroy()
        {
            if (this._multiplayerEventDispatcher != null)
            {
                this._multiplayerEventDispatcher.OnOpenMultiplayerEventPopup.RemoveListener(this.HandleMultiplayerEventPopupOpened);
            }

            if (this._tabSelectionDispatcher != null)
            {
                this._tabSelectionDispatcher.OnOpenRewardTab.RemoveListener(this.Open);
                this._tabSelectionDispatcher.OnCloseRewardTab.RemoveListener(this.Close);
            }
        }

        private void HandleMultiplayerEventPopupOpened(EventInfo eventDefinition)
        {
            
        }

        private void Open()
        {
            // Unlike the leaderboard tabs, there is no grid to reposition: activating the object
            // and selecting the tab button make up the whole open step.
            this.gameObject.SetActive(true);
            this._tabButton.ToggleSelection(true);
        }

        private void Close()
        {
            // Deactivating the object also hides its children; the tab button is deselected so the
            // tab strip matches.
            this.gameObject.SetActive(false);
            this._tabButton.ToggleSelection(false);
        }
    }
}
