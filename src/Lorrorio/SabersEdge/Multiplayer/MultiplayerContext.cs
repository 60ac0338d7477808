/*
 * Defines the event types, dispatchers and scene context for the multiplayer screens. Each event
 * class is a concrete UnityEvent subclass naming one signal. MultiplayerEventDispatcher bundles
 * the data-side signals (popup, leaderboard, join, active event, registered events, matches), and
 * MultiplayerTabSelectionDispatcher holds an open and a close signal for each of three tabs.
 * MultiplayerContext creates one instance of each dispatcher in Awake and hands them to every
 * listener it can reach, so all views and the controller raise and hear events on the same
 * objects.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
    /// <summary>
    /// Carries the multiplayer event whose popup should open.
    /// </summary>
    public class OpenMultiplayerEventPopup : UnityEngine.Events.UnityEvent<MultiplayerEvent> { }

    public class LeaderboardReceivedEvent : UnityEngine.Events.UnityEvent<Leaderboard> { }

    public class JoinMultiplayerEventEvent : UnityEngine.Events.UnityEvent<MultiplayerEvent> { }

    public class ActiveMultiplayerEventChanged : UnityEngine.Events.UnityEvent<MultiplayerEvent> { }

    public class RegisteredMultiplayerEventsReceived : UnityEngine.Events.UnityEvent<
        MultiplayerEvent, // The last registered event
        List<MultiplayerEvent> // All the registered events
        > { }

    /// <summary>
    /// Carries the received matches as a sequence.
    /// </summary>
    public class MultiplayerMatchesReceived : UnityEngine.Events.UnityEvent<IEnumerable<Match>> { }
    

    /// <summary>
    /// Argument-free signals, with one open type and one close type per tab: self rank, top 10 and
    /// rewards.
    /// </summary>
    public class OpenSelfRankEvent : UnityEngine.Events.UnityEvent { }
    public class CloseSelfRankEvent : UnityEngine.Events.UnityEvent { }

    public class OpenTop10RankEvent : UnityEngine.Events.UnityEvent { }
    public class CloseTop10RankEvent : UnityEngine.Events.UnityEvent { }

    public class OpenRewardTabEvent : UnityEngine.Events.UnityEvent { }
    public class CloseRewardTabEvent : UnityEngine.Events.UnityEvent { }

    /// <summary>
    /// Each event object is created with the dispatcher, and each getter returns that same
    /// instance, so listeners added through one getter call hear invokes made through any other.
    /// </summary>
    public class MultiplayerEventDispatcher : IMultiplayerEventDispatcher
    {
        private OpenMultiplayerEventPopup _onOpenPopup = new OpenMultiplayerEventPopup();
        /// <summary>
        /// Backs OnLeaderboardReceived despite its field name.
        /// </summary>
        private LeaderboardReceivedEvent _onRefreshLeaderboard = new LeaderboardReceivedEvent();
        private JoinMultiplayerEventEvent _onJoinMultiplayerEvent = new JoinMultiplayerEventEvent();
        private ActiveMultiplayerEventChanged _onActiveEventChanged = new ActiveMultiplayerEventChanged();
        /// <summary>
        /// Backs OnRegisteredEventsRefreshed; the first argument is the last registered event and
        /// the second is all of them.
        /// </summary>
        private RegisteredMultiplayerEventsReceived _onRegisteredEventsReceived = new RegisteredMultiplayerEventsReceived();
        private MultiplayerMatchesReceived _onMatchesReceived = new MultiplayerMatchesReceived();
        
        OpenMultiplayerEventPopup IMultiplayerEventDispatcher.OnOpenMultiplayerEventPopup
        {
            get { return _onOpenPopup; }
        }

        LeaderboardReceivedEvent IMultiplayerEventDispatcher.OnLeaderboardReceived
        {
            get { return _onRefreshLeaderboard; }
        }

        JoinMultiplayerEventEvent IMultiplayerEventDispatcher.OnJoinMultiplayerEvent
        {
            get { return _onJoinMultiplayerEvent; }
        }

        ActiveMultiplayerEventChanged IMultiplayerEventDispatcher.OnActiveEventChanged
        {
            get { return _onActiveEventChanged; }
        }

        RegisteredMultiplayerEventsReceived IMultiplayerEventDispatcher.OnRegisteredEventsRefreshed
        {
            get { return _onRegisteredEventsReceived; }
        }

        MultiplayerMatchesReceived IMultiplayerEventDispatcher.OnMatchesReceived
        {
            get { return _onMatchesReceived; }
        }
    }
    
    /// <summary>
    /// Same pattern as the event dispatcher: six fixed event objects, reachable only through the
    /// interface because the getters are explicit interface members.
    /// </summary>
    public class MultiplayerTabSelectionDispatcher : IMultiplayerTabSelectionDispatcher
    {
        private OpenSelfRankEvent _onOpenSelfRanking = new OpenSelfRankEvent();
        private CloseSelfRankEvent _onCloseSelfRanking = new CloseSelfRankEvent();

        private OpenTop10RankEvent _onOpenTop10Ranking = new OpenTop10RankEvent();
        private CloseTop10RankEvent _onCloseTop10Ranking = new CloseTop10RankEvent();

        private OpenRewardTabEvent _onOpenRewardTab = new OpenRewardTabEvent();
        private CloseRewardTabEvent _onCloseRewardTab = new CloseRewardTabEvent();

        OpenSelfRankEvent IMultiplayerTabSelectionDispatcher.OnOpenSelfRanking
        {
            get { return _onOpenSelfRanking; }
        }

        CloseSelfRankEvent IMultiplayerTabSelectionDispatcher.OnCloseSelfRanking
        {
            get { return _onCloseSelfRanking; }
        }

        OpenTop10RankEvent IMultiplayerTabSelectionDispatcher.OnOpenTop10Ranking
        {
            get { return _onOpenTop10Ranking; }
        }

        CloseTop10RankEvent IMultiplayerTabSelectionDispatcher.OnCloseTop10Ranking
        {
            get { return _onCloseTop10Ranking; }
        }

        OpenRewardTabEvent IMultiplayerTabSelectionDispatcher.OnOpenRewardTab
        {
            get { return _onOpenRewardTab; }
        }

        CloseRewardTabEvent IMultiplayerTabSelectionDispatcher.OnCloseRewardTab
        {
            get { return _onCloseRewardTab; }
        }
    }
    
    /// <summary>
    /// Wires the multiplayer screens as the scene starts: the two dispatchers go to the leaderboard
    /// and reward views it holds and to the world's banner and map data when the scene has them, and
    /// the controller (a child, destroyed with this context) gets the event dispatcher and the
    /// registered multiplayer service.
    /// </summary>
    public class MultiplayerContext : MonoBehaviour
    {
        [SerializeField] private LeaderboardTop10View _top10View;
        [SerializeField] private LeaderboardSelfView _selfView;
        [SerializeField] private RewardsView _rewardsView;

        /// <summary>
        /// Created in Awake, one instance each for the whole context.
        /// </summary>
        private IMultiplayerEventDispatcher _eventDispatcher;
        private IMultiplayerTabSelectionDispatcher _tabSelectionDispatcher;
        private IMultiplayerEventController _controller;

        /// <summary>
        /// Null until Awake has run.
        /// </summary>
        public IMultiplayerEventController MultiplayerEventController
        {
            get { return _controller; }
        }

        private void Awake()
        {
            _eventDispatcher = new MultiplayerEventDispatcher();
            _tabSelectionDispatcher = new MultiplayerTabSelectionDispatcher();

            // Both leaderboard views are set up through their shared interface; an unassigned
            // serialized field is skipped.
            foreach (ILeaderboardView view in new ILeaderboardView[] { _top10View, _selfView })
            {
                if (view != null)
                {
                    view.MultiplayerEventDispatcher = _eventDispatcher;
                    view.TabSelectionDispatcher = _tabSelectionDispatcher;
                }
            }

            if (_rewardsView != null)
            {
                // The view's dispatcher properties are assigned through an interface-typed
                // variable.
                IRewardsView rewardsView = _rewardsView;
                rewardsView.MultiplayerEventDispatcher = _eventDispatcher;
                rewardsView.TabSelectionDispatcher = _tabSelectionDispatcher;
            }

            // FindObjectOfType returns one active instance of the type, or null when the scene has
            // none, so these links are optional; the banner and the world data get only the event
            // dispatcher, not the tab dispatcher.
            UIWorldBannerComponent banner = FindObjectOfType<UIWorldBannerComponent>();
            if (banner != null)
            {
                banner.MultiplayerEventDispatcher = _eventDispatcher;
            }

            WorldDataComponent worldData = FindObjectOfType<WorldDataComponent>();
            if (worldData != null)
            {
                worldData.MultiplayerEventDispatcher = _eventDispatcher;
            }

            // The controller's object is made at runtime, so it needs no setup in the scene.
            GameObject controllerGO = new GameObject("MultiplayerEventController");
            controllerGO.transform.SetParent(this.transform);
            _controller = controllerGO.AddComponent<MultiplayerEventController>();
            _controller.MultiplayerEventDispatcher = _eventDispatcher;
            // The service comes from the service locator, so it must be registered there before
            // this Awake runs.
            _controller.MultiplayerService = ServiceLocator.Get<IMultiplayerService>();
        }
    }
}
