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
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<OrderListService>().As<IOrderListService>();
        }
    }
}
