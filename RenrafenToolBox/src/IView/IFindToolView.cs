/*
 * Declares the tool-search view. It holds an IFindToolPresenter reference, shows the sort and
 * system conditions as Bean lists with a default selection for each, and shows one page of
 * ToolViewEntity items with the page number and page total.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 查找工具视图接口
    /// </summary>
    internal interface IFindToolView : IViewBase
    {
        IFindToolPresenter Presenter { get; set; }

        /// <summary>
        /// 显示工具分组和适用平台条件（选中默认项）
        /// </summary>
        void DisplayConditions(IList<Bean> toolSortList, Bean defaultToolSort, IList<Bean> toolSysList, Bean defaultToolSys);

        /// <summary>
        /// 显示一页工具
        /// </summary>
        void DisplayTools(IList<ToolViewEntity> toolList, int page, int totalPage);
    }
}
