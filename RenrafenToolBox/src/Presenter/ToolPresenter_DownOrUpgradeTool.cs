/*
 * Hosts the download/upgrade tool in a tool container. On open, it fetches the shared
 * IDownOrUpgradeToolPresenter from ObjectGetter and shows that presenter's view. On an ordinary
 * close it detaches every child control from the container and clears progress bars on any child
 * that is an IDownOrUpgradeToolView. Closing is never cancelled.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
	class ToolPresenter_DownOrUpgradeTool:IToolPresenter_DownOrUpgradeTool,IPresenterBase
	{
		#region (01) IToolPresenter_DownOrUpgradeTool 成员

		public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
		{
			// Null means this tool asks for no base data types to be refreshed before it starts.
			needUpdateBaseDataTypeList = null;
		}

		public void OnOpenTool(ToolViewBase toolView)
		{
			IDownOrUpgradeToolPresenter downOrUpgradeToolPresenter = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();

			toolView.DisplayView(downOrUpgradeToolPresenter.DownOrUpgradeToolView);
		}

		public void OnCloseTool(bool beforeAppExit,ToolViewBase toolView,out bool cancelClose)
		{
			cancelClose = false;

			//常规方式关闭工具，释放工具界面占用的内存
            if (toolView != null && !beforeAppExit)
            {
                // Children are first copied into a separate list, because removing them from
                // toolView.Controls while indexing that collection would shift the later items and
                // skip some of them.
                IList<System.Windows.Forms.Control> tempControls = new List<System.Windows.Forms.Control>();

                for (int i = 0; i < toolView.Controls.Count; i++)
                {
                    tempControls.Add(toolView.Controls[i]);
                }

                foreach (System.Windows.Forms.Control control in tempControls)
                {
                    toolView.Controls.Remove(control);
                    // Clearing Parent as well as removing the control leaves it with no link back
                    // to the container, so the shared view can later be hosted again.
                    control.Parent = null;

                    // Only the download/upgrade view keeps progress bars, so only a child
                    // implementing IDownOrUpgradeToolView gets RemoveAllProgressBar; other
                    // children are just detached.
                    if (control is IDownOrUpgradeToolView)
                    {
                        IDownOrUpgradeToolView tempToolView = control as IDownOrUpgradeToolView;

                        if (tempToolView != null)
                        {
                            tempToolView.RemoveAllProgressBar();
                        }
                    }
                }
            }
		}

		#endregion
	}
}
