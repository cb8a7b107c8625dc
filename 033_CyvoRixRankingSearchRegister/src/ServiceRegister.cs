using Autofac.Builder;
using CyvoRix.RankingSearch.IService;
using CyvoRix.RankingSearch.Service;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Register
{
    public class ServiceRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            //工具栏
            builder.Register<ToolService>().As<IToolService>();
            //订单
            builder.Register<OrderListService>().As<IOrderListService>();
            //关键词搜索
            builder.Register<MoreKeyWordService>().As<IMoreKeyWordService>();
        }

    }
}
