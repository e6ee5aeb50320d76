namespace BRANODEX.MoreGames
{
    /// <summary>
    /// One app of the more-games list.
    /// </summary>
    public class PMMGAppInfo
    {
        public string appId;
        public string title;
        public string iconInResources;
        public float rating;
    }
}
