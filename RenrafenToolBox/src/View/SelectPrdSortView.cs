/*
 * Lets the user pick a product category from a tree that loads one level at a time through the
 * presenter. ShowUseDialogNew returns the chosen category's id, or 0 on cancel. Each loaded node
 * gets an empty child as a placeholder so that it shows an expand mark, and expanding the node
 * swaps the placeholder for its real children. A positive shop id makes the list come from
 * GetSortListNew; otherwise it comes from GetSortList.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 选择商品类目：类目树逐级展开，确定时返回选中类目的 id（取消为 0）
    /// </summary>
    class SelectPrdSortView : XtraForm, Renrafen.ToolBox.IView.ISelectPrdSortView
    {
        private TreeView _tree = new TreeView();
        private int _sysId = 0;
        private int _shopId = 0;
        private int _selectedId = 0;

        public SelectPrdSortView()
        {
            this.Text = "选择类目";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 400);
            _tree.SetBounds(5, 5, 310, 355);
            _tree.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e)
            {
                // A placeholder is a single child with a null Tag, while real children carry their
                // id in Tag. Once a node is loaded this test fails, so expanding it again does not
                // reload it. A category with no children loses its expand mark after its first
                // expansion.
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                {
                    e.Node.Nodes.Clear();
                    // The expanded node's Tag holds its category id, which becomes the parent id
                    // for the next level.
                    AddSorts(e.Node.Nodes, (int)e.Node.Tag);
                }
            };
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "确定";
            btnOk.SetBounds(155, 368, 75, 25);
            btnOk.Click += delegate
            {
                // 关闭后树不再保留选中的节点：先记下类目 id
                if (_tree.SelectedNode != null)
                {
                    // If no node is selected, OK does nothing and the dialog stays open.
                    _selectedId = (int)_tree.SelectedNode.Tag;
                    this.DialogResult = DialogResult.OK;
                }
            };
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(240, 368, 75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { _tree, btnOk, btnCancel });
        }

        public ISelectPrdSortPresenter Presenter { get; set; }

        private void AddSorts(TreeNodeCollection nodes, int parentId)
        {
            // _sysId and _shopId are set by ShowUseDialogNew before any node is loaded, and
            // expansions reuse them.
            IList<Sys_sysSort> sorts = _shopId > 0 ? Presenter.GetSortListNew(_sysId, parentId, _shopId) : Presenter.GetSortList(_sysId, parentId);
            foreach (Sys_sysSort sort in sorts)
            {
                TreeNode node = nodes.Add(sort.Name);
                node.Tag = sort.Id;
                // This empty child is the placeholder that BeforeExpand looks for.
                node.Nodes.Add("");
            }
        }

        public int ShowUseDialog(int sysId)
        {
            return ShowUseDialogNew(sysId, 0);
        }

        public int ShowUseDialogNew(int sysId, int shopId)
        {
            _sysId = sysId;
            _shopId = shopId;
            _tree.Nodes.Clear();
            // Parent id 0 loads the top level.
            AddSorts(_tree.Nodes, 0);
            if (this.ShowDialog() != DialogResult.OK)
                return 0;
            return _selectedId;
        }
    }
}
