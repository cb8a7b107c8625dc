/*
 * Registers both DAO implementations with Autofac as singletons, so each interface resolves to one
 * shared instance per container.
 */
using Autofac;
using CyvoRix.DDSSJ.Dao;
using CyvoRix.DDSSJ.IDao;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.Register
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
