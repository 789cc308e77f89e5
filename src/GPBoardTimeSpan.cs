/// <summary>
/// Leaderboard time spans valued TODAY 0 to ALL_TIME 2, listed in reverse.
/// </summary>
public enum GPBoardTimeSpan
{
	ALL_TIME = 2,
    WEEK = 1,
    TODAY= 0
}
