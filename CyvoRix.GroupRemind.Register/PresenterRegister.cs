using CyvoRix.GroupRemind.IPresenter;
using CyvoRix.GroupRemind.Presenter;
using Autofac;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<ToolPresenter>().As<IToolPresenter>().SingleInstance();
            builder.RegisterType<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>().SingleInstance();
            // Registers the three presenters as Autofac single instances. OrderListPresenter
            // therefore keeps its view and timer in its fields across resolves.
            builder.RegisterType<OrderListPresenter>().As<IOrderListPresenter>().SingleInstance();
        }
    }
}
