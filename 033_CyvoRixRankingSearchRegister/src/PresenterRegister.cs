using Autofac.Builder;
using CyvoRix.RankingSearch.IPresenter;
using CyvoRix.RankingSearch.Presenter;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Register
{
    public class PresenterRegister:IRegisterBase
    {
        
        public void AddRegister(ContainerBuilder builder)
        {
            //工具栏
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            //活动打单
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();
            // 关键词搜索
            builder.Register<MoreKeyWordPresenter>().As<IMoreKeyWordPresenter>();
            //订单设置
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
        }

    }
}
