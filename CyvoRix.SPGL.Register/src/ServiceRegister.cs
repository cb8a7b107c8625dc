/*
 * Registers both services as Autofac singletons; their constructors need IToolDao and
 * IOrderListDao, so those must also be registered for resolution to succeed.
 */
using CyvoRix.SPGL.IService;
using CyvoRix.SPGL.Service;
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.Register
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
