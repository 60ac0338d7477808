/// <summary>
/// Leaderboard scopes: global over all time, a week or a day, or friends over all time.
/// </summary>
public enum LeaderboardScope
{
    GlobalAllTime,
    GlobalWeek,
    GlobalDay,
    FriendsAllTime
}
