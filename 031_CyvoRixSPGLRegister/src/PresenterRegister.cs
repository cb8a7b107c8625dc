using CyvoRix.SPGL.IPresenter;
using CyvoRix.SPGL.Presenter;
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
        }
    }
}
