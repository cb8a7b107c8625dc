/*
 * Maps the three presenters to their interfaces as Autofac single instances, so every resolve from
 * one container returns the same presenter along with any state it holds.
 */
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
            builder.RegisterType<ToolPresenter>().As<IToolPresenter>().SingleInstance();
            builder.RegisterType<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>().SingleInstance();
            builder.RegisterType<OrderListPresenter>().As<IOrderListPresenter>().SingleInstance();
        }
    }
}
