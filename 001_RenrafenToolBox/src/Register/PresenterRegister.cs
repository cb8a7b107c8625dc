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
            builder.Register<BaseData>().As<IBaseData>();
            builder.Register<ProductData>().As<IProductData>();
            builder.Register<ShopData>().As<IShopData>();
            builder.Register<ConfigData>().As<IConfigData>();
            builder.Register<SysData>().As<ISysData>();
            builder.Register<RenrafenData>().As<IRenrafenData>();
            builder.Register<UpgradeToolDb>().As<IUpgradeToolDb>();
            builder.Register<ToolPresenter_DownOrUpgradeTool>().As<IPre.IToolPresenter_DownOrUpgradeTool>().SingletonScoped();
            builder.Register<ToolPresenter_StartPage>().As<IPre.IToolPresenter_StartPage>();
            builder.Register<ToolPresenter_ShopSet>().As<IPre.IToolPresenter_ShopSet>();
            builder.Register<ToolPresenter_ViewTool>().As<IPre.IToolPresenter_ViewTool>();
            builder.Register<LoginPresenter>().As<IPre.ILoginPresenter>();
            builder.Register<PwdPresenter>().As<BusinessIPre.IPwdPresenter>();
            builder.Register<ProgramPresenter>().As<IPre.IProgramPresenter>();
            builder.Register<MainPresenter>().As<IPre.IMainPresenter>().SingletonScoped();
            builder.Register<DownOrUpgradeToolPresenter>().As<IPre.IDownOrUpgradeToolPresenter>().SingletonScoped();
            builder.Register<SysBaseDataPresenter>().As<IPre.ISysBaseDataPresenter>().SingletonScoped();

            builder.Register<ToolBaseDataPresenter>().As<IPre.IToolBaseDataPresenter>().SingletonScoped();
            builder.Register<UpgradeToolBoxPresenter>().As<IPre.IUpgradeToolBoxPresenter>().SingletonScoped();
            builder.Register<ExceptionPresenter>().As<IPre.IExceptionPresenter>().SingletonScoped();
            builder.Register<ChargePresenter>().As<IPre.IChargePresenter>().SingletonScoped();
            builder.Register<AssemblyLoaderPresenter>().As<IPre.IAssemblyLoaderPresenter>().SingletonScoped();
            builder.Register<StartPagePresenter>().As<IPre.IStartPagePresenter>();
            builder.Register<ShopSetPresenter>().As<IPre.IShopSetPresenter>();
            builder.Register<ShopTaobaoPresenter>().As<IPre.IShopPresenter>().As<IPre.IShopTaobaoPresenter>().Named(IPre.ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString());
            builder.Register<ShopAlibabaPresenter>().As<IPre.IShopPresenter>().As<BusinessIPre.Shop.IShopAlibabaPresenter>().Named(IPre.ShopPresenterTypeEnum.ShopPresenter_Alibaba.ToString());

            builder.Register<SelectPrdSortPresenter>().As<IPre.ISelectPrdSortPresenter>();
            builder.Register<SelectShopSortsPresenter>().As<IPre.ISelectShopSortsPresenter>();
            builder.Register<ViewToolPresenter>().As<IPre.IViewToolPresenter>();
            builder.Register<ExitAppPresenter>().As<IPre.IExitAppPresenter>();
            builder.Register<SetPresenter>().As<IPre.ISetPresenter>();
            builder.Register<AboutPresenter>().As<IPre.IAboutPresenter>();
            builder.Register<UpdateDbPresenter>().As<IPre.IUpdateDbPresenter>();
            builder.Register<SkinPresenter>().As<IPre.ISkinPresenter>().SingletonScoped();
            builder.Register<MsgRemindPresenter>().As<IPre.IMsgRemindPresenter>().SingletonScoped();
            builder.Register<MsgPresenter>().As<IPre.IMsgPresenter>().SingletonScoped();
        }
    }
}
