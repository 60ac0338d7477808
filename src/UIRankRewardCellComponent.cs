/*
 * Fills one row of a rank-rewards list. The row shows the rank's name and its cumulative
 * reputation total, shades its background by whether its row index is even or odd, and tints the
 * rank's rewards by whether the player has reached that rank. InitializeRank reads the player's
 * progression from DataManager and works out two flags: claimed, meaning the player's rank is at
 * or past this row's rank, and current, meaning the ranks are equal. InitRewards fills the reward
 * scroller and then recolours every label, sprite and texture under it, including inactive ones.
 * OnDestroy sets those same children to fixed colours.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;

public class UIRankRewardCellComponent : MonoBehaviour
{
    [SerializeField]
    UISprite _rankBG;
    [SerializeField]
    UISprite _rewardBG;

    [SerializeField]
    UISprite _current;

    [SerializeField]
    UILabel _rankNameLabel;

    public UILabel RankPointsLabel;
    public UISprite ClaimedIcon;

    [SerializeField]
    UIRewardScroller _rewardScroller;

    [SerializeField]
    private Color _claimedTint;
    [SerializeField]
    private Color _claimedGradientTop;
    [SerializeField]
    private Color _claimedGradientBottom;

    [SerializeField]
    private Color _unclaimedTint;
    [SerializeField]
    private Color _unclaimedGradientTop;
    [SerializeField]
    private Color _unclaimedGradientBottom;

    [SerializeField]
    string _rankLocKey;

    /// <summary>
    /// Set only by InitializeRank, so InitializeRank must be called before anything reads it.
    /// </summary>
    private RankConfiguration _rankConfiguration;

    /// <summary>
    /// Only the parity of rankIndex matters. Row 0 gets alphas 0.16 and 0.08, row 1 gets 0.3 and
    /// 0.15, so neighbouring rows alternate shades.
    /// </summary>
    public void InitializeRank(RankConfiguration rankConfig, int rankIndex)
    {
        _rankConfiguration = rankConfig;
        // The localized _rankLocKey text is used as a format string: {0} receives the rank number
        // and {1} the localized rank name.
        _rankNameLabel.text = string.Format(Lorrorio.Localization.Localization.GetString(_rankLocKey), _rankConfiguration.Rank, Lorrorio.Localization.Localization.GetString(_rankConfiguration.Localization.Name));
        // The value is the cumulative reputation for this rank, not the gap from the previous
        // rank. The "###,###,##0" format groups thousands and still prints "0" for zero, so
        // 1234567 becomes "1,234,567" with the culture's separator.
        RankPointsLabel.text = DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(_rankConfiguration.Rank).ToString("###,###,##0");

        _rankBG.alpha = rankIndex%2 == 0 ? 0.16f : 0.3f;
        _rewardBG.alpha = rankIndex%2 == 0 ? 0.08f : 0.15f;

        var playerProgress = DataManager.Instance.CurrentPlayer.Progression;
        // claimed includes the player's own rank. With the player at rank 5, ranks up to 5 are
        // claimed, and rank 5 is also current.
        var claimed = playerProgress.Rank >= _rankConfiguration.Rank;
        var currentLevel = playerProgress.Rank == _rankConfiguration.Rank;

        if (_rankConfiguration.Reward != null)
        {
            InitRewards(_rankConfiguration.Reward, claimed, currentLevel);
        }

        ClaimedIcon.gameObject.SetActive(claimed);

        var current = _rankConfiguration.Rank == playerProgress.Rank;
        _current.gameObject.SetActive(current);

        // The current rank gets the claimed gradients but the unclaimed tint, so only ranks
        // strictly below the player's get the claimed tint.
        _rankNameLabel.color = claimed && !currentLevel ? _claimedTint : _unclaimedTint;
        _rankNameLabel.gradientTop = claimed ? _claimedGradientTop : _unclaimedGradientTop;
        _rankNameLabel.gradientBottom = claimed ? _claimedGradientBottom : _unclaimedGradientBottom;

        RankPointsLabel.color = claimed ? _claimedTint : _unclaimedTint;
    }

    /// <summary>
    /// Returns early on a null reward or a missing scroller, which leaves the scroller's children
    /// with their previous colours.
    /// </summary>
    private void InitRewards(Reward reward, bool claimed, bool currentLevel)
    {
        if (reward == null)
        {
            return;
        }

        if (_rewardScroller == null)
        {
            return;
        }

        // Initialize runs before the loops so that children it creates are included in the
        // recolouring. Passing true to GetComponentsInChildren also reaches inactive children.
        _rewardScroller.Initialize(reward);

        foreach (var label in _rewardScroller.GetComponentsInChildren<UILabel>(true))
        {
            label.color = claimed && !currentLevel ? _claimedTint : _unclaimedTint;
            label.gradientTop = claimed ? _claimedGradientTop : _unclaimedGradientTop;
            label.gradientBottom = claimed ? _claimedGradientBottom : _unclaimedGradientBottom;
        }

        foreach (var sprite in _rewardScroller.GetComponentsInChildren<UISprite>(true))
        {
            sprite.color = claimed && !currentLevel ? _claimedTint : _unclaimedTint;
        }

        foreach (var sprite in _rewardScroller.GetComponentsInChildren<UITexture>(true))
        {
            sprite.color = claimed && !currentLevel ? _claimedTint : _unclaimedTint;
        }
    }

    /// <summary>
    /// Sets every scroller child to the unclaimed tint, and sets both label gradients to the
    /// claimed top colour.
    /// </summary>
    void OnDestroy()
    {
        foreach (var label in _rewardScroller.GetComponentsInChildren<UILabel>(true))
        {
            label.color = _unclaimedTint;
            label.gradientTop = _claimedGradientTop;
            label.gradientBottom = _claimedGradientTop;
        }

        foreach (var sprite in _rewardScroller.GetComponentsInChildren<UISprite>(true))
        {
            sprite.color = _unclaimedTint;
        }

        foreach (var sprite in _rewardScroller.GetComponentsInChildren<UITexture>(true))
        {
            sprite.color = _unclaimedTint;
        }
    }
}
