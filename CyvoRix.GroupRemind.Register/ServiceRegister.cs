using CyvoRix.GroupRemind.IService;
using CyvoRix.GroupRemind.Service;
using Autofac;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<ToolService>().As<IToolService>().SingleInstance();
            // Registers the services as single instances; OrderListService's constructor needs the
            // IOrderListDao that DaoRegister supplies.
            builder.RegisterType<OrderListService>().As<IOrderListService>().SingleInstance();
        }
    }
}
