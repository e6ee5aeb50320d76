// Stand-in for the Facebook SDK: declarations only, for the files in src/Facebook that name these
// types. (IAppInviteResult must extend src's IResult, so it is declared in src, not here.)
namespace Facebook.Unity
{
    public interface IFacebook
    {
    }

    public interface IFacebookCallbackHandler
    {
    }

    public class AccessToken
    {
    }
}
