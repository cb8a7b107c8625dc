/*
 * Shows a modal dialog where the user ticks custom shop categories for a product in a two-level
 * tree, and returns the chosen ids. InitialAndShowViewUseDialog builds the tree, pre-checks the
 * default ids and then blocks in ShowDialog. The OK handler collects the checked leaves, applies
 * the "uncategorized" rule (id 0) and stores the result, which InitialAndShowViewUseDialog then
 * returns. Every routine that checks nodes in code shares the inOperate flag, so the AfterCheck
 * handler ignores those changes. Help and refresh clicks go to the presenter, which must be
 * assigned first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Controls;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 选择自定义分类
    /// </summary>
    internal partial class SelectShopSortsView : DevExpress.XtraEditors.XtraForm, ISelectShopSortsView, IViewBase
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public SelectShopSortsView()
        {
            InitializeComponent();
            // The as cast leaves the icon null, instead of throwing, when ToolBoxIcon is not an
            // Icon.
            this.Icon = ToolServer.ToolBoxIcon as System.Drawing.Icon;
        }

        #region 私有字段

        /// <summary>
        /// Backing field of Presenter. The help and refresh handlers dereference it, so it must be
        /// set before the user can click them.
        /// </summary>
        ISelectShopSortsPresenter _presenter;

        /// <summary>
        /// Result of the dialog, assigned only when OK is confirmed. An empty list stands for
        /// "uncategorized".
        /// </summary>
        IList<int> _selectedSortIdList = null;
        /// <summary>
        /// Category ids to pre-check. They are kept so DisplayRefreshedSort can apply them again
        /// after the tree is rebuilt.
        /// </summary>
        IList<int> _defaultShopIds = null;
        /// <summary>
        /// Passed back to the presenter when the category list is reloaded.
        /// </summary>
        int _shopId = 0;
        #endregion

        #region 私有方法
        //初始化自定义分类树
        private void InitializeTreeView(IList<ShopSortViewEntity> listShopSort)
        {
            // Raised before the nodes change, so the AfterCheck handler skips any checks made
            // while building.
            inOperate = true;
            #region
            this.tvShopSorts.Nodes.Clear();

            if (listShopSort == null || listShopSort.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < listShopSort.Count; i++)
            {
                AddNode(listShopSort[i]);
            }
            // Expanding everything keeps every selectable child visible, since parent nodes cannot
            // be ticked.
            this.tvShopSorts.ExpandAll();
            inOperate = false;
            #endregion
        }

        //添加树节点
        private void AddNode(ShopSortViewEntity curShopSort)
        {
            // Entries without a ShopSort are skipped silently.
            if (curShopSort == null || curShopSort.ShopSort == null)
            {
                return;
            }

            RenrafenStateTreeNode node = new RenrafenStateTreeNode();
            node.Text = curShopSort.ShopSort.Sortname;
            // The Tag holds the category id. Every later lookup reads it back with
            // DataConvert.ToInt and treats 0 as "uncategorized".
            node.Tag = curShopSort.ShopSort.Id;
            node.IsContainer = false;
            node.Checked = false;
            //判断是否有子级分类，如果没有则把当前分类作为一节点加入树中
            if (curShopSort.ChildCount > 0)
            {
                // A parent with children shows no checkbox, so only its children can be chosen,
                // and GetSelectedShopSortsInfo likewise collects only childless nodes. Only one
                // level of children is added.
                node.CheckboxVisible = false;
                for (int i = 0; i < curShopSort.ChildShopSorts.Count; i++)
                {
                    RenrafenStateTreeNode childNode = new RenrafenStateTreeNode();
                    childNode.Text = curShopSort.ChildShopSorts[i].Sortname;
                    childNode.Tag = curShopSort.ChildShopSorts[i].Id;
                    childNode.IsContainer = false;
                    childNode.CheckboxVisible = true;
                    childNode.Checked = false;
                    node.Nodes.Add(childNode);
                }
            }
            else
            {
                node.CheckboxVisible = true;
            }
            this.tvShopSorts.Nodes.Add(node);
        }

        //选中"未分类"时取消其他分类的选中状态
        private void ExitCheck(TreeNode node)
        {

            // For a parent, only its direct children are unchecked; for a leaf, the node itself
            // is. The caller holds inOperate, so these changes do not re-enter the AfterCheck
            // rules.
            if (node.Nodes.Count > 0)
            {
                TreeNodeCollection childTreeNode = null;

                childTreeNode = node.Nodes;
                foreach (RenrafenStateTreeNode child in childTreeNode)
                {
                    if (child.Checked)
                    {
                        child.Checked = false;
                    }
                }
            }
            else
            {
                if (((RenrafenStateTreeNode)node).Checked)
                {
                    node.Checked = false;
                }
            }
        }

        //根据店铺属性Id选中树中相同节点
        private void SelectSort(IList<int> shopSortIdList)
        {
            if (shopSortIdList == null || shopSortIdList.Count <= 0)
            {
                return;
            }

            // The loop mirrors the tree shape built by AddNode. A visible checkbox marks a
            // top-level leaf; otherwise the node's children are walked.
            RenrafenStateTreeNode notSortNode = null;
            int nodeId = 0;
            foreach (TreeNode node in this.tvShopSorts.Nodes)
            {
                RenrafenStateTreeNode stateNode = node as RenrafenStateTreeNode;
                if (stateNode.CheckboxVisible)
                {
                    nodeId = DataConvert.ToInt(stateNode.Tag);
                    if (nodeId == 0)
                    {
                        notSortNode = stateNode;
                    }

                    if (stateNode.Tag != null)
                    {
                        // Example: with ids [7, 12], a top-level leaf tagged 7 and a child tagged
                        // 12 are checked. Every other node keeps its current state, so both
                        // callers rebuild the tree first to start from unchecked nodes.
                        if (shopSortIdList.Contains(nodeId))
                        {
                            stateNode.Checked = true;
                        }
                    }
                }
                else
                {
                    foreach (TreeNode child in stateNode.Nodes)
                    {
                        RenrafenStateTreeNode stateNodeChild = child as RenrafenStateTreeNode;
                        if (stateNodeChild.CheckboxVisible)
                        {
                            nodeId = DataConvert.ToInt(stateNodeChild.Tag);
                            if (nodeId == 0)
                            {
                                notSortNode = stateNodeChild;
                            }
                            if (stateNodeChild.Tag != null)
                            {
                                if (shopSortIdList.Contains(nodeId))
                                {
                                    stateNodeChild.Checked = true;
                                }
                            }
                        }
                    }
                }
            }

            // This runs after the scan, so the node recorded for id 0 ends unchecked even when 0
            // is in the list.
            if (notSortNode != null)
            {
                notSortNode.Checked = false;
            }
        }
        /// <summary>
        /// 获取"未分类"树节点对象
        /// </summary>
        /// <returns></returns>
        private TreeNode GetNotSortNode()
        {
            // Returns the first checkable node, in tree order, whose Tag converts to 0. Top-level
            // leaves are tested directly and parents through their children. Returns null if there
            // is none.
            foreach (TreeNode node in this.tvShopSorts.Nodes)
            {
                RenrafenStateTreeNode stateNode = node as RenrafenStateTreeNode;
                if (stateNode.CheckboxVisible)
                {
                    if (stateNode.Tag != null)
                    {
                        if (DataConvert.ToInt(stateNode.Tag) == 0)
                        {
                            return stateNode;
                        }
                    }
                }
                else
                {
                    foreach (TreeNode child in node.Nodes)
                    {
                        RenrafenStateTreeNode stateNodeChild = child as RenrafenStateTreeNode;
                        if (stateNodeChild.CheckboxVisible)
                        {

                            if (stateNodeChild.Tag != null)
                            {
                                if (DataConvert.ToInt(stateNodeChild.Tag) == 0)
                                {
                                    return stateNodeChild;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 选中“未分类”树节点
        /// </summary>
        /// <returns></returns>
        private void SelectNotSort()
        {
            // Checks every checkable node tagged 0 and unchecks all other checkable nodes,
            // including those with a null Tag.
            foreach (TreeNode node in this.tvShopSorts.Nodes)
            {
                RenrafenStateTreeNode stateNode = node as RenrafenStateTreeNode;
                if (stateNode.CheckboxVisible)
                {
                    if (stateNode.Tag != null)
                    {
                        if (DataConvert.ToInt(stateNode.Tag) == 0)
                        {
                            stateNode.Checked = true;
                        }
                        else
                        {
                            stateNode.Checked = false;
                        }
                    }
                    else
                    {
                        stateNode.Checked = false;
                    }
                }
                else
                {
                    foreach (TreeNode child in node.Nodes)
                    {
                        RenrafenStateTreeNode stateNodeChild = child as RenrafenStateTreeNode;
                        if (stateNodeChild.CheckboxVisible)
                        {
                            if (stateNodeChild.Tag != null)
                            {
                                if (DataConvert.ToInt(stateNodeChild.Tag) == 0)
                                {
                                    stateNodeChild.Checked = true;
                                }
                                else
                                {
                                    stateNodeChild.Checked = false;
                                }
                            }
                            else
                            {
                                stateNodeChild.Checked = false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 展现当前商品下的所有分类
        /// </summary>
        /// <param name="shopSortIds">分类Id集合</param>
        private void SelectTreeNodeByShopSortIds(IList<int> shopSortIds)
        {
            // The flag keeps the programmatic checks below from running the AfterCheck rules. A
            // null or empty id list means the product is uncategorized.
            inOperate = true;
            if (shopSortIds == null || shopSortIds.Count <= 0)
            {
                SelectNotSort();
            }
            else
            {
                SelectSort(shopSortIds);
            }
            inOperate = false;
        }
        #endregion

        #region 事件
        //跳转到网页
        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The presenter decides what opens; this view only forwards the click.
            this.Presenter.OnOpenCannotFindSort();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IList<int> shopSortIdList = new List<int>();
            // Passing null makes the walk begin at the root nodes.
            this.GetSelectedShopSortsInfo(null, ref shopSortIdList);
            if (!(shopSortIdList.Count > 0))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请勾选一个或多个自定义分类", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Example: checked ids [8, 0] become [8], so real categories win over "uncategorized"
            // without a prompt.
            if (shopSortIdList.Contains(0) && shopSortIdList.Count > 1)
            {
                shopSortIdList.Remove(0);
            }
            // Only a lone 0 reaches here. On confirmation it is replaced by an empty list, which
            // callers read as uncategorized; on cancel the dialog stays open.
            if (shopSortIdList.Contains(0))
            {
                var result = DevExpress.XtraEditors.XtraMessageBox.Show("选择“未分类”后，商品将不再进行分类。您确定不再分类吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                shopSortIdList = new List<int>();
            }
            _selectedSortIdList = shopSortIdList;
            // Setting DialogResult closes the modal form and lets ShowDialog return.
            this.DialogResult = DialogResult.OK;
        }

        #region 方法内添加
        /// <summary>
        /// 获取选中的自定义分类树节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="listShopSort"></param>
        public void GetSelectedShopSortsInfo(RenrafenStateTreeNode node, ref IList<int> listShopSort)
        {
            TreeNodeCollection childTreeNode = null;
            // Called with null for the whole tree, then recursively for each node.
            if (node == null)
            {
                childTreeNode = this.tvShopSorts.Nodes;
            }
            else
            {
                childTreeNode = node.Nodes;
                // Only childless checked nodes are added, so a parent's own state never counts.
                // Example: parent 5 with children 7 (checked) and 8 yields [7].
                if (childTreeNode.Count == 0 && node.CheckState == CheckState.Checked)
                {
                    listShopSort.Add(DataConvert.ToInt(node.Tag));
                    return;
                }
            }

            foreach (RenrafenStateTreeNode child in childTreeNode)
            {
                GetSelectedShopSortsInfo(child, ref listShopSort);
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without DialogResult OK makes InitialAndShowViewUseDialog return null.
            this.Close();
        }

        bool inOperate = false;//树节点勾选事件内部进行Check操作时,防止循环勾选事件
        private void tvShopSorts_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (inOperate)
            {
                return;
            }
            // Held during the handler because the unchecks below raise AfterCheck again.
            inOperate = true;
            // Only a box being ticked triggers the rules; unticking a box changes nothing else.
            if (e.Node.Checked)
            {
                int nodeId = DataConvert.ToInt(e.Node.Tag);
                if (nodeId == 0)//当前选中的节点是“未分类”
                {

                    TreeNode childChildNode = null;
                    int  treeCount = this.tvShopSorts.Nodes.Count;
                    // Runs ExitCheck on the top-level nodes before the last one, clearing their
                    // checked leaves.
                    for (int i = 0; i < treeCount - 1; i++)
                    {
                        childChildNode = ( this.tvShopSorts.Nodes[i]);
                        ExitCheck(childChildNode);
                    }
                }
                else
                {
                    // Ticking any real category unticks "uncategorized", keeping the two mutually
                    // exclusive.
                    RenrafenStateTreeNode curNode = GetNotSortNode() as RenrafenStateTreeNode;
                    if (curNode != null && curNode.Checked)
                    {
                        curNode.Checked = false;
                    }
                }
            }
            inOperate = false;
        }
        #endregion

        #region ISelectShopSortsView 成员
        /// <summary>
        /// 初始化并显示对话框
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="listShopSort"></param>
        /// <param name="defaultShopIds"></param>
        public IList<int> InitialAndShowViewUseDialog(int shopId, IList<ShopSortViewEntity> listShopSort, IList<int> defaultShopIds)
        {
            // Both values are kept for a later refresh, which rebuilds the tree from a new list.
            _defaultShopIds = defaultShopIds;
            _shopId = shopId;
            InitializeTreeView(listShopSort);

            SelectTreeNodeByShopSortIds(defaultShopIds);

            // Blocks until OK sets DialogResult or the form closes.
            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
            {
                // An empty list means "uncategorized" was confirmed. A null return means the user
                // cancelled or closed the form.
                return _selectedSortIdList;
            }
            return null;
        }

        public Renrafen.ToolBox.IPresenter.ISelectShopSortsPresenter Presenter
        {
            get
            {
                return _presenter;
            }
            set
            {
                _presenter = value;
            }
        }
        /// <summary>
        /// 重新初始化自定义分类树
        /// </summary>
        /// <param name="listShopSort"></param>
        public void DisplayRefreshedSort(IList<ShopSortViewEntity> listShopSort)
        {
            // Rebuilding drops the user's current ticks. The defaults passed in at open are
            // applied again, not what was checked before the refresh.
            this.InitializeTreeView(listShopSort);

            SelectTreeNodeByShopSortIds(_defaultShopIds);
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Asks the presenter to reload the categories for the shop given at open.
            this.Presenter.OnRefreshSort(_shopId);
        }
        #endregion
    }
}
