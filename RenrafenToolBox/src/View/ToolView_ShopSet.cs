/*
 * Forwards the shop-setting page's initialise and open steps to a presenter obtained from
 * ObjectGetter when the page object is created. The presenter alone decides cancelClose on close;
 * beforeAppExit and parms are not passed on.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 店铺配置工具页：把初始化、打开和关闭转给店铺配置的工具表示类
    /// </summary>
    class ToolView_ShopSet : ToolViewBase
    {
        private IToolPresenter_ShopSet _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter_ShopSet>();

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
