using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public class OpenMultiplayerEventPopup : UnityEngine.Events.UnityEvent<MultiplayerEvent> { }

    public class LeaderboardReceivedEvent : UnityEngine.Events.UnityEvent<Leaderboard> { }

    public class JoinMultiplayerEventEvent : UnityEngine.Events.UnityEvent<MultiplayerEvent> { }

    public class ActiveMultiplayerEventChanged : UnityEngine.Events.UnityEvent<MultiplayerEvent> { }

    /// <summary>
    /// The first argument is the last registered event, and the list holds all the registered
    /// events.
    /// </summary>
    public class RegisteredMultiplayerEventsReceived : UnityEngine.Events.UnityEvent<
        MultiplayerEvent, // The last registered event
        List<MultiplayerEvent> // All the registered events
        > { }

    public class MultiplayerMatchesReceived : UnityEngine.Events.UnityEvent<IEnumerable<Match>> { }
    

    public class OpenSelfRankEvent : UnityEngine.Events.UnityEvent { }
    public class CloseSelfRankEvent : UnityEngine.Events.UnityEvent { }

    public class OpenTop10RankEvent : UnityEngine.Events.UnityEvent { }
    public class CloseTop10RankEvent : UnityEngine.Events.UnityEvent { }

    public class OpenRewardTabEvent : UnityEngine.Events.UnityEvent { }
    public class CloseRewardTabEvent : UnityEngine.Events.UnityEvent { }

    /// <summary>
    /// Holds one instance of each multiplayer event. Listeners added through the interface
    /// properties stay on these same objects for the dispatcher's lifetime.
    /// </summary>
    public class MultiplayerEventDispatcher : IMultiplayerEventDispatcher
    {
        /// <summary>
        /// Created at construction, so the getters never return null.
        /// </summary>
        private OpenMultiplayerEventPopup _onOpenPopup = new OpenMultiplayerEventPopup();
        private LeaderboardReceivedEvent _onRefreshLeaderboard = new LeaderboardReceivedEvent();
        private JoinMultiplayerEventEvent _onJoinMultiplayerEvent = new JoinMultiplayerEventEvent();
        private ActiveMultiplayerEventChanged _onActiveEventChanged = new ActiveMultiplayerEventChanged();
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
    /// Open and close events for the self-rank, top-10 rank and reward tabs. Each getter always
    /// returns the same instance.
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
    
    public class MultiplayerContext : MonoBehaviour
    {
    }
}
