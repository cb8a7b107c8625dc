using System;
using System.Diagnostics;
using System.Linq;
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
    }
}
