/*
 * Registers the presenters and the ToolServer data adapters in the Autofac builder, mostly as
 * SingleInstance, so each interface resolves to one shared object per container. The shop
 * presenters are also registered by name, so they can be picked at run time from a
 * ShopPresenterTypeEnum string. ViewToolPresenter is the one registration that gives a new object
 * on each resolution.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Business.Presenter;
using Renrafen.ToolBox.Business.Presenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Presenter;
using Renrafen.ToolBox.Presenter.ToolServer;
using Renrafen.ToolBox.Tool;
using BusinessIPre = Renrafen.ToolBox.Business.IPresenter;
using IPre = Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Register {
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // These adapters are resolved from the container after login and handed to
            // Tool.ToolServer.Initial; UpgradeToolDb is set on ToolServer separately.
            builder.RegisterType<BaseData>().As<IBaseData>().SingleInstance();
            builder.RegisterType<ProductData>().As<IProductData>().SingleInstance();
            builder.RegisterType<ShopData>().As<IShopData>().SingleInstance();
            builder.RegisterType<ConfigData>().As<IConfigData>().SingleInstance();
            builder.RegisterType<SysData>().As<ISysData>().SingleInstance();
            builder.RegisterType<RenrafenData>().As<IRenrafenData>().SingleInstance();
            builder.RegisterType<UpgradeToolDb>().As<IUpgradeToolDb>().SingleInstance();
            builder.RegisterType<ToolPresenter_DownOrUpgradeTool>().As<IPre.IToolPresenter_DownOrUpgradeTool>().SingleInstance();
            builder.RegisterType<ToolPresenter_StartPage>().As<IPre.IToolPresenter_StartPage>().SingleInstance();
            builder.RegisterType<ToolPresenter_ShopSet>().As<IPre.IToolPresenter_ShopSet>().SingleInstance();
            builder.RegisterType<ToolPresenter_ViewTool>().As<IPre.IToolPresenter_ViewTool>().SingleInstance();
            builder.RegisterType<LoginPresenter>().As<IPre.ILoginPresenter>().SingleInstance();
            builder.RegisterType<PwdPresenter>().As<BusinessIPre.IPwdPresenter>().SingleInstance();
            // Program.Main resolves this first, which in turn resolves its IProgramService.
            builder.RegisterType<ProgramPresenter>().As<IPre.IProgramPresenter>().SingleInstance();
            // A singleton, registered again as its live instance after a tool is loaded, so later
            // resolutions still reach the running main window.
            builder.RegisterType<MainPresenter>().As<IPre.IMainPresenter>().SingleInstance();
            builder.RegisterType<DownOrUpgradeToolPresenter>().As<IPre.IDownOrUpgradeToolPresenter>().SingleInstance();
            builder.RegisterType<SysBaseDataPresenter>().As<IPre.ISysBaseDataPresenter>().SingleInstance();

            builder.RegisterType<ToolBaseDataPresenter>().As<IPre.IToolBaseDataPresenter>().SingleInstance();
            builder.RegisterType<UpgradeToolBoxPresenter>().As<IPre.IUpgradeToolBoxPresenter>().SingleInstance();
            // ExceptionPresenter is the first presenter ProgramPresenter starts.
            builder.RegisterType<ExceptionPresenter>().As<IPre.IExceptionPresenter>().SingleInstance();
            builder.RegisterType<ChargePresenter>().As<IPre.IChargePresenter>().SingleInstance();
            builder.RegisterType<AssemblyLoaderPresenter>().As<IPre.IAssemblyLoaderPresenter>().SingleInstance();
            builder.RegisterType<StartPagePresenter>().As<IPre.IStartPagePresenter>().SingleInstance();
            builder.RegisterType<ShopSetPresenter>().As<IPre.IShopSetPresenter>().SingleInstance();
            // One registration with two interfaces and two names, so all four resolve to the same
            // single instance. Named<object> lets a caller resolve it by the enum's string, and
            // both ShopPresenter_Taobao and Pdd map here.
            builder.RegisterType<ShopTaobaoPresenter>().As<IPre.IShopPresenter>().As<IPre.IShopTaobaoPresenter>().Named<object>(IPre.ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString()).Named<object>(IPre.ShopPresenterTypeEnum.Pdd.ToString()).SingleInstance();
            // Same pattern. ShopAlibabaPresenter is a second IShopPresenter, so resolving
            // IShopPresenter alone returns the one registered last, and
            // IEnumerable<IShopPresenter> returns both.
            builder.RegisterType<ShopAlibabaPresenter>().As<IPre.IShopPresenter>().As<BusinessIPre.Shop.IShopAlibabaPresenter>().Named<object>(IPre.ShopPresenterTypeEnum.ShopPresenter_Alibaba.ToString()).SingleInstance();

            builder.RegisterType<SelectPrdSortPresenter>().As<IPre.ISelectPrdSortPresenter>().SingleInstance();
            builder.RegisterType<SelectShopSortsPresenter>().As<IPre.ISelectShopSortsPresenter>().SingleInstance();
            // No SingleInstance: each resolution creates a new ViewToolPresenter.
            builder.RegisterType<ViewToolPresenter>().As<IPre.IViewToolPresenter>();
            // A singleton, so its constructor subscribes to DownloadOrUpgradeFinish once per
            // container.
            builder.RegisterType<FindToolPresenter>().As<IPre.IFindToolPresenter>().SingleInstance();
            builder.RegisterType<ExitAppPresenter>().As<IPre.IExitAppPresenter>().SingleInstance();
            builder.RegisterType<SetPresenter>().As<IPre.ISetPresenter>().SingleInstance();
            builder.RegisterType<AboutPresenter>().As<IPre.IAboutPresenter>().SingleInstance();
            builder.RegisterType<UpdateDbPresenter>().As<IPre.IUpdateDbPresenter>().SingleInstance();
            builder.RegisterType<SkinPresenter>().As<IPre.ISkinPresenter>().SingleInstance();
            builder.RegisterType<MsgRemindPresenter>().As<IPre.IMsgRemindPresenter>().SingleInstance();
            builder.RegisterType<MsgPresenter>().As<IPre.IMsgPresenter>().SingleInstance();
        }
    }
}
