/*
 * Forwards the view-tool page's initialise and open steps to a presenter obtained from
 * ObjectGetter when the page object is created. The presenter sets cancelClose on close;
 * beforeAppExit and parms are ignored. Of the tool pages shown, only this one sets AllowSameCode.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 查看工具页（参数为工具编码，每个工具一页）：把初始化、打开和关闭转给查看工具的工具表示类
    /// </summary>
    class ToolView_ViewTool : ToolViewBase
    {
        private IToolPresenter_ViewTool _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_ViewTool>();

        public ToolView_ViewTool()
        {
            // Set in the constructor, so the flag is already on when the page is first used.
            AllowSameCode = true;
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            _toolPresenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            _toolPresenter.OnOpenTool(this);
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            _toolPresenter.OnCloseTool(out cancelClose);
        }
    }
}
