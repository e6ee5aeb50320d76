// Stand-in for the Twitter and event-dispatcher plugin: declarations only, for src/SocialTypes.cs's
// TwitterManagerInterface.
namespace UnionAssets.FLE
{
    public interface IDispatcher
    {
    }
}

public class TwitterPostingTask
{
}

public class TwitterUserInfo
{
}
