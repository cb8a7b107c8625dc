using Renrafen.ApiClient.Request.ErrorInfo;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// Renrafen.ApiClient, called as the host's DAOs call it.
    /// </summary>
    public class ApiClientTests
    {
        [Fact]
        public void RequestToAServerOutOfReachAnswersNull()
        {
            // ExceptionDao.UploadErrInfo logs "链接不到服务器" on a null response
            Assert.Null(new AddUserErrorLogRequest("http://127.0.0.1:1").GetResponse());
        }
    }
}
