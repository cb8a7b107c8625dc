/*
 * Lists tools page by page under the current filter conditions and reacts to the view's callbacks.
 * Start fills the filter lists with their defaults and shows page 1. A condition change stores the
 * new conditions and goes back to page 1, and a page change stores the page and queries the
 * service again. Every refresh reads _page and _listCondition, so opening a tool or finishing a
 * download or upgrade queries the same page again with the same conditions.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 查找工具：按关键字、工具分组和适用平台列出工具，分页；打开（未安装时安装）或查看工具
    /// </summary>
    class FindToolPresenter : IFindToolPresenter
    {
        private IFindToolView _findToolView = null;
        private IFindToolService _findToolService = null;
        /// <summary>
        /// Starts empty, so queries before the first OnConditionChanged run with no conditions.
        /// </summary>
        private IList<ConditionViewEntity> _listCondition = new List<ConditionViewEntity>();
        private int _page = 1;

        public FindToolPresenter(IFindToolView findToolView, IFindToolService findToolService)
        {
            _findToolView = findToolView;
            _findToolView.Presenter = this;
            _findToolService = findToolService;
            //工具安装完成后刷新列表（安装使用→使用）
            ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>().DownloadOrUpgradeFinish += delegate { OnPageChanged(_page); };
        }

        public System.Windows.Forms.UserControl View
        {
            get { return _findToolView as System.Windows.Forms.UserControl; }
        }

        public void Start()
        {
            Bean defaultToolSort, defaultToolSys;
            IList<Bean> toolSortList = _findToolService.GetToolSortList(out defaultToolSort);
            IList<Bean> toolSysList = _findToolService.GetToolSysList(out defaultToolSys);
            _findToolView.DisplayConditions(toolSortList, defaultToolSort, toolSysList, defaultToolSys);
            OnPageChanged(1);
        }

        /// <summary>
        /// Goes back to page 1 because the old page number may lie beyond the total for the new
        /// conditions.
        /// </summary>
        public void OnConditionChanged(IList<ConditionViewEntity> listCondition)
        {
            _listCondition = listCondition;
            OnPageChanged(1);
        }

        public void OnPageChanged(int page)
        {
            int totalPage = 0;
            _page = page;
            // Sorting is always ByDefault; totalPage comes back from the service and goes to the
            // view with the page.
            IList<ToolViewEntity> toolList = _findToolService.FindTool(_listCondition, ToolSortTypeEnum.ByDefault, page, out totalPage);
            _findToolView.DisplayTools(toolList, page, totalPage);
        }

        public void OnOpenTool(string toolCode, string toolName)
        {
            ObjectGetter.GetPresenter<IMainPresenter>().OpenTool(toolCode, toolName, null);
            OnPageChanged(_page);
        }

        public void OnViewTool(string toolCode)
        {
            ObjectGetter.GetPresenter<IMainPresenter>().OpenTool(SysToolEnum.Tool_ViewTool.ToString(), "查看工具", new string[] { toolCode });
        }
    }
}
