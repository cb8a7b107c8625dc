using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using Renrafen.ApiClient.Request.ErrorInfo;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// Renrafen.ApiClient against the stand-in server (its build output), called as the host's DAOs and services call it.
    /// </summary>
    public class ApiClientTests : IDisposable
    {
        private readonly string _domain = ((NameValueCollection)ConfigurationManager.GetSection("AppConfig/Domain"))["Upgrade"];
        private readonly string _tools = Path.Combine(Path.GetTempPath(), "standin-tools-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;

        public ApiClientTests()
        {
            // DDSXJ's build output: one file in a subfolder, bigger than a download part (DownloadFile.PER_PART)
            Directory.CreateDirectory(Path.Combine(_tools, "DDSXJ", "x86"));
            byte[] data = new byte[300000];
            new Random(5).NextBytes(data);
            File.WriteAllBytes(Path.Combine(_tools, "DDSXJ", "x86", "CyvoRix.DDSSJ.View.dll"), data);

            _server = HostTests.StartServer(new Uri(_domain).Port, " \"" + _tools + "\"");
        }

        public void Dispose()
        {
            _server.Kill();
            Directory.Delete(_tools, true);
        }

        [Fact]
        public void UpgradeChecksFileListAndDownload()
        {
            bool must;
            string newVer;
            IList<FileBean> files;
            // UpgradeToolBoxService.NeedUpgrade: the toolbox at the catalogue's version
            Assert.False(UpgradeService.NeedUpdate("CYVORIX4", "1.00.00", "RenrafenToolBox.exe", out must, out newVer));
            // DownOrUpgradeToolService.NeedDownloadOrUpdate: a tool never downloaded
            Assert.True(UpgradeService.NeedUpdate("DDSXJ", "0.00.00", string.Empty, out must, out newVer, out files));
            Assert.Equal("x86", files[0].Path);

            // DownOrUpgradeTool: the file list, then a part of the file as DownloadFile asks it
            GetUpradeFileListResponse response = UpgradeService.GetUpradeFileList("DDSXJ", "0.00.00");
            FileBean file = response.FileList[0];
            Assert.Equal(newVer, response.LatestVer);
            byte[] local = File.ReadAllBytes(Path.Combine(_tools, "DDSXJ", "x86", file.Name));
            Assert.Equal(MD5Crypt.Encrypt(local), file.Md5);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_domain.TrimEnd('/') + "/" + file.FilePath);
            request.AddRange(204800, (int)file.Size - 1);
            using (WebResponse part = request.GetResponse())
            {
                MemoryStream got = new MemoryStream();
                part.GetResponseStream().CopyTo(got);
                Assert.Equal(new ArraySegment<byte>(local, 204800, local.Length - 204800), got.ToArray());
            }

            // up to date: error "003", which DownOrUpgradeTool lets pass without files
            response = UpgradeService.GetUpradeFileList("DDSXJ", newVer);
            Assert.Equal("003", response.ErrorCode);
            Assert.Null(response.FileList);
        }

        [Fact]
        public void SignInAcceptsOnlyTheRightPassword()
        {
            // LoginDao.LoginByPassword / ChargeService.GetSsSecId: the password goes as its MD5
            LoginRequest request = new LoginRequest(_domain);
            request.UserName = "demo";
            request.Password = MD5Crypt.Encrypt("wrong");
            LoginResponse response = request.GetResponse();
            Assert.False(response.IsOk);
            Assert.Null(response.Sequence);

            request.Password = MD5Crypt.Encrypt("demo123");
            Assert.True(request.GetResponse().IsOk);
        }

        [Fact]
        public void RequestToAServerOutOfReachAnswersNull()
        {
            // ExceptionDao.UploadErrInfo logs "链接不到服务器" on a null response
            Assert.Null(new AddUserErrorLogRequest("http://127.0.0.1:1").GetResponse());
        }
    }
}
