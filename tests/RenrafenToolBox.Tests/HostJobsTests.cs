using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// The host's other jobs (001): shops, settings, messages, pickers, charge, logged in at the stand-in server.
    /// </summary>
    public class HostJobsTests : IDisposable
    {
        private readonly Process _server;

        public HostJobsTests()
        {
            _server = HostTests.StartServer(new Uri(Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login")).Port);
            if (!ObjectGetter.Container.IsRegistered<IProgramPresenter>())
            {
                HostTests.FreshInstall();
            }
            HostTests.CreateDbAndLogin();
        }

        public void Dispose()
        {
            _server.Kill();
        }

        private static ShopViewEntity StartPageShop(string account)
        {
            return ObjectGetter.GetService<IStartPageService>().GetShops().FirstOrDefault(s => s.Acount == account);
        }

        [Fact]
        public void AShopIsAddedWithThePlatformAccountShownOnTheStartPageAndDeleted()
        {
            ShopViewEntity shop = new ShopViewEntity();
            shop.Acount = shop.ShopName = "果园食品";
            shop.AuthCode = "guoyuan123";
            shop.SysId = 26;
            ObjectGetter.GetPresenter<IShopTaobaoPresenter>().OnSave(shop);

            ShopViewEntity shown = StartPageShop("果园食品");
            Assert.Equal("PDDAccessToken=2C8D4E6F1A3B5970B2", shown.Remark);
            Assert.Equal(100002, Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shown.ShopId).UserId);
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnDelShop(shown.ShopId);
            Assert.Null(StartPageShop("果园食品"));
        }

        [Fact]
        public void TheShopFormRefusesAnEmptyOrWrongPassword()
        {
            IShopTaobaoService service = ObjectGetter.GetService<IShopTaobaoService>();
            ShopViewEntity shop = new ShopViewEntity();
            shop.Acount = "果园食品";
            Assert.Equal("请输入密码", service.CheckShop(shop));
            shop.AuthCode = "wrong";
            Assert.Equal("账号或密码错误", service.CheckShop(shop));
        }
    
        [Fact]
        public void SystemSettingsAreSavedForTheUser()
        {
            ISetService service = ObjectGetter.GetService<ISetService>();
            SetViewEntity settings = service.GetSetViewEntity();
            bool keep = !settings.PicSetData.KeepHighQuality;
            settings.PicSetData.KeepHighQuality = keep;
            settings.BackData.Interval = 7;
            ObjectGetter.GetPresenter<ISetPresenter>().OnSave(settings);

            Assert.Equal(keep, service.GetSetViewEntity().PicSetData.KeepHighQuality);
            Assert.Equal(7, service.GetSetViewEntity().BackData.Interval);
        }

        [Fact]
        public void TheChosenSkinIsKeptForTheNextStart()
        {
            ObjectGetter.GetPresenter<ISkinPresenter>().OnChangeSkin("Coffee");
            Assert.Equal("Coffee", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", "iMaginary"));
            ObjectGetter.GetPresenter<ISkinPresenter>().OnChangeSkin("iMaginary");
        }

        [Fact]
        public void ThePasswordChangesOnlyWithTheOldOne()
        {
            Renrafen.ToolBox.Business.IPresenter.IPwdPresenter pwd = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.IPwdPresenter>();
            string msg;
            Assert.False(pwd.OnSave("wrong", "new123", "new123", out msg));
            Assert.Equal("旧密码不正确", msg);
            Assert.True(pwd.OnSave("demo123", "new123", "new123", out msg));
            Assert.True(pwd.OnSave("new123", "demo123", "demo123", out msg));
        }

        [Fact]
        public void AMessageFromTheServerIsFetchedReadAndDeleted()
        {
            // a new database: none of the stand-in's messages fetched yet
            HostTests.FreshInstall();
            HostTests.CreateDbAndLogin();
            IMsgGetService getter = ObjectGetter.GetService<IMsgGetService>();
            IList<Sys_msg> got = null;
            getter.HaveGetMsg += delegate(IList<Sys_msg> msgList) { got = msgList; };
            getter.Start();
            for (int i = 0; i < 100 && got == null; i++)
            {
                Thread.Sleep(200);
            }
            getter.Stop();
            IMsgService service = ObjectGetter.GetService<IMsgService>();
            Sys_msg msg = service.GetLatestMsg().Concat(service.GetHistotyMsg()).First(m => m.Msg.Id == 1).Msg;
            IMsgPresenter presenter = ObjectGetter.GetPresenter<IMsgPresenter>();
            presenter.OnReadMsg(msg);
            Assert.Contains(service.GetHistotyMsg(), m => m.Msg.Id == 1);
            presenter.OnDelMsg(new List<Sys_msg> { msg });
            Assert.DoesNotContain(service.GetLatestMsg().Concat(service.GetHistotyMsg()), m => m.Msg.Id == 1);
        }
    }
}
