// Stand-in for the P31 plugin kit: declarations only, so MainSceneController's "using P31;" and
// "using P31RestKit.Purchase;" name existing namespaces (nothing in them is used).
namespace P31
{
    public class P31Kit
    {
    }
}

namespace P31RestKit.Purchase
{
    public class PurchaseKit
    {
    }
}
