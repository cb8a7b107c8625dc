/*
 * Registers the tool, start-order-print, keyword and order-list presenters as Autofac singletons.
 * ObjectGetter.GetPresenter therefore always returns the same instance for each.
 */
using Autofac;
using CyvoRix.RankingSearch.IPresenter;
using CyvoRix.RankingSearch.Presenter;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Register
{
    public class PresenterRegister:IRegisterBase
    {
        
        /// <summary>
        /// ToolPresenter takes two IToolService arguments. With ServiceRegister's single
        /// ToolService registration, both receive the same instance.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //工具栏
            builder.RegisterType<ToolPresenter>().As<IToolPresenter>().SingleInstance();
            //活动打单
            builder.RegisterType<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>().SingleInstance();
            // 关键词搜索
            builder.RegisterType<MoreKeyWordPresenter>().As<IMoreKeyWordPresenter>().SingleInstance();
            //订单设置
            builder.RegisterType<OrderListPresenter>().As<IOrderListPresenter>().SingleInstance();
        }

    }
}
