/*
 * A checkbox tree whose nodes can hide their checkbox: a RenrafenStateTreeNode with
 * CheckboxVisible false cannot be ticked, every BeforeCheck on it is cancelled. The image index
 * properties name the state pictures of the designer's image list.
 */
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 可隐藏节点复选框的树
    /// </summary>
    public class RenrafenStateTreeView : TreeView
    {
        public int CheckedImageIndex { get; set; }
        public int UncheckedImageIndex { get; set; }
        public int IndeterminateImageIndex { get; set; }
        public bool UseCustomImages { get; set; }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            RenrafenStateTreeNode node = e.Node as RenrafenStateTreeNode;
            if (node != null && !node.CheckboxVisible)
            {
                e.Cancel = true;
            }
            base.OnBeforeCheck(e);
        }
    }
}
