using Autofac.Builder;
using CyvoRix.RankingSearch.Dao;
using CyvoRix.RankingSearch.IDao;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Register
{
    public class DaoRegister:IRegisterBase
    {
        
        public void AddRegister(ContainerBuilder builder)
        {
            //工具栏
            builder.Register<ToolDao>().As<IToolDao>();
            //订单
            builder.Register<OrderListDao>().As<IOrderListDao>();
            //关键词搜索
            builder.Register<MoreKeyWordDao>().As<IMoreKeyWordDao>();
        }

    }
}
