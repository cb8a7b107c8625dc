/*
 * Declares the tool-search presenter: it exposes a UserControl view, is started by Start, and
 * receives condition changes, page changes, and requests to open or view a tool.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 查找工具表示层接口
    /// </summary>
    interface IFindToolPresenter : IPresenterBase
    {
        System.Windows.Forms.UserControl View { get; }

        void Start();

        void OnConditionChanged(IList<ConditionViewEntity> listCondition);

        void OnPageChanged(int page);

        void OnOpenTool(string toolCode, string toolName);

        void OnViewTool(string toolCode);
    }
}
