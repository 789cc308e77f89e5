/// <summary>
/// Leaderboard collection scope, with global players as zero and friends as one.
/// </summary>
public enum GPCollectionType
{
	GLOBAL = 0,
    FRIENDS = 1
}
