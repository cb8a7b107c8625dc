/*
 * Tool lifecycle hooks: initialization prepares the database and reports which base data to
 * refresh, opening starts a presenter, and closing may veto the close.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDKeFuManagement.IPresenter
{
    public interface IToolPresenter : IPresenterBase
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);

        void OnOpenTool();
    }
}
