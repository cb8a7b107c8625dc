/*
 * Uploads a user's error text and time through BaseRequest. BaseRequest posts to the method name
 * "AddUserErrorLog", taken from the class name. The reply carries only BaseResponse's error
 * fields.
 */
using System;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.ErrorInfo;

namespace Renrafen.ApiClient.Request.ErrorInfo
{
    /// <summary>
    /// 上传错误信息
    /// </summary>
    public class AddUserErrorLogRequest : BaseRequest<AddUserErrorLogResponse>
    {
        public AddUserErrorLogRequest(string domain) : base(domain)
        {
        }

        public string ErrorInfo { get; set; }

        public DateTime ErrorTime { get; set; }
    }
}

namespace Renrafen.ApiClient.Response.ErrorInfo
{
    public class AddUserErrorLogResponse : BaseResponse
    {
    }
}
