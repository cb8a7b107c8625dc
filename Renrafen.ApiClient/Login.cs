/*
 * Logs in through BaseRequest.GetResponse, which posts UserName and Password to "Login". The
 * returned Sequence is the token that later requests carry in their own Sequence property, and a
 * failed call yields null.
 */
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ApiClient.Request.Login
{
    /// <summary>
    /// 登录：Password 为密码的 MD5
    /// </summary>
    public class LoginRequest : BaseRequest<LoginResponse>
    {
        public LoginRequest(string domain) : base(domain)
        {
        }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}

namespace Renrafen.ApiClient.Response.Login
{
    /// <summary>
    /// Not derived from BaseResponse, so success shows only through IsOk.
    /// </summary>
    public class LoginResponse
    {
        public bool IsOk { get; set; }

        /// <summary>
        /// 登录令牌
        /// </summary>
        public string Sequence { get; set; }
    }
}
