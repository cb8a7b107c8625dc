/*
 * Declares callback types for tool entries: adding takes only a position index, clicking passes
 * code and name, and delete, edit and both moves pass code plus index.
 */
namespace Renrafen.ToolBox.Controls
{
    using System.Windows.Forms;

    public delegate void ToolsAddHandler(int indexNum);
    public delegate void ToolsClickedHandler(string toolCode, string toolName);
    public delegate void ToolsDelHandler(string toolCode, int indexNum);
    public delegate void ToolsEditHandler(string toolCode, int indexNum);
    public delegate void ToolsMoveLeftHandler(string toolCode, int indexNum);
    public delegate void ToolsMoveRightHandler(string toolCode, int indexNum);
}
