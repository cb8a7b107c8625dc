/*
 * Fills and drives the shop start page: the presenter pushes shop lists, check results, task tips,
 * a news URL and promotion settings in through the IStartPageView methods, and user actions go
 * back out through the Presenter property. DisplayOrderInfo rebuilds the shop grid and stores each
 * ShopId in its row Tag. DisplayCheckInfo later matches check results against that Tag, so it only
 * has effect after the grid has been filled. Task tips are WaitOperateInfo controls stacked
 * top-down inside groupControl1: DisplayToolTips clears and rebuilds them, while DisplayCheckInfo
 * appends more below the last one. Every grid link, tip and menu handler calls Presenter, so
 * Presenter must be assigned before the user can click anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Business.View.WaitOperateUCL;
using System.Drawing;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.View.FindToolViewUCL;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 软件主界面视图
    /// </summary>
    internal partial class StartPageView : DevExpress.XtraEditors.XtraUserControl, IStartPageView, IViewBase
    {

        public StartPageView()
        {
            // Builds every child control, grid column and menu item; code that looks cells up by
            // column name, such as "stateInfo" or "goOrder", depends on the Name values set here.
            InitializeComponent();
        }

        #region IStartPageView 成员

        /// <summary>
        /// 展示新闻
        /// </summary>
        /// <param name="url"></param>
        public void DisplayNews(string url)
        {
            // Loads the page into the embedded browser control in the news pane; the call returns
            // before the page has finished loading.
            this.webBrowser1.Navigate(url);
        }

        private DateTime GetTaobaoTime()
        {
            // Returns the local machine clock, so subscription states in DisplayOrderInfo depend
            // on the user's system time.
            DateTime actualTime = DateTime.Now;
            return actualTime;
        }

        /// <summary>
        /// 判断該網店是否已经存在操作区
        /// </summary>
        /// <param name="shopAccount">網店</param>
        /// <returns></returns>
        private bool HasShopInfo(string shopAccount)
        {
            // An empty account would match every tip, so it is treated as never already shown and
            // no duplicate check takes place.
            if (string.IsNullOrEmpty(shopAccount))
            {
                return false;
            }

            // Only WaitOperateInfo children count; a tip matches when its text contains "未授权" and,
            // ignoring case, the shop account in brackets.
            for (int i = 0; i < this.groupControl1.Controls.Count; i++)
            {
                WaitOperateInfo waitinfo = this.groupControl1.Controls[i] as WaitOperateInfo;
                if ((waitinfo != null)
                    && (!string.IsNullOrEmpty(waitinfo.Tips))
                    && (waitinfo.Tips.IndexOf("未授权") >= 0)
                    && (waitinfo.Tips.IndexOf("[" + shopAccount + "]", StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 展示店铺検査信息
        /// </summary>
        /// <param name="shopCheckInfo">shop 检查信息</param>
        public void DisplayCheckInfo(Dictionary<int, string> shopCheckInfo)
        {
            // A null or empty result set leaves the grid and the tips untouched.
            if ((shopCheckInfo == null) || (shopCheckInfo.Count <= 0))
            {
                return;
            }

            for (int i = 0; i < this.dgvShop.Rows.Count; i++)
            {
                // The Tag holds the ShopId written by DisplayOrderInfo, so rows whose id is absent
                // from the dictionary keep their current state text.
                int shopId = DataConvert.ToInt(this.dgvShop.Rows[i].Tag);
                if (shopCheckInfo.ContainsKey(shopId))
                {
                    //展示行信息
                    this.dgvShop.Rows[i].Cells["stateInfo"].Value = shopCheckInfo[shopId];

                    // A shop marked "正常" whose order state still reads "未订购" is shown as "有效", so
                    // a positive check result overrides the deadline-based state on screen.
                    if ((this.dgvShop.Rows[i].Cells["stateInfo"].Value != null)
                        && (this.dgvShop.Rows[i].Cells["stateInfo"].Value.ToString() == "正常")
                        && (this.dgvShop.Rows[i].Cells["orderState"].Value != null)
                        && (this.dgvShop.Rows[i].Cells["orderState"].Value.ToString() == "未订购"))
                    {
                        this.dgvShop.Rows[i].Cells["orderState"].Value = "有效";
                    }

                    //提示信息 ...
                    string tipInfo = shopCheckInfo[shopId];
                    if (!string.IsNullOrEmpty(tipInfo))
                    {
                        // Strips the phrases that do not need a tip, so a plain "正常" becomes empty
                        // and no tip is created; "需要修改，X" leaves just "X".
                        tipInfo = tipInfo.Replace("需要修改，", "").Replace("正常", "");
                    }
                    if (!string.IsNullOrEmpty(tipInfo))
                    {
                        string shopAccount = string.Empty;
                        if (this.dgvShop.Rows[i].Cells["shopAccount"].Value != null)
                        {
                            shopAccount = this.dgvShop.Rows[i].Cells["shopAccount"].Value.ToString();
                        }
                        // Skips shops that already have a matching tip, so repeated check results
                        // do not stack duplicate tips for the same account.
                        if (HasShopInfo(shopAccount))
                        {
                            continue;
                        }

                        // The "sysId" cell holds the platform name, so the tip reads as platform,
                        // then the account in brackets, then the remaining check text.
                        tipInfo = this.dgvShop.Rows[i].Cells["sysId"].Value + " 网店 [" + shopAccount + "] " + tipInfo;
                        //在起始页给出提示 ...
                        int controlTop = 25, spaceSize = 10, controlLeft = spaceSize;
                        if (this.groupControl1.Controls.Count > 0)
                        {
                            // Places the new tip 10 pixels below the bottom of the last child in
                            // the group; with no children it starts at 25, below the group
                            // caption.
                            controlTop = this.groupControl1.Controls[this.groupControl1.Controls.Count - 1].Top + this.groupControl1.Controls[this.groupControl1.Controls.Count - 1].Height + spaceSize;
                        }

                        WaitOperateInfo waitOperateInfo = new WaitOperateInfo();
                        // Tips that would come within 20 pixels of the group's bottom edge are
                        // dropped rather than clipped; later rows are still tried but fail the
                        // same test.
                        if (controlTop + waitOperateInfo.Height + 20 > this.groupControl1.Height)
                        {
                            continue;
                        }

                        waitOperateInfo.Top = controlTop;
                        waitOperateInfo.Left = controlLeft;
                        waitOperateInfo.ToolClick += new ToolClickHandler(tools_ToolClick);
                        // The tip carries the code "EDITSHOP" and the shop id as its only
                        // parameter; tools_ToolClick forwards what the tip raises to the
                        // presenter.
                        waitOperateInfo.ShowOperateInfo("EDITSHOP", this.groupControl1.Controls.Count + 1, tipInfo, 3, new string[] { shopId.ToString() });
                        this.groupControl1.Controls.Add(waitOperateInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 展示订购信息
        /// </summary>
        /// <param name="shopList">网店列表</param>
        /// <param name="needRefreshStateInfoShopId">网店标识，大于0时，只重新刷新指定的网店的授权信息</param>
        public void DisplayOrderInfo(IList<ShopViewEntity> shopList, int needRefreshStateInfoShopId)
        {
            // Holds a copy of each row's authorization text, keyed by ShopId, so that a
            // single-shop refresh can put the other shops' text back after the grid is cleared.
            Dictionary<int, string> shopStateInfoDic = new Dictionary<int, string>();
            //如果只刷新指定的店铺，则先保存其他店铺的授权信息
            if (needRefreshStateInfoShopId > 0)
            {
                for (int i = 0; i < this.dgvShop.Rows.Count; i++)
                {
                    // Must run before Rows.Clear below; if one ShopId appears in several rows, the
                    // last row's text wins.
                    shopStateInfoDic[DataConvert.ToInt(this.dgvShop.Rows[i].Tag)] = DataConvert.ToString(this.dgvShop.Rows[i].Cells["stateInfo"].Value);
                }
            }
            this.dgvShop.Rows.Clear();
            // With a null or empty list the grid is left empty, even when a single-shop refresh
            // was requested.
            if ((shopList == null) || (shopList.Count <= 0))
            {
                return;
            }

            DateTime nowTime = GetTaobaoTime();

            int index = 0;
            DataGridViewRow dataGridViewRow = null;
            Color rowBackColor;
            string orderState;
            for (int i = 0; i < shopList.Count; i++)
            {
                orderState = string.Empty; string overDate = string.Empty; rowBackColor = Color.White;
                // Deadlines on or before 2000-01-01 mean the shop has never subscribed, so the row
                // shows no date and an orange background.
                if (shopList[i].OrderDeadLine <= new DateTime(2000, 1, 1))
                {
                    orderState = "未订购"; overDate = string.Empty; rowBackColor = Color.Orange;
                }
                else if (shopList[i].OrderDeadLine <= nowTime)
                {
                    // A deadline equal to the current time already counts as expired.
                    orderState = "已过期"; overDate = shopList[i].OrderDeadLine.ToString("yyyy-MM-dd"); rowBackColor = Color.Orange;
                }
                else if ((shopList[i].OrderDeadLine - nowTime).TotalDays <= 3)
                {
                    // Anything due within three days is flagged; for example, a deadline 2.5 days
                    // away shows "即将过期" on a pale background, while one 3.2 days away falls
                    // through to "有效" on white.
                    orderState = "即将过期"; overDate = shopList[i].OrderDeadLine.ToString("yyyy-MM-dd"); rowBackColor = Color.MistyRose;
                }
                else
                {
                    orderState = "有效"; overDate = shopList[i].OrderDeadLine.ToString("yyyy-MM-dd");
                }

                index = this.dgvShop.Rows.Add();
                // The row Tag carries the ShopId that the click handlers and DisplayCheckInfo use
                // to identify the shop.
                dataGridViewRow = this.dgvShop.Rows[index]; dataGridViewRow.Tag = shopList[i].ShopId;
                dataGridViewRow.Cells["sysImg"].Value = shopList[i].SysImg;
                dataGridViewRow.Cells["sysId"].Value = shopList[i].SysName;
                dataGridViewRow.Cells["shopAccount"].Value = shopList[i].Acount;
                dataGridViewRow.Cells["shopName"].Value = shopList[i].ShopName;
                dataGridViewRow.Cells["orderVer"].Value = shopList[i].OrderVer;
                dataGridViewRow.Cells["orderState"].Value = orderState;
                dataGridViewRow.Cells["deadLine"].Value = overDate;

                // Takes the fresh state text for every shop in a full refresh (id 0 or less), or
                // only for the named shop in a single-shop refresh.
                if ((needRefreshStateInfoShopId <= 0)
                    || ((needRefreshStateInfoShopId > 0)
                        && (needRefreshStateInfoShopId == shopList[i].ShopId)))
                {
                    dataGridViewRow.Cells["stateInfo"].Value = shopList[i].StateInfo;
                }
                else if (shopStateInfoDic.ContainsKey(shopList[i].ShopId))
                {
                    // Shops not present before the refresh keep an empty state cell until a check
                    // result arrives.
                    dataGridViewRow.Cells["stateInfo"].Value = shopStateInfoDic[shopList[i].ShopId];
                }

                // The link text follows the order state: "立即订购" for never ordered, "立即续订" for
                // expired or nearly expired, and "续订" otherwise; every row gets the same handler.
                if (orderState == "未订购")
                {
                    dataGridViewRow.Cells["goOrder"].Value = "立即订购";
                }
                else
                {
                    if (orderState == "已过期" || orderState == "即将过期")
                    {
                        dataGridViewRow.Cells["goOrder"].Value = "立即续订";
                    }
                    else
                    {
                        dataGridViewRow.Cells["goOrder"].Value = "续订";
                    }

                }
                dataGridViewRow.Cells["colRefresh"].Value = "刷新";
                dataGridViewRow.Cells["viewEdit"].Value = "修改/授权";
                dataGridViewRow.Cells["delCol"].Value = "删除";
                // The row colour chosen above overrides the grid's alternating row style for that
                // row.
                dataGridViewRow.DefaultCellStyle.BackColor = rowBackColor;
            }

            //取消选择中行 ...
            while (this.dgvShop.SelectedRows.Count > 0)
            {
                // Each deselection removes the row from SelectedRows, so index 0 always names the
                // next selected row until none remain.
                this.dgvShop.SelectedRows[0].Selected = false;
            }

        }

        /// <summary>
        /// 展示其他软件工具
        /// </summary>
        /// <param name="listToolViewEntity"></param>
        public void DisplayOtherTools(IList<ToolViewEntity> listToolViewEntity)
        {
            string defaultUrl = "http://promo.example/Images/cx_ezg.gif";
            // Reads the promotion image location from configuration under "Ezg" / "Promotion" /
            // "PicUrl", falling back to the built-in default.
            string showUrl = ToolServer.ConfigData.GetSysConfig("Ezg","Promotion", "PicUrl", defaultUrl);

            // Setting ImageLocation makes the picture box load the image from that path or URL.
            this.picPromotion.ImageLocation = showUrl;
        }

        #endregion

        #region IView 成员

        public UserControl ToUserControl()
        {
            // The view is itself the user control, so the host can dock it directly.
            return this;
        }

        /// <summary>
        /// View层对应的Presenter对象，在初始化完View对象时给该属性赋值
        /// </summary>
        public IStartPagePresenter Presenter
        {
            get;
            set;
        }

        #endregion

        #region IStartPageView 成员

        public void DisplayToolTips(IList<ToolTipViewEntity> listToolTip)
        {
            //清空所有的提示 ...
            GroupControl groupControl = this.groupControl1;
            // Removes only WaitOperateInfo children; i is stepped back because removing a control
            // shifts the later ones down one index.
            for (int i = 0; i < groupControl.Controls.Count; i++)
            {
                if (groupControl.Controls[i] is WaitOperateInfo)
                {
                    Control waitOpInfo = groupControl.Controls[i];
                    groupControl.Controls.Remove(waitOpInfo);
                    // Removed tips are disposed here because nothing else holds them once they
                    // leave the group.
                    waitOpInfo.Dispose();
                    i--;
                }
            }

            // With a null or empty list the group simply ends up without tips.
            if ((listToolTip == null) || (listToolTip.Count <= 0))
            {
                return;
            }

            int controlLeft = 0, controlTop = 0;
            WaitOperateInfo waitOperateInfo = null;
            ToolTipViewEntity toolTipViewEntity = null;
            int spaceSize = 10;
            controlLeft = spaceSize;
            controlTop = 25;

            for (int i = 0; i < listToolTip.Count; i++)
            {
                waitOperateInfo = new WaitOperateInfo();
                // Stops at the first tip that would reach within 20 pixels of the bottom; for
                // example, with the designer height of 224 and tips 30 pixels high, tops 25, 65,
                // 105 and 145 fit, but the next needs 185 + 30 + 20 = 235 and ends the loop.
                if (controlTop + waitOperateInfo.Height + 20 > groupControl.Height)
                {
                    break;
                }

                toolTipViewEntity = listToolTip[i];
                waitOperateInfo.Top = controlTop;
                waitOperateInfo.Left = controlLeft;

                waitOperateInfo.ToolClick += new ToolClickHandler(tools_ToolClick);
                // Tips are numbered from 1 in list order; each entity's code, level and parameters
                // are passed through to the tip unchanged.
                waitOperateInfo.ShowOperateInfo(toolTipViewEntity.ToolCode, i + 1, toolTipViewEntity.Tips, toolTipViewEntity.Level, toolTipViewEntity.Parms);
                groupControl.Controls.Add(waitOperateInfo);

                // The next tip starts 10 pixels below this one.
                controlTop = controlTop + waitOperateInfo.Height + spaceSize;
            }
        }
        /// <summary>
        /// 工具单击事件
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        private void tool_ToolsClicked_NoUse(string toolCode, string toolName)
        {
            XtraMessageBox.Show("该功能正在研发中，敬请期待！");
        }

        private void tool_ToolsClicked(string toolCode, string toolName)
        {
            // Forwards clicks from tool buttons to the presenter along with the tool's code and
            // display name.
            this.Presenter.OnToolsClick(toolCode, toolName);
        }

        /// <summary>
        /// 控件Tool按钮被点击事件
        /// </summary>
        /// <param name="toolCode">软件唯一编码</param>
        /// <param name="parms">参数</param>
        private void tools_ToolClick(string toolCode, string[] parms)
        {
            // Forwards task-tip clicks, with the tip's tool code and parameters, to the presenter.
            this.Presenter.OnToolClick(toolCode, parms);
        }

        #endregion

        /// <summary>
        /// Displays the tools to control.
        /// </summary>
        /// <param name="toolList">The tool list.</param>
        /// <param name="groupControl">The group control.</param>
        private void DisplayToolsToControl(IList<ToolViewEntity> toolList, DevExpress.XtraEditors.GroupControl groupControl)
        {
            // Works like DisplayToolTips, but on SimpleToolControl buttons in the given group; a
            // null group is ignored.
            if (groupControl == null)
            {
                return;
            }
            for (int i = 0; i < groupControl.Controls.Count; i++)
            {
                if (groupControl.Controls[i] is SimpleToolControl)
                {
                    Control waitOpInfo = groupControl.Controls[i];
                    groupControl.Controls.Remove(waitOpInfo);
                    waitOpInfo.Dispose();
                    i--;
                }
            }

            if ((toolList == null) || (toolList.Count <= 0))
            {
                return;
            }

            int controlLeft = 0, controlTop = 0;
            SimpleToolControl simpleTool = null;
            ToolViewEntity toolViewEntity = null;
            int spaceSize = 10;
            controlLeft = spaceSize;
            controlTop = 25;

            for (int i = 0; i < toolList.Count; i++)
            {
                simpleTool = new SimpleToolControl();
                // Uses the same fit test as the tips: a button that would come within 20 pixels of
                // the group's bottom ends the loop.
                if (controlTop + simpleTool.Height + 20 > groupControl.Height)
                {
                    break;
                }

                toolViewEntity = toolList[i];
                simpleTool.Top = controlTop;
                simpleTool.Left = controlLeft;

                simpleTool.ToolsClicked += new ToolsClickedHandler(tool_ToolsClicked);
                simpleTool.Initial(toolViewEntity.Name, toolViewEntity.Code, toolViewEntity.Img);
                groupControl.Controls.Add(simpleTool);

                controlTop = controlTop + simpleTool.Height + spaceSize;
            }
        }

        private void dgvShop_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes mean a header cell was clicked, which has no shop behind it.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // The action is chosen by column Name rather than by position, so reordering the
            // columns in the designer does not change behaviour.
            if (this.dgvShop.Columns[e.ColumnIndex].Name == "goOrder")
            {
                int shopId = DataConvert.ToInt(this.dgvShop.Rows[e.RowIndex].Tag);
                this.Presenter.OnOrderShop(shopId);
            }
            else if (this.dgvShop.Columns[e.ColumnIndex].Name == "viewEdit")
            {
                int shopId = DataConvert.ToInt(this.dgvShop.Rows[e.RowIndex].Tag);
                this.Presenter.OnViewShop(shopId);
            }
            else if (this.dgvShop.Columns[e.ColumnIndex].Name == "delCol")
            {
                // Deletion needs an explicit OK; Cancel is the default button, so pressing Enter
                // does not delete.
                DialogResult dr = XtraMessageBox.Show("您确定要删除该网店在本系统中的配置信息吗?", "删除网店提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.OK)
                {
                    int shopId = DataConvert.ToInt(this.dgvShop.Rows[e.RowIndex].Tag);
                    this.Presenter.OnDelShop(shopId);
                }
            }
            else if (this.dgvShop.Columns[e.ColumnIndex].Name == "colRefresh")
            {
                // Refreshing the shop's base data also asks for confirmation, again with Cancel as
                // the default.
                DialogResult dr = XtraMessageBox.Show("刷新操作将把您网店上的自定义分类、运费模板、图片空间分类、网店订购信息等基础数据刷新至系统中。" + Environment.NewLine + " 您确定现在就刷新吗?", "刷新网店基础数据提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.OK)
                {
                    int shopId = DataConvert.ToInt(this.dgvShop.Rows[e.RowIndex].Tag);
                    this.Presenter.OnRefreshBaseData(shopId);
                }
            }
        }

        private void btnAddNewShop_Click(object sender, EventArgs e)
        {
            this.Presenter.AddNewShop();
        }

        private void gbxFeedBack_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the add-shop button 15 pixels to the right of the hint label whatever the
            // label's width.
            this.btnAddNewShop.Left = this.label1.Left + this.label1.Width + 15;
        }

        private void gbxOftenTools_Paint(object sender, PaintEventArgs e)
        {
        }

        private void btnRefreshShop_Click(object sender, EventArgs e)
        {
            // Reloads the whole start page through the presenter rather than only the grid.
            this.Presenter.InitialStartPageView();
        }

        private void gbxOftenTools_Resize(object sender, EventArgs e)
        {
        }

        #region 顶部按钮

        private void tsTaobao_Click(object sender, EventArgs e)
        {
            // The enum member's name is used as the tool code, so renaming that member changes the
            // code the presenter receives.
            string code = FunToolEnum.ORDERPRINT.ToString();
            string toolName = "淘宝/天猫订单";
            this.Presenter.OnToolsClick(code, toolName);
        }

        private void tsAlibaba_Click(object sender, EventArgs e)
        {
            // Same pattern as the Taobao item, using the Alibaba order tool.
            string code = FunToolEnum.ALIBABAORDER.ToString();
            string toolName = "阿里巴巴订单";
            this.Presenter.OnToolsClick(code, toolName);
        }

        private void tsFindTool_Click(object sender, EventArgs e)
        {
            this.Presenter.OnToolsClick(SysToolEnum.Tool_FindTool.ToString(), "工具中心");
        }

        #endregion 顶部按钮

        //首页图片导流到与他人订单安全
        private void picPromotion_Click(object sender, EventArgs e)
        {
            string defaultUrl ="https://fuwu.taobao.com/ser/detail.html?service_code=FW_GOODS-1000137789";
            // The target address comes from configuration under "Ezg" / "Promotion" / "OrderUrl",
            // with the built-in address as a fallback.
            string url = ToolServer.ConfigData.GetSysConfig("Ezg", "Promotion", "OrderUrl", defaultUrl);
            // Opens the address in the user's default browser rather than the embedded news
            // browser.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
