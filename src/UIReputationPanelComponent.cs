/*
 * Container panel that opens the reputation and rank-rewards sub-panels together. While open it
 * registers with the back-button handler, so the back button closes it. Open and Close raise
 * ActiveStateChangedEvent, and Open also raises the static RewardButtonClicked. Start calls Close,
 * so the panel begins hidden.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using System;
using GooglePlayGames;
using Lorrorio.Unity.BuildTools;

public class UIReputationPanelComponent : MonoBehaviour, IBackButtonListener
{
    /// <summary>
    /// A static event, so subscribers are notified on every Open of any instance. The
    /// empty-delegate initializer lets it be invoked without a null check.
    /// </summary>
    public static event Action RewardButtonClicked = delegate { };
    public event Action<bool> ActiveStateChangedEvent = delegate { };

    [SerializeField]
    private GameObject _root;

    [SerializeField]
    UIReputationMenuComponent _reputationPanel;
    [SerializeField]
    UIRankRewardsMenuComponent _rewardsPanel;

    void Start()
    {
        Close();
    }

    public void Open()
    {
        ActiveStateChangedEvent(true);
        _root.SetActive(true);
        _reputationPanel.Open();
        _rewardsPanel.Open();
        RewardButtonClicked();
        BackButtonHandlerComponent.Instance.AddListener(this);
    }

    public void Close()
    {
        ActiveStateChangedEvent(false);
        _root.SetActive(false);
        // Only the rewards panel is closed explicitly, which destroys its cells. The reputation
        // panel is not closed here; it reloads on the next Open.
        _rewardsPanel.Close();
        BackButtonHandlerComponent.Instance.RemoveListener(this);
    }

    public void OnExitClicked()
    {
        Close();
    }

    public void OnAchievementClicked()
    {
        // On Android builds for Google Play, the achievements UI only opens when Play Games is
        // authenticated, and otherwise the click does nothing. On other platforms and stores it
        // opens directly.
        if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
        {
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                DataTracker.Instance.OnAchievementOpened();
                Social.ShowAchievementsUI();
            }
        }
        else
        {
            DataTracker.Instance.OnAchievementOpened();
            Social.ShowAchievementsUI();
        }
    }

    public void OnBackButton()
    {
        Close();
    }
}
