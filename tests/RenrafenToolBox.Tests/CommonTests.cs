using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Renrafen.ToolBox.Common;
using Xunit;

namespace RenrafenToolBox.Tests
{
    public interface ITestPresenter : IPresenterBase { }
    public interface IOtherTestPresenter : IPresenterBase { }

    public class TestPresenter : ITestPresenter
    {
        public static int Created;
        public TestPresenter() { Created++; }
    }

    // Found by ObjectGetter among the loaded assemblies, like a tool's PresenterRegister.
    public class TestPresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.RegisterType<TestPresenter>().As<ITestPresenter>().Named<object>("TestPresenter").SingleInstance();
        }
    }

    public class CommonTests
    {
        [Fact]
        public void ObjectGetterResolvesARegisteredPresenterByTypeAndByNameAsOneInstance()
        {
            ITestPresenter byType = ObjectGetter.GetPresenter<ITestPresenter>();

            Assert.Same(byType, ObjectGetter.GetPresenterByName<ITestPresenter>("TestPresenter"));
            Assert.Same(byType, ObjectGetter.GetPresenter<ITestPresenter>());
            Assert.Equal(1, TestPresenter.Created);
            Assert.Throws<System.Exception>(() => ObjectGetter.GetPresenterByName<IOtherTestPresenter>("TestPresenter"));
        }

        [Fact]
        public void ExcuteUseProgessBarRunsTheDelegateBehindItsFormAndReturnsItsResult()
        {
            bool formOpen = false;
            object result = ExcuteUseProgessBar.Excute("计算", parms =>
            {
                Thread.Sleep(500);
                formOpen = Application.OpenForms.OfType<ExcuteUseProgessBarForm>().Any();
                return (int)parms[0] + (int)parms[1];
            }, 2, 3);

            Assert.Equal(5, result);
            Assert.True(formOpen);
        }
    }
}
