/*
 * Registers both DAOs with Autofac as single instances, so each interface resolves to one shared
 * object per built container.
 */
using jalrero.PDDKeFuManagement.Dao;
using jalrero.PDDKeFuManagement.IDao;
using Autofac;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDKeFuManagement.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<ToolDao>().As<IToolDao>().SingleInstance();
            builder.RegisterType<OrderListDao>().As<IOrderListDao>().SingleInstance();
        }
    }
}
