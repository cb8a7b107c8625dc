/*
 * Registers the tool, order-list and keyword services as Autofac singletons. Every presenter or
 * DAO consumer then shares one instance of each service.
 */
using Autofac;
using CyvoRix.RankingSearch.IService;
using CyvoRix.RankingSearch.Service;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Register
{
    public class ServiceRegister:IRegisterBase
    {
        /// <summary>
        /// Each service is created once, on first resolution, and reused for the container's
        /// lifetime.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //工具栏
            builder.RegisterType<ToolService>().As<IToolService>().SingleInstance();
            //订单
            builder.RegisterType<OrderListService>().As<IOrderListService>().SingleInstance();
            //关键词搜索
            builder.RegisterType<MoreKeyWordService>().As<IMoreKeyWordService>().SingleInstance();
        }

    }
}
