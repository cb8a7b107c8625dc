/*
 * Message and product-comment records, plus UserService. Each public method of UserService builds
 * an anonymous body and goes through the private Post, which resolves the "UserService" domain on
 * every call and hands both to ApiHttp.Post. The Sequence login token travels explicitly in each
 * body, and GetUserMsgs pairs it with a StartTime so callers can fetch only newer messages by
 * reusing the previous reply's LastUpdateTime. Unlike BaseRequest.GetResponse, nothing here
 * catches exceptions, so any exception from ApiHttp.Post reaches the caller.
 */
using System;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// 发给用户的消息
    /// </summary>
    public class Msg
    {
        public int Id { get; set; }

        public int ReId { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string Sender { get; set; }

        public string SenderName { get; set; }

        public string Receiver { get; set; }

        public string CrtDate { get; set; }

        public int IsRead { get; set; }

        public int IsDo { get; set; }

        public int IsReadDel { get; set; }

        public int IsSendDel { get; set; }
    }

    /// <summary>
    /// 用户对工具的评论和建议
    /// </summary>
    public class ProductAsk
    {
        public string Title { get; set; }

        public string Content { get; set; }

        public string ReContent { get; set; }

        public string UserName { get; set; }

        public string CrtDate { get; set; }

        public int SendPoints { get; set; }

        public int IsCheck { get; set; }

        public int IsDone { get; set; }
    }
}

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 用户服务：消息、工具评论、订购的服务、在线确认（域名取配置 AppConfig/Domain/UserService）
    /// </summary>
    public static class UserService
    {
        /// <summary>
        /// 取 lastUpdateTime 之后发给登录用户的消息
        /// </summary>
        public static GetUserMsgsResponse GetUserMsgs(string sequence, DateTime lastUpdateTime)
        {
            // The body field is named StartTime, as in BaseRequest, so pass the LastUpdateTime of
            // the previous GetUserMsgsResponse to receive only messages after it.
            return Post<GetUserMsgsResponse>("GetUserMsgs", new { Sequence = sequence, StartTime = lastUpdateTime });
        }

        /// <summary>
        /// 取工具的评论
        /// </summary>
        public static GetProductAsksResponse GetProductAsks(string sequence, string toolCode)
        {
            return Post<GetProductAsksResponse>("GetProductAsks", new { Sequence = sequence, ToolCode = toolCode });
        }

        /// <summary>
        /// 取登录用户订购的服务
        /// </summary>
        public static GetUserServiceResponse GetUserService(string sequence, string serviceCode, string shopName, bool isTest)
        {
            return Post<GetUserServiceResponse>("GetUserService", new { Sequence = sequence, ServiceCode = serviceCode, ShopName = shopName, IsTest = isTest });
        }

        /// <summary>
        /// 告知服务器用户在线
        /// </summary>
        public static void OnlineConfirm(string sequence)
        {
            // The reply is requested as object and discarded, so a failed confirmation is visible
            // to the caller only as an exception.
            Post<object>("OnlineConfirm", new { Sequence = sequence });
        }

        /// <summary>
        /// The property names of the anonymous body become the field names handed to ApiHttp.Post,
        /// so renaming one changes what the server receives.
        /// </summary>
        private static T Post<T>(string method, object body)
        {
            return ApiHttp.Post<T>(ApiHttp.GetDomain("UserService"), method, body);
        }
    }

    /// <summary>
    /// Reports success with IsOk rather than BaseResponse.IsError.
    /// </summary>
    public class GetUserMsgsResponse
    {
        public bool IsOk { get; set; }

        public string ErrorMessage { get; set; }

        public DateTime LastUpdateTime { get; set; }

        public Msg[] MsgList { get; set; }
    }

    public class GetProductAsksResponse
    {
        public bool IsOk { get; set; }

        public string ErrorMessage { get; set; }

        public ProductAsk[] ProductAsks { get; set; }
    }

    public class GetUserServiceResponse
    {
        /// <summary>
        /// 订购的服务版本名称
        /// </summary>
        public string LimitsName { get; set; }
    }
}
