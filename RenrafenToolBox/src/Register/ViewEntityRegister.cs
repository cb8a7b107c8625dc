/*
 * Registers three view entities under their own types as single instances, so every view or
 * service that resolves one shares the same object and its state.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Register {
    public class ViewEntityRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<LoginViewEntity>().SingleInstance();
            builder.RegisterType<ShopSortViewEntity>().SingleInstance();
            builder.RegisterType<ShopViewEntity>().SingleInstance();
        }
    }
}
