/*
 * Registers the UI views with the Autofac builder, each under the view interface it implements, so
 * services and other views get them by interface. All but one are single instances: the same view
 * object is reused on every resolve, so state left on it carries over to its next use. The login
 * view is also named with LoginViewEnum's member name, so it can be picked by a string key.
 */
using Autofac;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.View;

namespace Renrafen.ToolBox.Register {
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<MainView>().As<IMainView>().SingleInstance();
            // COMMON_LOGIN_VIEW.ToString() gives the member name, which becomes the key for
            // resolving this view by name as object.
            builder.RegisterType<LoginView>().As<ILoginView>().Named<object>(LoginViewEnum.COMMON_LOGIN_VIEW.ToString()).SingleInstance();
            builder.RegisterType<SysBaseDataView>().As<ISysBaseDataView>().SingleInstance();
            builder.RegisterType<UpgradeToolBoxView>().As<IUpgradeToolBoxView>().SingleInstance();
            builder.RegisterType<ExceptionView>().As<IExceptionView>().SingleInstance();
            builder.RegisterType<ExitAppView>().As<IExitAppView>().SingleInstance();
            builder.RegisterType<SkinView>().As<ISkinView>().SingleInstance();
            builder.RegisterType<StartPageView>().As<IStartPageView>().SingleInstance();
            builder.RegisterType<SelectShopSortsView>().As<ISelectShopSortsView>().SingleInstance();
            builder.RegisterType<ShopTaobaoView>().As<IShopTaobaoView>().SingleInstance();
            builder.RegisterType<DownOrUpgradeToolView>().As<IDownOrUpgradeToolView>().SingleInstance();
            builder.RegisterType<ShopSetView>().As<IShopSetView>().SingleInstance();
            builder.RegisterType<SetView>().As<ISetView>().SingleInstance();
            builder.RegisterType<AboutView>().As<IAboutView>().SingleInstance();
            builder.RegisterType<MsgView>().As<IMsgView>().SingleInstance();
            builder.RegisterType<MsgRemindView>().As<IMsgRemindView>().SingleInstance();
            builder.RegisterType<SelectPrdSortView>().As<ISelectPrdSortView>().SingleInstance();
            builder.RegisterType<ShopSelectSysView>().As<IShopSelectSysView>().SingleInstance();
            builder.RegisterType<SelectStartupFileView>().As<ISelectStartupFileView>().SingleInstance();
            builder.RegisterType<ToolBaseDataView>().As<IToolBaseDataView>().SingleInstance();
            // Unlike the others there is no SingleInstance here, so each resolve of IViewToolView
            // builds a new view object.
            builder.RegisterType<ViewToolView>().As<IViewToolView>();
            builder.RegisterType<FindToolView>().As<IFindToolView>().SingleInstance();
            builder.RegisterType<Renrafen.ToolBox.Business.View.Shop.ShopAlibabaView>().As<Renrafen.ToolBox.Business.IView.Shop.IShopAlibabaView>().SingleInstance();
        }
    }
}
