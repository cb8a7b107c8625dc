using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IPresenter
{
    interface IToolPresenter_StartPage : IPresenterBase
    {
        /// <summary>
        /// 初始化时，可以通知基础数据下载的配置
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList"></param>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        /// <summary>
        /// 工具被打开
        /// </summary>
        /// <param name="toolView"></param>
        void OnOpenTool(ToolViewBase toolView);

        /// <summary>
        /// 工具被关闭
        /// </summary>
        /// <param name="cancelClose"></param>
        void OnCloseTool(out bool cancelClose);
    }
}
