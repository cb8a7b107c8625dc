using CyvoRix.GroupRemind.Dao;
using CyvoRix.GroupRemind.IDao;
using Autofac;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<ToolDao>().As<IToolDao>().SingleInstance();
            // Binds each dao interface to its implementation in Autofac as a single instance, so
            // every resolve shares one dao object.
            builder.RegisterType<OrderListDao>().As<IOrderListDao>().SingleInstance();
        }
    }
}
