/*
 * Registers both DAO implementations with Autofac as single instances, so every consumer shares
 * one object per interface.
 */
using CyvoRix.RankingCategory.Dao;
using CyvoRix.RankingCategory.IDao;
using Autofac;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.Register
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
