/*
 * A node of RenrafenStateTreeView. CheckboxVisible false keeps it from being ticked; CheckState
 * reads its Checked flag as a CheckState.
 */
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 可隐藏复选框的树节点
    /// </summary>
    public class RenrafenStateTreeNode : TreeNode
    {
        public bool IsContainer { get; set; }
        public bool CheckboxVisible { get; set; } = true;

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
        }
    }
}
