/*
 * Multiplayer tab dispatcher with read-only open and close events for three tabs: self ranking,
 * top ten ranking and rewards.
 */
namespace Lorrorio.SabersEdge.Multiplayer
{
    public interface IMultiplayerTabSelectionDispatcher
    {
        OpenSelfRankEvent OnOpenSelfRanking { get; }
        CloseSelfRankEvent OnCloseSelfRanking { get; }
        OpenTop10RankEvent OnOpenTop10Ranking { get; }
        CloseTop10RankEvent OnCloseTop10Ranking { get; }
        OpenRewardTabEvent OnOpenRewardTab { get; }
        CloseRewardTabEvent OnCloseRewardTab { get; }
    }
}
