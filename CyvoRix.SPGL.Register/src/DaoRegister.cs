/*
 * Registers both data-access classes with Autofac as single instances, so each interface always
 * resolves to one shared object per container.
 */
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
            builder.RegisterType<ToolDao>().As<IToolDao>().SingleInstance();
            builder.RegisterType<OrderListDao>().As<IOrderListDao>().SingleInstance();
        }
    }
}
