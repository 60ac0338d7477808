/*
 * Shows the player's rank, the reputation earned within that rank, and a progress bar toward the
 * next rank. Open records the popup with DataTracker, activates the panel and calls
 * LoadPlayerRank. LoadPlayerRank uses the helper methods to turn cumulative reputation into a
 * position within the current rank.
 */
using UnityEngine;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class UIReputationMenuComponent : MonoBehaviour
{

    public UILabel PlayerNameLabel;
    public UISprite RankIcon;
    public UILocalize RankNameLabel;
    public UIProgressBar RankProgressBar;
    public UILabel RankLowerBoundLabel;
    public UILabel RankUpperBoundLabel;

    private int _currentReputation;

    [SerializeField]
    private UILabel _rankNumber;

    public void Open()
    {
        DataTracker.Instance.OnOpenMenuPopup("Reputation");
        gameObject.SetActive(true);
        LoadPlayerRank();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the reputation needed to go from the current rank to the next one, which is the size
    /// of the current rank's span.
    /// </summary>
    int GetCurrentRankRep(PlayerProgression progression)
    {
        return DataManager.Instance.DesignConfiguration.GetRequiredReputationPointsForRank( progression.Rank + 1) ;
    }

    /// <summary>
    /// Reputation earned past the cumulative threshold of the current rank. If rank 3 starts at
    /// 1,000 and the player has 1,250, the result is 250.
    /// </summary>
    int GetCurrentRep(PlayerProgression progression)
    {
        return progression.Reputation - DataManager.Instance.DesignConfiguration.GetTotalReputationForRank( progression.Rank);
    }

    /// <summary>
    /// Returns 0 when the span is zero, which avoids a division by zero. Otherwise 250 earned out
    /// of a 500 span gives 0.5.
    /// </summary>
    float GetCurrentRepRatio(PlayerProgression progression)
    {
        var currentRankRep = GetCurrentRankRep(progression);
        return currentRankRep == 0 ? 0f : (float) GetCurrentRep(progression)/currentRankRep;
    }

    void LoadPlayerRank()
    {
        var progression = DataManager.Instance.CurrentPlayer.Progression;
        var rank =
            DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.FirstOrDefault(
                r => r.Rank == progression.Rank);

        // Defaults to a full bar. At the top rank the branch below is skipped, so the bar stays
        // full and the upper-bound label keeps its previous text.
        var ratio = 1f;
        var currentRankRep = GetCurrentRankRep(progression);
        var currentRep = GetCurrentRep(progression);

        // Only ranks below MaxRank - 1 show progress. With MaxRank 50, rank 48 shows its ratio and
        // rank 49 shows a full bar.
        if (progression.Rank+1 < DataManager.Instance.GameConfiguration.RewardsConfiguration.MaxRank)
        {
            ratio = currentRankRep == 0 ? 0f : GetCurrentRepRatio(progression);
            RankUpperBoundLabel.text = currentRankRep.ToString("###,###,##0");
        }
        // The key is set first and Localize is called after it so the label refreshes its text.
        RankNameLabel.key = rank.Localization.Name;
        RankNameLabel.Localize();

        RankProgressBar.value = ratio;
        RankLowerBoundLabel.text = currentRep.ToString("###,###,##0");
        _rankNumber.text = progression.Rank.ToString();
    }
}
