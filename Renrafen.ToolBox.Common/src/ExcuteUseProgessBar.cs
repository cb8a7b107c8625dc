/*
 * Static entry points that create a new progress dialog for each call, block until the worker
 * thread finishes, and return the delegate's result; the second overload also sets the timer
 * interval in milliseconds.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 执行方法，同时使用进度条显示
    /// </summary>
    public class ExcuteUseProgessBar
    {
        public static object Excute(string taskName, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            using (ExcuteUseProgessBarForm excuteForm = new ExcuteUseProgessBarForm())
            {
                return excuteForm.Start(taskName, excuteDelegate, parms);
            }
        }

        public static object Excute(string taskName, int interval, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            using (ExcuteUseProgessBarForm excuteForm = new ExcuteUseProgessBarForm())
            {
                return excuteForm.Start(taskName, interval, excuteDelegate, parms);
            }
        }
    }

}
