/*
 * Registers the tool, order-list and keyword DAOs with Autofac as singletons. Each interface then
 * resolves to one shared instance per container.
 */
using Autofac;
using CyvoRix.RankingSearch.Dao;
using CyvoRix.RankingSearch.IDao;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Register
{
    public class DaoRegister:IRegisterBase
    {
        
        /// <summary>
        /// Each registration maps a concrete DAO to its interface, and a later registration of the
        /// same interface would override it.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //工具栏
            builder.RegisterType<ToolDao>().As<IToolDao>().SingleInstance();
            //订单
            builder.RegisterType<OrderListDao>().As<IOrderListDao>().SingleInstance();
            //关键词搜索
            builder.RegisterType<MoreKeyWordDao>().As<IMoreKeyWordDao>().SingleInstance();
        }

    }
}
