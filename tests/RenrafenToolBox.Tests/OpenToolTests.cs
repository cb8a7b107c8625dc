using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// The host opens a tool of the stand-in's catalogue: download into Tool\CODE\, load, tab.
    /// </summary>
    public class OpenToolTests : IDisposable
    {
        private readonly Process _server;

        public OpenToolTests()
        {
            string domain = ((NameValueCollection)ConfigurationManager.GetSection("AppConfig/Domain"))["Login"];
            _server = HostTests.StartServer(new Uri(domain).Port);
            Type host = typeof(Renrafen.ToolBox.Presenter.MainPresenter);
            if (!ObjectGetter.Container.IsRegistered<IMainPresenter>())
            {
                ObjectGetter.ReCreateContainer();
            }
            HostTests.CreateDbAndLogin();
            ToolServer.UpgradeToolDb = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
            ISysBaseDataService sync = ObjectGetter.GetService<ISysBaseDataService>();
            bool synced = false;
            sync.SysBaseDataProgressFinish += delegate(bool suc, string errMsg) { synced = true; };
            sync.StartUpdate();
            Wait(() => synced);
        }

        public void Dispose()
        {
            _server.Kill();
        }

        private static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void OpeningAToolDownloadsItsFilesWithTheDownloadTabThenLoadsItsToolView()
        {
            string toolDir = AppConfig.CurrentDomainDirectory + "Tool/DDKTTX/";
            if (Directory.Exists(toolDir))
            {
                Directory.Delete(toolDir, true);
            }
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            IMainView mainView = ObjectGetter.Container.Resolve<IMainView>();
            IDownOrUpgradeToolPresenter download = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();

            main.OpenTool("DDKTTX", null, null);
            Assert.NotNull(mainView.GetToolView("Tool_DownOrUpgrade"));
            Wait(() => !download.InDownloadOrUpgrade("DDKTTX"));
            Assert.True(File.Exists(toolDir + "CyvoRix.GroupRemind.View.dll"));
            Assert.True(File.Exists(toolDir + "DB/nsdata.sdf"));

            Assert.Equal("ToolView", ObjectGetter.GetPresenter<IAssemblyLoaderPresenter>().GetToolView("DDKTTX").GetType().Name);
        }
    }
}
