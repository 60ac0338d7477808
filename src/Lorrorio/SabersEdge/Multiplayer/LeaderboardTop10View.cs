/*
 * Lists an event's top leaderboard entries as rows in a grid tab. Once the two dispatchers are
 * injected through the interface setters, each received leaderboard rebuilds the rows from
 * Top10PlayerRanking. The tab dispatcher's top-10 open and close events show or hide the panel and
 * select or deselect its tab button. OnDestroy drops the listeners the setters added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class LeaderboardTop10View : MonoBehaviour, ILeaderboardView
	{
		[SerializeField] private UIGrid _grid;
		[SerializeField] private Lorrorio.SabersEdge.DeprecatedData.ResourceDefinition _itemPrefab;
		[SerializeField] private UIReputationTab _tabButton;

		private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
		private IMultiplayerTabSelectionDispatcher _tabSelectionDispatcher;

		private List<GameObject> _leaderboardItems = new List<GameObject>();

		IMultiplayerEventDispatcher ILeaderboardView.MultiplayerEventDispatcher
		{
			get
			{
				return this._multiplayerEventDispatcher;
			}
			// Assignment doubles as subscription, so the dispatcher must be set before a
			// leaderboard arrives for any rows to be built.
			set
			{
				_multiplayerEventDispatcher = value;
				_multiplayerEventDispatcher.OnLeaderboardReceived.AddListener(this.HandleLeaderboardReceived);
			}
		}

		IMultiplayerTabSelectionDispatcher ILeaderboardView.TabSelectionDispatcher
		{
			get
			{
				return this._tabSelectionDispatcher;
			}

			set
			{
				this._tabSelectionDispatcher = value;
				_tabSelectionDispatcher.OnOpenTop10Ranking.AddListener(this.Open);
				_tabSelectionDispatcher.OnCloseTop10Ranking.AddListener(this.Close);
			}
		}

		private void OnDestroy()
		{
			if(this._multiplayerEventDispatcher != null)
			{
				this._multiplayerEventDispatcher.OnLeaderboardReceived.RemoveListener(this.HandleLeaderboardReceived);
			}

			if(this._tabSelectionDispatcher != null)
			{
				this._tabSelectionDispatcher.OnOpenTop10Ranking.RemoveListener(this.Open);
				this._tabSelectionDispatcher.OnCloseTop10Ranking.RemoveListener(this.Close);
			}
		}

		private void Open()
		{
			this.gameObject.SetActive(true);
			this._tabButton.ToggleSelection(true);
			// Lays the grid out again when shown, so rows built while the panel was inactive are
			// arranged.
			this._grid.Reposition();
		}

		private void Close()
		{
			this.gameObject.SetActive(false);
			this._tabButton.ToggleSelection(false);
		}

		private void HandleLeaderboardReceived(Leaderboard leaderboard)
		{
			foreach(GameObject item in this._leaderboardItems)
			{
				// Destroy only takes effect at the end of the frame, so each old row is detached
				// first; otherwise the grid would still count it when Reposition runs below.
				item.transform.SetParent(null);
				Destroy(item);
			}

			this._leaderboardItems.Clear();

			foreach (PlayerRanking player in leaderboard.Top10PlayerRanking)
			{
				GameObject item = Instantiate(this._itemPrefab.LoadPrefabObject()) as GameObject;
				item.transform.ReParent(this._grid.transform);
				this._leaderboardItems.Add(item);

				// The row view is reached through the interface because its PlayerRanking is
				// implemented explicitly; setting it fills the row's labels. An empty ranking list
				// leaves the grid empty.
				ILeaderboardItemView itemView = item.GetComponent<LeaderboardItemView>();
				itemView.PlayerRanking = player;
			}

			this._grid.Reposition();
		}
	}
}
