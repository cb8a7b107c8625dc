/*
 * Runs the system base-data update with a progress dialog. The constructor links the view and
 * subscribes to the service's progress and finish events. Start begins the update and then shows
 * the dialog, and each progress event is forwarded to the view with a fixed waiting message. On
 * finish, a failure shows a message box with the error and a success stops the service if it is
 * still executing; in both cases the view is then closed.
 */
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Presenter
{
    internal class SysBaseDataPresenter : IPresenter.ISysBaseDataPresenter
    {
        private ISysBaseDataView _sysBaseDataView;
        private ISysBaseDataService _service;

        string _taskInfo;

        public SysBaseDataPresenter(ISysBaseDataService service, ISysBaseDataView sysBaseDataView)
        {
            _sysBaseDataView = null;
            _service = null;
            _taskInfo = "使用多多管家前，需要更新系统基础数据，请稍候";

            _sysBaseDataView = sysBaseDataView;
            _sysBaseDataView.Presenter = this;

            _service = service;
            _service.SysBaseDataProgressChanged += new SysBaseDataProgressChangedEventHanlder(service_SysBaseDataProgressChanged);
            _service.SysBaseDataProgressFinish += new SysBaseDataProgressFinishEventHanlder(OnFinish);
        }

        private void service_SysBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            // The view takes the info text first, then the main and current task values, and
            // finally the fixed message.
            _sysBaseDataView.SetCurProgressInfo(curProgressInfo, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, _taskInfo);
        }

        /// <summary>
        /// 系统基础数据更新开始
        /// </summary>
        public void Start()
        {
            _service.StartUpdate();
            _sysBaseDataView.InitialAndShowUseDialog(_taskInfo);
        }

        public void OnFinish(bool suc, string errMsg)
        {
            if (!suc)
            {
                XtraMessageBox.Show("系统基础数据更新失败，" + errMsg);
            }
            else
            {
                if (_service.InExc)
                {
                    _service.Stop();
                }
            }

            _sysBaseDataView.CloseView();
        }

        public void OnUpdateBackground()
        {
            // Closes the view without stopping the service, so the update keeps running in the
            // background.
            _sysBaseDataView.CloseView();
        }
    }
}
