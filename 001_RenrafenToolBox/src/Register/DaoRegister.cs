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
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ProductDataDao>().As<IProductDataDao>();
            builder.Register<ShopDataDao>().As<IShopDataDao>();
            builder.Register<ConfigDataDao>().As<IConfigDataDao>();
            builder.Register<SysDataDao>().As<ISysDataDao>();
            builder.Register<BaseDataDao>().As<IBaseDataDao>();
            builder.Register<DownloadOrUpdatePropertyDao>().As<IDownloadOrUpdatePropertyDao>();
            builder.Register<ChargeDao>().As<IChargeDao>();
            builder.Register<LoginDao>().As<ILoginDao>();
            builder.Register<PwdDao>().As<IPwdDao>();
            builder.Register<SysBaseDataDao>().As<ISysBaseDataDao>();
            builder.Register<MainDao>().As<IMainDao>();
            builder.Register<AssemblyLoaderDao>().As<IAssemblyLoaderDao>();

            builder.Register<DownOrUpgradeToolDao>().As<IDownOrUpgradeToolDao>();

            builder.Register<ExceptionDao>().As<IExceptionDao>();
            builder.Register<AssemblyLoaderDao>().As<IAssemblyLoaderDao>();

            builder.Register<ToolBaseDataDao>().As<IToolBaseDataDao>();
            builder.Register<FindToolDao>().As<IFindToolDao>();
            builder.Register<StartPageDao>().As<IStartPageDao>();
            builder.Register<SelectPrdSortDao>().As<ISelectPrdSortDao>();
            builder.Register<SelectShopSortsDao>().As<ISelectShopSortsDao>();
            builder.Register<ShopSetDao>().As<IShopSetDao>();
            builder.Register<ViewToolDao>().As<IViewToolDao>();

            builder.Register<UpdateDbDao>().As<IUpdateDbDao>();
            builder.Register<MsgDao>().As<IMsgDao>();
            builder.Register<SetDao>().As<ISetDao>();
        }
    }
}
