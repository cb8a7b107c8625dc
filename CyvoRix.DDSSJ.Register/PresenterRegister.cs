/*
 * Registers the three presenters with Autofac as singletons; the container supplies the
 * IToolService that ToolPresenter's constructor requires.
 */
using Autofac;
using CyvoRix.DDSSJ.IPresenter;
using CyvoRix.DDSSJ.Presenter;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<ToolPresenter>().As<IToolPresenter>().SingleInstance();
            builder.RegisterType<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>().SingleInstance();
            builder.RegisterType<OrderListPresenter>().As<IOrderListPresenter>().SingleInstance();
        }
    }
}
