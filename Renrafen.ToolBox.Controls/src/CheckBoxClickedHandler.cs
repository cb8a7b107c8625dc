/*
 * Declares a callback type that takes a single boolean state.
 */
namespace Renrafen.ToolBox.Controls
{
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public delegate void CheckBoxClickedHandler(bool state);
}
