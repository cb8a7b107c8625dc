// Stand-in for the responses of user.Analysis.SDK; no caller reads a member of them.
namespace user.Analysis.SDK.Response
{
    public class FunUseResponse
    {
    }

    public class FunDataNumResponse
    {
    }

    public class FaultReasonResponse
    {
    }

    public class ShopGatherResponse
    {
    }
}
