/*
 * Registers ToolService and OrderListService with Autofac as single instances, so every presenter
 * taking either interface shares one object per container.
 */
using jalrero.PDDKeFuManagement.IService;
using jalrero.PDDKeFuManagement.Service;
using Autofac;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDKeFuManagement.Register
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
