using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.ToolServer;

namespace Renrafen.ToolBox.Register {
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BaseDataService>().As<IBaseDataService>();
            builder.Register<ConfigDataService>().As<IConfigDataService>();
            builder.Register<ProductDataService>().As<IProductDataService>().SingletonScoped();
            builder.Register<DownloadOrUpdatePropertyService>().As<IDownloadOrUpdatePropertyService>().SingletonScoped();
            builder.Register<ShopDataService>().As<IShopDataService>();
            builder.Register<SysDataService>().As<ISysDataService>();

            builder.Register<LoginService>().As<ILoginService>();
            builder.Register<PwdService>().As<IPwdService>();
            builder.Register<UpgradeToolBoxService>().As<IUpgradeToolBoxService>();
            builder.Register<SysBaseDataService>().As<ISysBaseDataService>();
            builder.Register<MainService>().As<IMainService>();
            builder.Register<DownOrUpgradeToolService>().As<IDownOrUpgradeToolService>().SingletonScoped();

            builder.Register<ToolBaseDataService>().As<IToolBaseDataService>();
            builder.Register<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingletonScoped();
            builder.Register<ExceptionService>().As<IExceptionService>().SingletonScoped();

            builder.Register<ProgramService>().As<IProgramService>();
            builder.Register<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingletonScoped();
            builder.Register<ToolBaseDataService>().As<IToolBaseDataService>();
            builder.Register<FindToolService>().As<IFindToolService>();
            builder.Register<StartPageService>().As<IStartPageService>();
            builder.Register<SelectPrdSortService>().As<ISelectPrdSortService>().SingletonScoped();
            builder.Register<SelectShopSortsService>().As<ISelectShopSortsService>().SingletonScoped();
            builder.Register<ShopSetService>().As<IShopSetService>();
            builder.Register<ShopTaobaoService>().As<IShopService>().As<IShopTaobaoService>().Named(ShopServiceTypeEnum.ShopService_Taobao.ToString());
            builder.Register<ViewToolService>().As<IViewToolService>();
            builder.Register<SetService>().As<ISetService>();
            builder.Register<OnlineConfirmService>().As<IOnlineConfirmService>().SingletonScoped();
            builder.Register<AutoCloseSafeAlertService>().As<IAutoCloseSafeAlertService>().SingletonScoped();
            builder.Register<UpdateDbService>().As<IUpdateDbService>();
            builder.Register<ChargeService>().As<IChargeService>();
            builder.Register<MsgGetService>().As<IMsgGetService>().SingletonScoped();
            builder.Register<MsgService>().As<IMsgService>();
        }
    }
}
