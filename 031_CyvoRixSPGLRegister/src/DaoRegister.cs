using CyvoRix.SPGL.Dao;
using CyvoRix.SPGL.IDao;
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
        }
    }
}
