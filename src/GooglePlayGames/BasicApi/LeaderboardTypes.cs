namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leader board collection.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// The public collection of leaderboard data.
        /// </summary>
        Public = 1,

        /// <summary>
        /// The social collection of leaderboard data.
        /// </summary>
        Social = 2
    }
    /// <summary>
    /// Leader board start indicator.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Load a set of scores with the top scores on the leaderboard.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Load a set of scores with the player's centered on the leaderboard view.
        /// </summary>
        PlayerCentered = 2
    }

    /// <summary>
    /// Leader board time span.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>Data from the last day.</summary>
        Daily = 1,

        /// <summary>Data from the last week.</summary>
        Weekly = 2,

        /// <summary>Data from all time.</summary>
        AllTime = 3
    }
}
