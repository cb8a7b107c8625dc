/*
 * Registers both services as Autofac singletons; each service takes its DAO interface, registered
 * in DaoRegister, through its constructor.
 */
using Autofac;
using CyvoRix.DDSSJ.IService;
using CyvoRix.DDSSJ.Service;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.Register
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
