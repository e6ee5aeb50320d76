namespace Facebook.Unity
{
    /// <summary>
    /// Result of an app invite (declaration only: nothing here sends invites).
    /// </summary>
    public interface IAppInviteResult : IResult
    {
    }
}
