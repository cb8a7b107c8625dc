/*
 * Builds one product's row in the monitor: a header with the item's image, title, ID, sales, group
 * count and shop, and a flow panel holding one GroupPersonView per open group. initView fetches
 * the item and its group list, rebuilds everything, and stores the item ID in Tag. reflushView
 * later reads that Tag, refreshes the header counts and updates the existing group views by
 * position. GroupPersonViewList keeps the views in response order so that a refresh can reuse
 * them. The remove link is passed to the owner through linkDelClicked, and the copy link reads the
 * ID back out of its label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CyvoRix.GroupRemind.IPresenter;

namespace CyvoRix.GroupRemind.View
{
    public partial class GroupItemView : UserControl
    {
        public OrderListView _orderListView { get; set; }
        /// <summary>
        /// Distinct group order IDs seen so far. initView clears it, while reflushView only appends
        /// IDs it has not seen, so after refreshes it can hold groups that are no longer listed.
        /// </summary>
        public IList<String> GroupOrderIdList = new List<String>();
        /// <summary>
        /// Views created by initView, in the order of the response's group list; reflushView reuses
        /// them by index.
        /// </summary>
        public IList<GroupPersonView> GroupPersonViewList = new List<GroupPersonView>();
        public GroupItemView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The header panel and group flow panel are not docked, so they are sized here to match
        /// the control's width.
        /// </summary>
        public void SetWidth(int Width)
        {
            this.Width = Width;
            panelName.Width = Width;
            flpGroupInfo.Width = Width;
        }
        /// <summary>
        /// Same as the two-argument form with no shop name, which leaves the shop label blank.
        /// </summary>
        public void initView(string itemId)
        {
            initView(itemId, "");
        }
        public void initView(string itemid, string shopName)
        {
            if (string.IsNullOrEmpty(shopName))
            {
                lblShop.Text = "";
            }
            else
            {
                lblShop.Text = "店铺:" + shopName;
            }
            // Both lists are reset so that a second call rebuilds from scratch instead of mixing
            // in the previous item's groups.
            GroupOrderIdList.Clear();
            GroupPersonViewList.Clear();
            // Both requests run before any header change, so the group count can be written
            // together with the item details below.
            TELBEVEL.ItemGetRequest itemGetRequest = new TELBEVEL.ItemGetRequest();
            itemGetRequest.goodsId = itemid;
            TELBEVEL.ItemGetResponse itemGetResponse = itemGetRequest.GetGood();

            TELBEVEL.GetGroupListRequest getGroupListRequest = new TELBEVEL.GetGroupListRequest();
            getGroupListRequest.GoodsId = itemid;
            TELBEVEL.GetGroupListResponse getGroupListResponse = getGroupListRequest.GetGroupList();
            // The header is filled only when item details came back. Otherwise it keeps its
            // earlier text and this.Tag is not set here, so a control never filled this way makes
            // reflushView return false.
            if (itemGetResponse != null && itemGetResponse.goodInfo != null)
            {
                // Mono's PictureBox refuses a second address while the first is still loading, so the
                // same picture is not asked for again when the row is filled a second time.
                if (picItem.ImageLocation != itemGetResponse.goodInfo.image_url)
                {
                    picItem.ImageLocation = itemGetResponse.goodInfo.image_url;
                }
                string itemTitle = itemGetResponse.goodInfo.goods_name;
                // Titles over 20 characters are cut to their first 15 plus an ellipsis. A
                // 25-character title shows as 18 characters, while a 20-character one is kept
                // whole.
                if (itemTitle.Length > 20)
                {
                    itemTitle = itemTitle.Substring(0, 15) + "...";
                }
                linkName.Text = itemTitle;
                // The item ID is kept in two Tags: the title link's Tag for opening the product
                // page, and the control's Tag for reflushView.
                linkName.Tag = itemid;
                this.Tag = itemid;
                lblItemId.Text = "商品ID：" + itemid;
                // Absolute x positions on the title's row override the designer layout. The remove
                // link at 700 sits just left of the shop label at 750, so moving one means
                // checking the others.
                lblItemId.Location = new Point(300, linkName.Location.Y);
                linkCopy.Location = new Point(420, linkName.Location.Y);
                lblSellNem.Text = "销量：" + itemGetResponse.goodInfo.sales;
                lblSellNem.Location = new Point(500, lblItemId.Location.Y);
                if(getGroupListResponse != null)
                {
                    lblGroupNum.Text = "开团人数：" + getGroupListResponse.total;
                }
                else
                {
                    lblGroupNum.Text = "开团人数获取失败";
                }
                lblGroupNum.Location = new Point(600, lblItemId.Location.Y);
                lblShop.Location = new Point(750, lblItemId.Location.Y);
                linkDel.Location = new Point(700, lblItemId.Location.Y);
            }

            // Old group views are removed before new ones are added; when there are no groups, a
            // tip label takes their place.
            flpGroupInfo.Controls.Clear();
            if (getGroupListResponse != null && getGroupListResponse.local_groupList != null && getGroupListResponse.local_groupList.Count > 0)
            {
                foreach (TELBEVEL.localGroup localGroup in getGroupListResponse.local_groupList)
                {
                    GroupPersonView view = new GroupPersonView();
                    // The ID list skips repeats, but a view is still added for every entry.
                    if (!GroupOrderIdList.Contains(localGroup.group_order_id))
                    {
                        GroupOrderIdList.Add(localGroup.group_order_id);
                    }
                    // The server's time, not the local clock, is the reference for each view's
                    // remaining time and alert check.
                    view.InitBuyerInfo(localGroup, getGroupListResponse.server_time);
                    flpGroupInfo.Controls.Add(view);
                    GroupPersonViewList.Add(view);
                }
            }
            else
            {
                Label lblTip = new Label();
                lblTip.Text = "该商品暂无团购信息。";
                // The group count is set here too, because the header branch above sets it only
                // when item details were returned.
                if (getGroupListResponse != null)
                {
                    lblGroupNum.Text = "开团人数：" + getGroupListResponse.total;
                }
                else
                {
                    lblGroupNum.Text = "开团人数获取失败";
                }
                flpGroupInfo.Controls.Add(lblTip);
            }
        }
        /// <summary>
        /// Refreshes the sales, the group count and the group views without rebuilding the rest of
        /// the header. Returns true only when the item ID is known and at least one group came
        /// back. Returns false when Tag is empty or no groups were listed.
        /// </summary>
        public bool reflushView()
        {
            string itemid = Renrafen.CommonUtil.DataConvert.ToString(this.Tag);
            if (!String.IsNullOrEmpty(itemid))
            {
                TELBEVEL.ItemGetRequest itemGetRequest = new TELBEVEL.ItemGetRequest();
                itemGetRequest.goodsId = itemid;
                TELBEVEL.ItemGetResponse itemGetResponse = itemGetRequest.GetGood();
                if (itemGetResponse != null && itemGetResponse.goodInfo != null)
                {
                    lblSellNem.Text = "销量：" + itemGetResponse.goodInfo.sales;
                }

                TELBEVEL.GetGroupListRequest getGroupListRequest = new TELBEVEL.GetGroupListRequest();
                getGroupListRequest.GoodsId = itemid;
                TELBEVEL.GetGroupListResponse getGroupListResponse = getGroupListRequest.GetGroupList();
                if(getGroupListResponse != null)
                {
                    lblGroupNum.Text = "开团人数：" + getGroupListResponse.total;
                }
                else
                {
                    lblGroupNum.Text = "开团人数获取失败";
                }

                if (getGroupListResponse != null && getGroupListResponse.local_groupList != null && getGroupListResponse.local_groupList.Count > 0)
                {
                    for (int g = 0; g < getGroupListResponse.local_groupList.Count; g++)
                    {
                        // The reuse path is taken when this index has a view from initView and the
                        // new list is at least as long as the old one. With 3 views and 4 groups,
                        // indexes 0 to 2 update their views in place and index 3 goes to the other
                        // branch.
                        if (g < GroupPersonViewList.Count && getGroupListResponse.local_groupList.Count >= GroupPersonViewList.Count)
                        {
                            GroupPersonView view = GroupPersonViewList[g];
                            if (!GroupOrderIdList.Contains(getGroupListResponse.local_groupList[g].group_order_id))
                            {
                                GroupOrderIdList.Add(getGroupListResponse.local_groupList[g].group_order_id);
                            }
                            // InitBuyerInfo also reruns the alert check, so a group under the
                            // threshold can sound again on every refresh.
                            view.InitBuyerInfo(getGroupListResponse.local_groupList[g], getGroupListResponse.server_time);
                        }
                        else
                        {
                            flpGroupInfo.Controls.Clear();
                            // A view built here is added to the panel but not to
                            // GroupPersonViewList.
                            GroupPersonView view = new GroupPersonView();
                            if (!GroupOrderIdList.Contains(getGroupListResponse.local_groupList[g].group_order_id))
                            {
                                GroupOrderIdList.Add(getGroupListResponse.local_groupList[g].group_order_id);
                            }
                            view.InitBuyerInfo(getGroupListResponse.local_groupList[g], getGroupListResponse.server_time);
                            flpGroupInfo.Controls.Add(view);
                        }
                    }
                    return true;
                }
                else
                {
                    // With no groups, the panel shows only the tip label, and GroupPersonViewList
                    // keeps its views for a later refresh.
                    flpGroupInfo.Controls.Clear();
                    Label lblTip = new Label();
                    lblTip.Text = "该商品暂无团购信息。";
                    if (getGroupListResponse != null)
                    {
                        lblGroupNum.Text = "开团人数：" + getGroupListResponse.total;
                    }
                    else
                    {
                        lblGroupNum.Text = "开团人数获取失败";
                    }

                    flpGroupInfo.Controls.Add(lblTip);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the product page for the ID in the link's Tag in the default browser. Nothing
        /// happens until initView has set that Tag.
        /// </summary>
        private void linkName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel != null)
            {
                string itemid = Renrafen.CommonUtil.DataConvert.ToString(linkLabel.Tag);
                if (!string.IsNullOrEmpty(itemid))
                {
                    string URL = "http://mobile.yangkeduo.com/goods.html?goods_id=" + itemid;
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(URL);
                }
            }
        }
        public delegate void linkDelClickHandle(object sender, EventArgs e);
        /// <summary>
        /// Backing delegate for linkDelClicked. The explicit add and remove accessors only combine
        /// into it, and it stays null until a handler subscribes.
        /// </summary>
        private linkDelClickHandle linkDelClick;

        public event linkDelClickHandle linkDelClicked
        {
            add
            {
                linkDelClick += value;
            }
            remove
            {
                linkDelClick -= value;
            }
        }

        /// <summary>
        /// Forwards the remove link's click to subscribers, with the link label rather than this
        /// control as the sender. The link is hidden in the designer, so this fires only once it is
        /// made visible.
        /// </summary>
        private void linkDel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (linkDelClick != null)
            {
                linkDelClick(sender, new EventArgs());
            }
        }

        private void linkCopy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Gets the bare ID by removing the prefix that initView wrote in front of it, so the
            // label text must keep that exact prefix.
            Clipboard.SetDataObject(lblItemId.Text.Replace("商品ID：",""));
            XtraMessageBox.Show("已复制到剪贴板中！");
        }
    }
}
