/*
 * Registers each data-access class in the Autofac builder under its interface, all as
 * SingleInstance, so every resolution of an interface in one container shares one DAO object.
 * AddRegister only adds registrations; the caller owns the builder and builds the container.
 */
namespace Renrafen.ToolBox.Register {
    using Autofac;
    using Autofac.Builder;
    using Renrafen.ToolBox;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Dao;
    using Renrafen.ToolBox.Dao.ToolServer;
    using Renrafen.ToolBox.Business.Dao;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.IDao.ToolServer;
    using Renrafen.ToolBox.Business.IDao;

    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Must run before the builder is built; registrations added after Build do not reach that
        /// container.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Shared DAOs serve every consumer, so any state a DAO keeps is seen by all of them.
            // For distinct interfaces the order of these lines has no effect on what is resolved.
            builder.RegisterType<ProductDataDao>().As<IProductDataDao>().SingleInstance();
            builder.RegisterType<ShopDataDao>().As<IShopDataDao>().SingleInstance();
            builder.RegisterType<ConfigDataDao>().As<IConfigDataDao>().SingleInstance();
            builder.RegisterType<SysDataDao>().As<ISysDataDao>().SingleInstance();
            builder.RegisterType<BaseDataDao>().As<IBaseDataDao>().SingleInstance();
            builder.RegisterType<DownloadOrUpdatePropertyDao>().As<IDownloadOrUpdatePropertyDao>().SingleInstance();
            builder.RegisterType<ChargeDao>().As<IChargeDao>().SingleInstance();
            builder.RegisterType<LoginDao>().As<ILoginDao>().SingleInstance();
            builder.RegisterType<PwdDao>().As<IPwdDao>().SingleInstance();
            builder.RegisterType<SysBaseDataDao>().As<ISysBaseDataDao>().SingleInstance();
            builder.RegisterType<MainDao>().As<IMainDao>().SingleInstance();
            builder.RegisterType<AssemblyLoaderDao>().As<IAssemblyLoaderDao>().SingleInstance();

            builder.RegisterType<DownOrUpgradeToolDao>().As<IDownOrUpgradeToolDao>().SingleInstance();

            builder.RegisterType<ExceptionDao>().As<IExceptionDao>().SingleInstance();
            builder.RegisterType<AssemblyLoaderDao>().As<IAssemblyLoaderDao>().SingleInstance();

            builder.RegisterType<ToolBaseDataDao>().As<IToolBaseDataDao>().SingleInstance();
            builder.RegisterType<FindToolDao>().As<IFindToolDao>().SingleInstance();
            builder.RegisterType<StartPageDao>().As<IStartPageDao>().SingleInstance();
            builder.RegisterType<SelectPrdSortDao>().As<ISelectPrdSortDao>().SingleInstance();
            builder.RegisterType<SelectShopSortsDao>().As<ISelectShopSortsDao>().SingleInstance();
            builder.RegisterType<ShopSetDao>().As<IShopSetDao>().SingleInstance();
            builder.RegisterType<ViewToolDao>().As<IViewToolDao>().SingleInstance();

            // Each DAO is created on its first resolution, not when it is registered here.
            builder.RegisterType<UpdateDbDao>().As<IUpdateDbDao>().SingleInstance();
            builder.RegisterType<MsgDao>().As<IMsgDao>().SingleInstance();
            builder.RegisterType<SetDao>().As<ISetDao>().SingleInstance();
        }
    }
}
