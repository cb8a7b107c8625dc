/*
 * Registers the application's services with the Autofac container builder, each under the
 * interface it implements and each as a single instance, so every resolve of an interface returns
 * the same shared object. AddRegister has to run on the builder before the container is built,
 * since registrations only take effect once it is. Two shop services also get names taken from
 * ShopServiceTypeEnum, so they can be resolved by a string key as well as by interface.
 */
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
            // SingleInstance shares one object per container, so any state a service keeps in its
            // fields is seen by every caller that resolves it.
            builder.RegisterType<BaseDataService>().As<IBaseDataService>().SingleInstance();
            builder.RegisterType<ConfigDataService>().As<IConfigDataService>().SingleInstance();
            builder.RegisterType<ProductDataService>().As<IProductDataService>().SingleInstance();
            builder.RegisterType<DownloadOrUpdatePropertyService>().As<IDownloadOrUpdatePropertyService>().SingleInstance();
            builder.RegisterType<ShopDataService>().As<IShopDataService>().SingleInstance();
            builder.RegisterType<SysDataService>().As<ISysDataService>().SingleInstance();

            builder.RegisterType<LoginService>().As<ILoginService>().SingleInstance();
            builder.RegisterType<PwdService>().As<IPwdService>().SingleInstance();
            builder.RegisterType<UpgradeToolBoxService>().As<IUpgradeToolBoxService>().SingleInstance();
            builder.RegisterType<SysBaseDataService>().As<ISysBaseDataService>().SingleInstance();
            builder.RegisterType<MainService>().As<IMainService>().SingleInstance();
            builder.RegisterType<DownOrUpgradeToolService>().As<IDownOrUpgradeToolService>().SingleInstance();

            builder.RegisterType<ToolBaseDataService>().As<IToolBaseDataService>().SingleInstance();
            builder.RegisterType<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingleInstance();
            builder.RegisterType<ExceptionService>().As<IExceptionService>().SingleInstance();

            builder.RegisterType<ProgramService>().As<IProgramService>().SingleInstance();
            builder.RegisterType<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingleInstance();
            builder.RegisterType<ToolBaseDataService>().As<IToolBaseDataService>().SingleInstance();
            builder.RegisterType<FindToolService>().As<IFindToolService>().SingleInstance();
            builder.RegisterType<StartPageService>().As<IStartPageService>().SingleInstance();
            builder.RegisterType<SelectPrdSortService>().As<ISelectPrdSortService>().SingleInstance();
            builder.RegisterType<SelectShopSortsService>().As<ISelectShopSortsService>().SingleInstance();
            builder.RegisterType<ShopSetService>().As<IShopSetService>().SingleInstance();
            // The Alibaba and Taobao shop services are both exposed as IShopService. Autofac makes
            // the last registration the default, so resolving IShopService alone yields the Taobao
            // one, while resolving all IShopService registrations yields both. The Named<object>
            // key is the enum member's name, e.g. ShopService_Alibaba, so code holding the enum
            // value can resolve the matching service by name.
            builder.RegisterType<Renrafen.ToolBox.Business.Service.Shop.ShopAlibabaService>().As<IShopService>().As<Renrafen.ToolBox.Business.IService.Shop.IShopAlibabaService>().Named<object>(ShopServiceTypeEnum.ShopService_Alibaba.ToString()).SingleInstance();
            builder.RegisterType<ShopTaobaoService>().As<IShopService>().As<IShopTaobaoService>().Named<object>(ShopServiceTypeEnum.ShopService_Taobao.ToString()).SingleInstance();
            builder.RegisterType<ViewToolService>().As<IViewToolService>().SingleInstance();
            builder.RegisterType<SetService>().As<ISetService>().SingleInstance();
            builder.RegisterType<OnlineConfirmService>().As<IOnlineConfirmService>().SingleInstance();
            builder.RegisterType<UpdateDbService>().As<IUpdateDbService>().SingleInstance();
            builder.RegisterType<ChargeService>().As<IChargeService>().SingleInstance();
            builder.RegisterType<MsgGetService>().As<IMsgGetService>().SingleInstance();
            builder.RegisterType<MsgService>().As<IMsgService>().SingleInstance();
        }
    }
}
