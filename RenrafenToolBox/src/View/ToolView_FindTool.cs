using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 查找工具页：打开时列出工具
    /// </summary>
    class ToolView_FindTool : ToolViewBase
    {
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // Null tells the caller that this page asks for no base-data update.
            needUpdateBaseDataTypeList = null;
        }

        public override void OpenTool()
        {
            // Each open starts the presenter and then shows its View inside this page, so the view
            // is ready before it is displayed.
            IFindToolPresenter findToolPresenter = ObjectGetter.GetPresenter<IFindToolPresenter>();
            findToolPresenter.Start();
            DisplayView(findToolPresenter.View);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // Closing this page is never refused.
            cancelClose = false;
            //查找工具界面是单例，关闭工具页时移出，不随工具页释放
            this.Controls.Clear();
        }
    }
}
