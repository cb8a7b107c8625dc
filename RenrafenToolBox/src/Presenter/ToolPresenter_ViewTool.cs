/*
 * Hosts the tool-detail viewer in a tool container. Opening it passes the first container
 * argument, if any, to the shared IViewToolPresenter as the tool code to show, then displays that
 * presenter's View. No base-data refresh is requested and closing is never cancelled.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_ViewTool : IToolPresenter_ViewTool, IPresenterBase
    {
        #region (01) IToolPresenter_ViewTool 成员

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IViewToolPresenter viewToolPresenter = ObjectGetter.GetPresenter<IViewToolPresenter>();
            // Only Args[0] is used. With null or empty Args, Start is skipped and the view is
            // displayed without being given a tool code.
            if (toolView.Args != null && toolView.Args.Length > 0)
            {
                viewToolPresenter.Start(toolView.Args[0]);
            }
            toolView.DisplayView(viewToolPresenter.View);
        }

        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }

        #endregion
    }
}
