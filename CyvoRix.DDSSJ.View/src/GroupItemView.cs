/*
 * Shows one product's group-buy status as a header row (image, name link, id, sales, group count,
 * stop-tracking link) above a flow panel of GroupPersonView entries. initView fetches the product
 * and its group list for an item id, fills the header, stores the id in Tag, and builds one
 * GroupPersonView per group while recording their order ids. reflushView later reads the id back
 * from Tag, re-fetches both, updates the sales and group-count labels and refreshes the entries,
 * so it depends on an earlier initView that found the product. Clicking the name opens the product
 * page in the default browser, and the stop-tracking link raises linkDelClicked for the owner to
 * handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using TELBEVEL;

namespace CyvoRix.DDSSJ.View
{
    /// <summary>
    /// 团购信息显示
    /// </summary>
    public class GroupItemView : UserControl
    {
        #region 局部字段
        /// <summary>
        /// Signature of linkDelClicked; the sender passed on is the stop-tracking link label, not
        /// this control.
        /// </summary>
        public delegate void linkDelClickHandle(object sender, EventArgs e);
        public event linkDelClickHandle linkDelClicked;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flpGroupInfo;
        private System.Windows.Forms.Panel panelName;
        private System.Windows.Forms.Label lblSellNem;
        private System.Windows.Forms.Label lblItemId;
        private System.Windows.Forms.LinkLabel linkName;
        private System.Windows.Forms.PictureBox picItem;
        private System.Windows.Forms.LinkLabel linkDel;
        private System.Windows.Forms.Label lblGroupNum;
        #endregion
        #region 外部字段
       
        /// <summary>
        /// 开团订单集合
        /// </summary>
        public IList<string> GroupOrderIdList = new List<string>();
        public OrderListView _orderListView { get; set; }
        /// <summary>
        /// Entries in the order of the last group list, so reflushView can match them to groups by
        /// index; initView clears and refills it.
        /// </summary>
        public IList<GroupPersonView> GroupPersonViewList = new List<GroupPersonView>();
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the control, the header panel and the entry panel the same width when the owner
        /// resizes it.
        /// </summary>
        public void SetWidth(int Width)
        {
            this.Width = Width;
            panelName.Width = Width;
            flpGroupInfo.Width = Width;
        }

        public void initView(string itemid)
        {
            // Both lists are cleared first, so calling initView again for another item starts
            // fresh instead of mixing in earlier order ids.
            GroupOrderIdList.Clear();
            GroupPersonViewList.Clear();
            ItemGetRequest goodRequest = new ItemGetRequest();
            goodRequest.goodsId = itemid;
            // Both requests are sent before any control is touched; either response may be null,
            // and each is checked on its own below.
            ItemGetResponse response = goodRequest.GetGood();

            GetGroupListRequest groupListReq = new GetGroupListRequest();
            groupListReq.GoodsId = itemid;
            GetGroupListResponse groupListRes = groupListReq.GetGroupList();


            // The header is filled only when the product lookup succeeded, so when it fails Tag
            // stays unset and reflushView later fetches nothing.
            if (response != null && response.goodInfo != null)
            {
                picItem.ImageLocation = response.goodInfo.image_url;
                string itemName = response.goodInfo.goods_name;
                // Names over 20 characters are cut to their first 15 plus an ellipsis, so a
                // 25-character name shows as 18 characters, while names of 16 to 20 characters
                // keep their full text.
                if (itemName.Length > 20)
                {
                    itemName = itemName.Substring(0, 15) + "...";
                }
                linkName.Text = itemName;
                linkName.Tag = itemid;
                this.Tag = itemid;
                lblItemId.Text = "商品ID：" + itemid;
                // Header labels are placed left to right from the position and width of the label
                // before, 30 pixels apart; with linkName at x 47 and 65 wide, the id label goes to
                // x 142.
                lblItemId.Location = new Point(linkName.Location.X + linkName.Size.Width + 30, linkName.Location.Y);
                lblSellNem.Text = "销量：" + response.goodInfo.sales;
                lblSellNem.Location = new Point(lblItemId.Location.X + lblItemId.Size.Width + 30, lblItemId.Location.Y);

                if (groupListRes != null)
                {
                    lblGroupNum.Text = "开团人数：" + groupListRes.total;
                }
                else
                {
                    lblGroupNum.Text = "开团人数获取失败";
                }

                lblGroupNum.Location = new Point(lblSellNem.Location.X + lblSellNem.Size.Width + 30, lblItemId.Location.Y);
                // The stop-tracking link is set 80 pixels past the group count, a wider gap than
                // the 30 pixels between the other labels.
                linkDel.Location = new Point(lblGroupNum.Location.X + lblGroupNum.Size.Width + 80, lblItemId.Location.Y);
            }
            // Old entries are removed before new ones are added, whether or not the header was
            // updated.
            ClearGroupInfo();


            if (groupListRes != null && groupListRes.local_groupList != null && groupListRes.local_groupList.Count > 0)
            {
                foreach (localGroup localGroup in groupListRes.local_groupList)
                {
                    GroupPersonView person = new GroupPersonView();
                    // Each order id is added only once, so a repeated id in the response leaves
                    // one copy in GroupOrderIdList, though each group still gets its own entry.
                    if (!this.GroupOrderIdList.Contains(localGroup.group_order_id))
                    {
                        GroupOrderIdList.Add(localGroup.group_order_id);
                    }
                    // Each entry receives its group together with the response's server_time.
                    person.InitBuyerInfo(localGroup, groupListRes.server_time);
                    flpGroupInfo.Controls.Add(person);
                    this.GroupPersonViewList.Add(person);
                }
            }
            else
            {
                Label lb = new Label();
                lb.Text = "该商品暂无团购信息。";
                // The group count is set here as well because the header branch above is skipped
                // when the product lookup failed.
                if (groupListRes != null)
                {
                    lblGroupNum.Text = "开团人数：" + groupListRes.total;
                }
                else
                {
                    lblGroupNum.Text = "开团人数获取失败";
                }

                flpGroupInfo.Controls.Add(lb);
            }
        }

        public bool reflushView()
        {
            // The item id comes from Tag, which initView sets only after a successful product
            // lookup; without it nothing is fetched and false is returned.
            string itemid = DataConvert.ToString(this.Tag);
            if (!string.IsNullOrEmpty(itemid))
            {
                ItemGetRequest goodRequest = new ItemGetRequest();
                goodRequest.goodsId = itemid;
                ItemGetResponse response = goodRequest.GetGood();

                // A failed product lookup keeps the previous sales text, while the group count
                // below still changes.
                if (response != null && response.goodInfo != null)
                {
                    lblSellNem.Text = "销量：" + response.goodInfo.sales;
                }

                GetGroupListRequest groupListReq = new GetGroupListRequest();
                groupListReq.GoodsId = itemid;
                GetGroupListResponse groupListRes = groupListReq.GetGroupList();

                if (groupListRes != null)
                {
                    lblGroupNum.Text = "开团人数：" + groupListRes.total;
                }
                else
                {
                    lblGroupNum.Text = "开团人数获取失败";
                }

                if (groupListRes != null && groupListRes.local_groupList != null && groupListRes.local_groupList.Count > 0)
                {
                    for (int i = 0; i < groupListRes.local_groupList.Count; i++)
                    {
                        // Existing entries are reused by index; with 3 stored entries and 4 groups,
                        // entries 0 to 2 are refreshed and group 3 takes the other branch, and
                        // stored entries beyond the new list are removed after the loop.
                        if (i < GroupPersonViewList.Count)
                        {
                            GroupPersonView person = GroupPersonViewList[i];
                            if (!this.GroupOrderIdList.Contains(groupListRes.local_groupList[i].group_order_id))
                            {
                                GroupOrderIdList.Add(groupListRes.local_groupList[i].group_order_id);
                            }
                            person.InitBuyerInfo(groupListRes.local_groupList[i], groupListRes.server_time);
                        }
                        else
                        {
                            if (i == 0)
                            {
                                ClearGroupInfo();
                            }
                            //若个数比集合多那么说明这个方法调用过了 但是集合没有数据 这边后个人的时候应该刷不出来数据的 关了重新开才行 进行添加处理
                            GroupPersonView person = new GroupPersonView();
                            if (!this.GroupOrderIdList.Contains(groupListRes.local_groupList[i].group_order_id))
                            {
                                GroupOrderIdList.Add(groupListRes.local_groupList[i].group_order_id);
                            }
                            person.InitBuyerInfo(groupListRes.local_groupList[i], groupListRes.server_time);
                            flpGroupInfo.Controls.Add(person);
                            this.GroupPersonViewList.Add(person);
                        }
                    }
                    while (GroupPersonViewList.Count > groupListRes.local_groupList.Count)
                    {
                        GroupPersonView extra = GroupPersonViewList[GroupPersonViewList.Count - 1];
                        GroupPersonViewList.RemoveAt(GroupPersonViewList.Count - 1);
                        extra.Dispose();
                    }

                    // Returns true only when the list had groups; false covers an empty list, a
                    // failed fetch and a missing item id.
                    return true;
                }
                else
                {
                    // With no groups, all entries are replaced by a single notice label.
                    ClearGroupInfo();
                    GroupPersonViewList.Clear();
                    Label lb = new Label();
                    lb.Text = "该商品暂无团购信息。";
                    if (groupListRes != null)
                    {
                        lblGroupNum.Text = "开团人数：" + groupListRes.total;
                    }
                    else
                    {
                        lblGroupNum.Text = "开团人数获取失败";
                    }
                    flpGroupInfo.Controls.Add(lb);
                    return false;
                }
            }
            return false;
        }


        private void ClearGroupInfo()
        {
            for (int i = flpGroupInfo.Controls.Count - 1; i >= 0; i--)
            {
                flpGroupInfo.Controls[i].Dispose();
            }
            flpGroupInfo.Controls.Clear();
        }

        /// <summary>
        /// 点击相应方法打开相应商品页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The item id is read from the link's Tag, which initView sets; an empty id opens
            // nothing.
            LinkLabel llb = sender as LinkLabel;
            if (llb != null)
            {
                string itemid = DataConvert.ToString(llb.Tag);
                if (!string.IsNullOrEmpty(itemid))
                {
                    string url = "http://mobile.yangkeduo.com/goods.html?goods_id=" + itemid;
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
            }
        }

        private void linkDel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The event is raised only when a handler is attached; this control itself neither
            // stops tracking nor removes anything.
            if (linkDelClicked != null)
            {
                linkDelClicked(sender, new EventArgs());
            }
        }
        #region 非公共代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, if one exists, before the base control
            // disposes its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the header panel and the entry flow panel inside an auto-sized, bordered panel
        /// that fills the control; the label texts set here are replaced by initView.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.flpGroupInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.panelName = new System.Windows.Forms.Panel();
            this.linkDel = new System.Windows.Forms.LinkLabel();
            this.lblSellNem = new System.Windows.Forms.Label();
            this.lblItemId = new System.Windows.Forms.Label();
            this.linkName = new System.Windows.Forms.LinkLabel();
            this.picItem = new System.Windows.Forms.PictureBox();
            this.lblGroupNum = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picItem)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.flpGroupInfo);
            this.panel1.Controls.Add(this.panelName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1124, 109);
            this.panel1.TabIndex = 0;
            // 
            // flpGroupInfo
            // 
            this.flpGroupInfo.AutoSize = true;
            this.flpGroupInfo.Location = new System.Drawing.Point(1, 35);
            this.flpGroupInfo.Name = "flpGroupInfo";
            this.flpGroupInfo.Size = new System.Drawing.Size(1118, 69);
            this.flpGroupInfo.TabIndex = 3;
            // 
            // panelName
            // 
            this.panelName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(237)))), ((int)(((byte)(246)))));
            this.panelName.Controls.Add(this.lblGroupNum);
            this.panelName.Controls.Add(this.linkDel);
            this.panelName.Controls.Add(this.lblSellNem);
            this.panelName.Controls.Add(this.lblItemId);
            this.panelName.Controls.Add(this.linkName);
            this.panelName.Controls.Add(this.picItem);
            this.panelName.Location = new System.Drawing.Point(0, 3);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(1118, 29);
            this.panelName.TabIndex = 2;
            // 
            // linkDel
            // 
            this.linkDel.AutoSize = true;
            this.linkDel.Location = new System.Drawing.Point(527, 7);
            this.linkDel.Name = "linkDel";
            this.linkDel.Size = new System.Drawing.Size(53, 12);
            this.linkDel.TabIndex = 4;
            this.linkDel.TabStop = true;
            this.linkDel.Text = "取消检测";
            this.linkDel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDel_LinkClicked);
            // 
            // lblSellNem
            // 
            this.lblSellNem.AutoSize = true;
            this.lblSellNem.Location = new System.Drawing.Point(325, 7);
            this.lblSellNem.Name = "lblSellNem";
            this.lblSellNem.Size = new System.Drawing.Size(41, 12);
            this.lblSellNem.TabIndex = 3;
            this.lblSellNem.Text = "label2";
            // 
            // lblItemId
            // 
            this.lblItemId.AutoSize = true;
            this.lblItemId.Location = new System.Drawing.Point(278, 7);
            this.lblItemId.Name = "lblItemId";
            this.lblItemId.Size = new System.Drawing.Size(41, 12);
            this.lblItemId.TabIndex = 2;
            this.lblItemId.Text = "label1";
            // 
            // linkName
            // 
            this.linkName.AutoSize = true;
            this.linkName.Location = new System.Drawing.Point(47, 7);
            this.linkName.Name = "linkName";
            this.linkName.Size = new System.Drawing.Size(65, 12);
            this.linkName.TabIndex = 1;
            this.linkName.TabStop = true;
            this.linkName.Text = "linkLabel1";
            this.linkName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkName_LinkClicked);
            // 
            // picItem
            // 
            this.picItem.Location = new System.Drawing.Point(3, 3);
            this.picItem.Name = "picItem";
            this.picItem.Size = new System.Drawing.Size(38, 22);
            this.picItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picItem.TabIndex = 0;
            this.picItem.TabStop = false;
            // 
            // lblGroupNum
            // 
            this.lblGroupNum.AutoSize = true;
            this.lblGroupNum.Location = new System.Drawing.Point(419, 7);
            this.lblGroupNum.Name = "lblGroupNum";
            this.lblGroupNum.Size = new System.Drawing.Size(41, 12);
            this.lblGroupNum.TabIndex = 5;
            this.lblGroupNum.Text = "label2";
            // 
            // GroupItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panel1);
            this.Name = "GroupItemView";
            this.Size = new System.Drawing.Size(1124, 109);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
