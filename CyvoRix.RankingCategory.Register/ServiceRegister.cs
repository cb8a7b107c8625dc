/*
 * Registers both services as Autofac singletons, so ToolPresenter's two IToolService constructor
 * parameters receive the same ToolService.
 */
using CyvoRix.RankingCategory.IService;
using CyvoRix.RankingCategory.Service;
using Autofac;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<ToolService>().As<IToolService>().SingleInstance();
            builder.RegisterType<OrderListService>().As<IOrderListService>().SingleInstance();
        }
    }
}
