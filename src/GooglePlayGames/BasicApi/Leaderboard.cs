#region Namespaces

using GooglePlayGames.OurUtils;

#endregion

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    ///   Collection for leaderboard. Public or social leaderboards can be defined.
    ///
    ///   Public leaderboard scores will be shared with other players, social
    ///   leaderboards will be viewable only by the player and their friends.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary> The collection of public leaderboard scores. </summary>
        Public = 1,

        /// <summary> The collection of social leaderboard scores. </summary>
        Social = 2
    }

    /// <summary>
    ///   Start point for leaderboard requests.
    ///
    ///   Top scores will return the list of the top scores, while player centered
    ///   will return scores near the current player.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary> Start the leaderboard at the top scores. </summary>
        TopScores = 1,

        /// <summary>
        ///   Start the leaderboard list near the currently authenticated player.
        /// </summary>
        PlayerCentered = 2
    }

    /// <summary>
    ///   The timespan for the data which is returned.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary> Load scores since the previous day. </summary>
        Daily = 1,

        /// <summary> Load scores since the previous week. </summary>
        Weekly = 2,

        /// <summary> Load all-time scores. </summary>
        AllTime = 3
    }
}
