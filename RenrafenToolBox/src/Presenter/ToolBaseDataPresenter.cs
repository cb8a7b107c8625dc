/*
 * Runs a tool's base-data update. The constructor links the view and subscribes to the service's
 * progress and finish events. Start passes the requested data types to the service, and each
 * progress event goes to the view with a fixed waiting message. On finish, a failure shows a
 * message box with the error and a success stops the service if it is still executing.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Presenter
{
    internal class ToolBaseDataPresenter : IPresenter.IToolBaseDataPresenter
    {
        private IToolBaseDataView _toolBaseDataView;
        private IToolBaseDataService _service;

        string _taskInfo;

        public ToolBaseDataPresenter(IToolBaseDataService service, IToolBaseDataView toolBaseDataView)
        {
            _toolBaseDataView = null;
            _service = null;
            _taskInfo = "使用工具前，需要更新该工具所需基础数据，请稍候";

            _toolBaseDataView = toolBaseDataView;
            _toolBaseDataView.Presenter = this;

            _service = service;
            _service.ToolBaseDataProgressChanged += new ToolBaseDataProgressChangedEventHanlder(_service_ToolBaseDataProgressChanged);
            _service.ToolBaseDataProgressFinish += new ToolBaseDataProgressFinishEventHanlder(OnFinish);
        }

        private void _service_ToolBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            // The arguments are reordered for the view, which takes the info text first and the
            // fixed message last.
            _toolBaseDataView.SetCurProgressInfo(curProgressInfo, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, _taskInfo);
        }

        /// <summary>
        /// 工具基础数据更新开始
        /// </summary>
        public void Start(IList<ToolBaseDataTypeEnum> listBaseDataType)
        {
            // Start only begins the update; it does not open or show the view.
            _service.StartUpdate(listBaseDataType);
        }

        public void OnFinish(bool suc, string errMsg)
        {
            if (!suc)
            {
                XtraMessageBox.Show("基础数据更新失败，" + errMsg);
            }
            else
            {
                // A success stops the service only while it reports that it is still executing.
                if (_service.InExc)
                {
                    _service.Stop();
                }
            }
        }
    }
}
