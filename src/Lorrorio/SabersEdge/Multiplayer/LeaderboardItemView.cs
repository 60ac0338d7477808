/*
 * Shows one leaderboard row: assigning a PlayerRanking through the interface immediately copies
 * its rank, name and victory points into the row's three labels.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public class LeaderboardItemView : MonoBehaviour, ILeaderboardItemView
    {
        [SerializeField] private UILabel _rankLabel;
        [SerializeField] private UILabel _playerNameLabel;
        [SerializeField] private UILabel _victoryPointsLabel;
        [SerializeField] private UISprite _backgroundSprite;

        private PlayerRanking _playerRanking;

        #region ILeaderboardItemView implementation

        PlayerRanking ILeaderboardItemView.PlayerRanking
        {
            get
            {
                return this._playerRanking;
            }
            set
            {
                this._playerRanking = value;
                this.RefreshRankingItemView();
            }
        }

        #endregion

        /// <summary>
        /// Called from the setter right after the ranking is stored, so the labels always match the
        /// last assigned ranking; numbers use plain ToString, so rank 7 shows "7" and 9000 points
        /// show "9000".
        /// </summary>
        private void RefreshRankingItemView()
        {
            this._rankLabel.text = this._playerRanking.Rank.ToString();

            this._playerNameLabel.text = this._playerRanking.PlayerName;
            
            this._victoryPointsLabel.text = this._playerRanking.VictoryPoints.ToString();
        }
    }
}
