/*
 * Checks that ExcuteUseProgessBar.Excute passes its extra arguments to the delegate and returns
 * the delegate's result (2 + 3 gives 5), and that its progress form is open while the delegate is
 * still running.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Xunit;

namespace RenrafenToolBox.Tests
{
    public class CommonTests
    {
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
