namespace Renrafen.ToolBox.View
{
    partial class StartPageView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelFeedBack = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.gbxFeedBack = new DevExpress.XtraEditors.GroupControl();
            this.btnRefreshShop = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddNewShop = new DevExpress.XtraEditors.SimpleButton();
            this.dgvShop = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.sysImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.sysId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deadLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goOrder = new System.Windows.Forms.DataGridViewLinkColumn();
            this.viewEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colRefresh = new System.Windows.Forms.DataGridViewLinkColumn();
            this.delCol = new System.Windows.Forms.DataGridViewLinkColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.gbxOftenTools = new DevExpress.XtraEditors.GroupControl();
            this.toolStripFun = new System.Windows.Forms.ToolStrip();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panelNews = new DevExpress.XtraEditors.PanelControl();
            this.gbxNewPubTools = new DevExpress.XtraEditors.GroupControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelLatestUseTools = new DevExpress.XtraEditors.PanelControl();
            this.gbxOtherTools = new DevExpress.XtraEditors.GroupControl();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsTaobao = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAlibaba = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGYS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTaobaoSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsPaipai = new System.Windows.Forms.ToolStripMenuItem();
            this.tsJD = new System.Windows.Forms.ToolStripMenuItem();
            this.tsJdSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsAmazon = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSuning = new System.Windows.Forms.ToolStripMenuItem();
            this.tsVdian = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMLS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsYHD = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuZhe800 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuYouz = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuDangdang = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuMGJ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsOrderAny = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItemCopy = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMoveToTB = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMoveToPp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMoveToJingdong = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMoveToAli = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImportItem = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsImportToTb = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImportToPp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImportToAli = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchTool = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsFindTool = new System.Windows.Forms.ToolStripButton();
            this.tsBatchEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchMobile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCreateVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSpliter = new System.Windows.Forms.ToolStripSeparator();
            this.tsRepeatItemCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMakePackage = new System.Windows.Forms.ToolStripMenuItem();
            this.picPromotion = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.tsWeidian = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.panelFeedBack)).BeginInit();
            this.panelFeedBack.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxFeedBack)).BeginInit();
            this.gbxFeedBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShop)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxOftenTools)).BeginInit();
            this.gbxOftenTools.SuspendLayout();
            this.toolStripFun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNews)).BeginInit();
            this.panelNews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxNewPubTools)).BeginInit();
            this.gbxNewPubTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLatestUseTools)).BeginInit();
            this.panelLatestUseTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxOtherTools)).BeginInit();
            this.gbxOtherTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPromotion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFeedBack
            // 
            this.panelFeedBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFeedBack.Controls.Add(this.splitContainer3);
            this.panelFeedBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFeedBack.Location = new System.Drawing.Point(0, 0);
            this.panelFeedBack.Name = "panelFeedBack";
            this.panelFeedBack.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelFeedBack.Size = new System.Drawing.Size(950, 203);
            this.panelFeedBack.TabIndex = 1;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(3, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.gbxFeedBack);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.dgvShop);
            this.splitContainer3.Size = new System.Drawing.Size(944, 200);
            this.splitContainer3.SplitterDistance = 55;
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.TabIndex = 1;
            // 
            // gbxFeedBack
            // 
            this.gbxFeedBack.Controls.Add(this.btnRefreshShop);
            this.gbxFeedBack.Controls.Add(this.pictureBox1);
            this.gbxFeedBack.Controls.Add(this.label1);
            this.gbxFeedBack.Controls.Add(this.btnAddNewShop);
            this.gbxFeedBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxFeedBack.Location = new System.Drawing.Point(0, 0);
            this.gbxFeedBack.Name = "gbxFeedBack";
            this.gbxFeedBack.Size = new System.Drawing.Size(944, 55);
            this.gbxFeedBack.TabIndex = 0;
            this.gbxFeedBack.Text = "网店配置";
            this.gbxFeedBack.SizeChanged += new System.EventHandler(this.gbxFeedBack_SizeChanged);
            // 
            // btnRefreshShop
            // 
            this.btnRefreshShop.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefreshShop.Location = new System.Drawing.Point(864, 21);
            this.btnRefreshShop.Name = "btnRefreshShop";
            this.btnRefreshShop.Size = new System.Drawing.Size(78, 32);
            this.btnRefreshShop.TabIndex = 7;
            this.btnRefreshShop.Text = "刷新列表";
            this.btnRefreshShop.Click += new System.EventHandler(this.btnRefreshShop_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(312, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "配置网店后，才能使用在多多管家中管理您网店的商品和订单";
            // 
            // btnAddNewShop
            // 
            this.btnAddNewShop.Location = new System.Drawing.Point(375, 24);
            this.btnAddNewShop.Name = "btnAddNewShop";
            this.btnAddNewShop.Size = new System.Drawing.Size(78, 27);
            this.btnAddNewShop.TabIndex = 4;
            this.btnAddNewShop.Text = "配置新网店";
            this.btnAddNewShop.Click += new System.EventHandler(this.btnAddNewShop_Click);
            // 
            // dgvShop
            // 
            this.dgvShop.AllowUserToAddRows = false;
            this.dgvShop.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            this.dgvShop.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvShop.BackgroundColor = System.Drawing.Color.White;
            this.dgvShop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvShop.CheckBoxColumnVisible = true;
            this.dgvShop.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShop.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvShop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShop.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sysImg,
            this.sysId,
            this.shopAccount,
            this.shopName,
            this.orderVer,
            this.orderState,
            this.deadLine,
            this.stateInfo,
            this.goOrder,
            this.viewEdit,
            this.colRefresh,
            this.delCol});
            this.dgvShop.DispalyTotalInfo = true;
            this.dgvShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShop.Location = new System.Drawing.Point(0, 0);
            this.dgvShop.Name = "dgvShop";
            this.dgvShop.ReadOnly = true;
            this.dgvShop.RowHeadersWidth = 65;
            this.dgvShop.RowTemplate.Height = 18;
            this.dgvShop.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvShop.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvShop.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShop.Size = new System.Drawing.Size(944, 144);
            this.dgvShop.TabIndex = 1;
            this.dgvShop.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShop_CellContentClick);
            // 
            // sysImg
            // 
            this.sysImg.HeaderText = "";
            this.sysImg.Name = "sysImg";
            this.sysImg.ReadOnly = true;
            this.sysImg.Width = 30;
            // 
            // sysId
            // 
            this.sysId.HeaderText = "平台";
            this.sysId.Name = "sysId";
            this.sysId.ReadOnly = true;
            this.sysId.Width = 60;
            // 
            // shopAccount
            // 
            this.shopAccount.HeaderText = "网店账号";
            this.shopAccount.Name = "shopAccount";
            this.shopAccount.ReadOnly = true;
            this.shopAccount.Width = 80;
            // 
            // shopName
            // 
            this.shopName.HeaderText = "网店名称";
            this.shopName.Name = "shopName";
            this.shopName.ReadOnly = true;
            this.shopName.Width = 120;
            // 
            // orderVer
            // 
            this.orderVer.HeaderText = "订购版本";
            this.orderVer.Name = "orderVer";
            this.orderVer.ReadOnly = true;
            this.orderVer.Width = 80;
            // 
            // orderState
            // 
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.orderState.DefaultCellStyle = dataGridViewCellStyle5;
            this.orderState.HeaderText = "订购状态";
            this.orderState.Name = "orderState";
            this.orderState.ReadOnly = true;
            this.orderState.Width = 80;
            // 
            // deadLine
            // 
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            this.deadLine.DefaultCellStyle = dataGridViewCellStyle6;
            this.deadLine.HeaderText = "过期日期";
            this.deadLine.Name = "deadLine";
            this.deadLine.ReadOnly = true;
            // 
            // stateInfo
            // 
            this.stateInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.stateInfo.HeaderText = "授权";
            this.stateInfo.Name = "stateInfo";
            this.stateInfo.ReadOnly = true;
            // 
            // goOrder
            // 
            this.goOrder.HeaderText = "";
            this.goOrder.Name = "goOrder";
            this.goOrder.ReadOnly = true;
            this.goOrder.Width = 60;
            // 
            // viewEdit
            // 
            this.viewEdit.HeaderText = "";
            this.viewEdit.Name = "viewEdit";
            this.viewEdit.ReadOnly = true;
            this.viewEdit.Width = 80;
            // 
            // colRefresh
            // 
            this.colRefresh.HeaderText = "";
            this.colRefresh.Name = "colRefresh";
            this.colRefresh.ReadOnly = true;
            this.colRefresh.Width = 60;
            // 
            // delCol
            // 
            this.delCol.HeaderText = "";
            this.delCol.Name = "delCol";
            this.delCol.ReadOnly = true;
            this.delCol.Width = 60;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelFeedBack);
            this.splitContainer1.Size = new System.Drawing.Size(950, 600);
            this.splitContainer1.SplitterDistance = 396;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 3;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panelNews);
            this.splitContainer2.Panel2.Controls.Add(this.panelLatestUseTools);
            this.splitContainer2.Panel2.Padding = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.splitContainer2.Size = new System.Drawing.Size(950, 396);
            this.splitContainer2.SplitterDistance = 723;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 9;
            // 
            // splitContainer4
            // 
            this.splitContainer4.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.gbxOftenTools);
            this.splitContainer4.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.groupControl1);
            this.splitContainer4.Panel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.splitContainer4.Size = new System.Drawing.Size(723, 396);
            this.splitContainer4.SplitterDistance = 165;
            this.splitContainer4.TabIndex = 3;
            // 
            // gbxOftenTools
            // 
            this.gbxOftenTools.Controls.Add(this.toolStripFun);
            this.gbxOftenTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxOftenTools.Location = new System.Drawing.Point(3, 3);
            this.gbxOftenTools.Margin = new System.Windows.Forms.Padding(0);
            this.gbxOftenTools.Name = "gbxOftenTools";
            this.gbxOftenTools.Size = new System.Drawing.Size(717, 162);
            this.gbxOftenTools.TabIndex = 1;
            this.gbxOftenTools.Text = "功能中心";
            // 
            // toolStripFun
            // 
            this.toolStripFun.AutoSize = false;
            this.toolStripFun.BackColor = System.Drawing.Color.Transparent;
            this.toolStripFun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripFun.CanOverflow = false;
            this.toolStripFun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripFun.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripFun.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFun.ImageScalingSize = new System.Drawing.Size(64, 64);
            this.toolStripFun.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.tsItemCopy,
            this.tsImportItem,
            this.tsBatchTool,
            this.tsFindTool});
            this.toolStripFun.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripFun.Location = new System.Drawing.Point(2, 21);
            this.toolStripFun.Name = "toolStripFun";
            this.toolStripFun.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripFun.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripFun.Size = new System.Drawing.Size(713, 139);
            this.toolStripFun.TabIndex = 0;
            this.toolStripFun.Text = "toolStrip1";
            // 
            // groupControl1
            // 
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(3, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(717, 224);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "待办事宜";
            // 
            // panelNews
            // 
            this.panelNews.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNews.Controls.Add(this.gbxNewPubTools);
            this.panelNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNews.Location = new System.Drawing.Point(0, 165);
            this.panelNews.Name = "panelNews";
            this.panelNews.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panelNews.Size = new System.Drawing.Size(223, 231);
            this.panelNews.TabIndex = 10;
            // 
            // gbxNewPubTools
            // 
            this.gbxNewPubTools.Controls.Add(this.webBrowser1);
            this.gbxNewPubTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxNewPubTools.Location = new System.Drawing.Point(0, 3);
            this.gbxNewPubTools.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gbxNewPubTools.Name = "gbxNewPubTools";
            this.gbxNewPubTools.Size = new System.Drawing.Size(223, 225);
            this.gbxNewPubTools.TabIndex = 9;
            this.gbxNewPubTools.Text = "通知公告";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(2, 21);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(219, 202);
            this.webBrowser1.TabIndex = 1;
            // 
            // panelLatestUseTools
            // 
            this.panelLatestUseTools.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLatestUseTools.Controls.Add(this.gbxOtherTools);
            this.panelLatestUseTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLatestUseTools.Location = new System.Drawing.Point(0, 3);
            this.panelLatestUseTools.Name = "panelLatestUseTools";
            this.panelLatestUseTools.Size = new System.Drawing.Size(223, 162);
            this.panelLatestUseTools.TabIndex = 7;
            // 
            // gbxOtherTools
            // 
            this.gbxOtherTools.Controls.Add(this.picPromotion);
            this.gbxOtherTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxOtherTools.Location = new System.Drawing.Point(0, 0);
            this.gbxOtherTools.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gbxOtherTools.Name = "gbxOtherTools";
            this.gbxOtherTools.Size = new System.Drawing.Size(223, 162);
            this.gbxOtherTools.TabIndex = 0;
            this.gbxOtherTools.Text = "其他推荐软件";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.AutoToolTip = false;
            this.toolStripDropDownButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsTaobao,
            this.tsAlibaba,
            this.tsGYS,
            this.tsTaobaoSeparator,
            this.tsPaipai,
            this.tsJD,
            this.tsJdSeparator,
            this.tsAmazon,
            this.tsSuning,
            this.tsVdian,
            this.tsMLS,
            this.tsYHD,
            this.tsMenuZhe800,
            this.tsMenuYouz,
            this.tsMenuDangdang,
            this.tsMenuMGJ,
            this.toolStripSeparator1,
            this.tsOrderAny});
            this.toolStripDropDownButton1.Image = global::Renrafen.ToolBox.Business.Properties.Resources.orderprint_common;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Margin = new System.Windows.Forms.Padding(30, 20, 0, 35);
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripDropDownButton1.ShowDropDownArrow = false;
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(68, 84);
            this.toolStripDropDownButton1.Text = "订单打印";
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsTaobao
            // 
            this.tsTaobao.AutoSize = false;
            this.tsTaobao.Image = global::Renrafen.ToolBox.Business.Properties.Resources.taobao_14;
            this.tsTaobao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsTaobao.Name = "tsTaobao";
            this.tsTaobao.Size = new System.Drawing.Size(201, 22);
            this.tsTaobao.Text = "淘宝/天猫 订单";
            this.tsTaobao.ToolTipText = "下载并打印淘宝/天猫网店的订单";
            this.tsTaobao.Click += new System.EventHandler(this.tsTaobao_Click);
            // 
            // tsAlibaba
            // 
            this.tsAlibaba.AutoSize = false;
            this.tsAlibaba.Image = global::Renrafen.ToolBox.Business.Properties.Resources.alibaba;
            this.tsAlibaba.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAlibaba.Name = "tsAlibaba";
            this.tsAlibaba.Size = new System.Drawing.Size(164, 22);
            this.tsAlibaba.Text = "阿里巴巴 订单";
            this.tsAlibaba.ToolTipText = "下载并打印阿里巴巴店铺的订单";
            this.tsAlibaba.Click += new System.EventHandler(this.tsAlibaba_Click);
            // 
            // tsGYS
            // 
            this.tsGYS.AutoSize = false;
            this.tsGYS.Image = global::Renrafen.ToolBox.Business.Properties.Resources.gys;
            this.tsGYS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsGYS.Name = "tsGYS";
            this.tsGYS.Size = new System.Drawing.Size(164, 22);
            this.tsGYS.Text = "天猫供销 采购单";
            this.tsGYS.ToolTipText = "下载并打印天猫供销平台的订单";
            // 
            // tsTaobaoSeparator
            // 
            this.tsTaobaoSeparator.Name = "tsTaobaoSeparator";
            this.tsTaobaoSeparator.Size = new System.Drawing.Size(161, 6);
            // 
            // tsPaipai
            // 
            this.tsPaipai.AutoSize = false;
            this.tsPaipai.Image = global::Renrafen.ToolBox.Business.Properties.Resources.paipai_14;
            this.tsPaipai.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsPaipai.Name = "tsPaipai";
            this.tsPaipai.Size = new System.Drawing.Size(153, 22);
            this.tsPaipai.Text = "拍拍 订单";
            this.tsPaipai.ToolTipText = "下载并打印拍拍网店的订单";
            // 
            // tsJD
            // 
            this.tsJD.AutoSize = false;
            this.tsJD.Image = global::Renrafen.ToolBox.Business.Properties.Resources.jingdong;
            this.tsJD.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsJD.Name = "tsJD";
            this.tsJD.Size = new System.Drawing.Size(157, 22);
            this.tsJD.Text = "京东 订单";
            this.tsJD.ToolTipText = "下载并打印京东网店的订单";
            // 
            // tsJdSeparator
            // 
            this.tsJdSeparator.Name = "tsJdSeparator";
            this.tsJdSeparator.Size = new System.Drawing.Size(161, 6);
            // 
            // tsAmazon
            // 
            this.tsAmazon.Image = global::Renrafen.ToolBox.Business.Properties.Resources.amazon;
            this.tsAmazon.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAmazon.Name = "tsAmazon";
            this.tsAmazon.Size = new System.Drawing.Size(164, 22);
            this.tsAmazon.Text = "亚马逊 订单";
            this.tsAmazon.ToolTipText = "下载并打印亚马逊中国网店的订单";
            // 
            // tsSuning
            // 
            this.tsSuning.AutoSize = false;
            this.tsSuning.Image = global::Renrafen.ToolBox.Business.Properties.Resources.suning14;
            this.tsSuning.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSuning.Name = "tsSuning";
            this.tsSuning.Size = new System.Drawing.Size(164, 22);
            this.tsSuning.Text = "苏宁 订单";
            // 
            // tsVdian
            // 
            this.tsVdian.AutoSize = false;
            this.tsVdian.Image = global::Renrafen.ToolBox.Business.Properties.Resources.weidian1;
            this.tsVdian.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsVdian.Name = "tsVdian";
            this.tsVdian.Size = new System.Drawing.Size(176, 22);
            this.tsVdian.Text = "口袋微店 订单";
            this.tsVdian.ToolTipText = "下载并打印口袋购物微店的订单";
            // 
            // tsMLS
            // 
            this.tsMLS.AutoSize = false;
            this.tsMLS.Image = global::Renrafen.ToolBox.Business.Properties.Resources.美丽说_14;
            this.tsMLS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMLS.Name = "tsMLS";
            this.tsMLS.Size = new System.Drawing.Size(164, 22);
            this.tsMLS.Text = "美丽说 订单";
            this.tsMLS.ToolTipText = "下载并打印美丽说店铺的订单";
            // 
            // tsYHD
            // 
            this.tsYHD.Image = global::Renrafen.ToolBox.Business.Properties.Resources.yhd;
            this.tsYHD.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsYHD.Name = "tsYHD";
            this.tsYHD.Size = new System.Drawing.Size(164, 22);
            this.tsYHD.Text = "1号店 订单";
            // 
            // tsMenuZhe800
            // 
            this.tsMenuZhe800.AutoSize = false;
            this.tsMenuZhe800.Image = global::Renrafen.ToolBox.Business.Properties.Resources.zhe800_14;
            this.tsMenuZhe800.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMenuZhe800.Name = "tsMenuZhe800";
            this.tsMenuZhe800.Size = new System.Drawing.Size(164, 22);
            this.tsMenuZhe800.Text = "折800 订单";
            this.tsMenuZhe800.ToolTipText = "下载并打印 折800 网店上的订单";
            // 
            // tsMenuYouz
            // 
            this.tsMenuYouz.AutoSize = false;
            this.tsMenuYouz.Image = global::Renrafen.ToolBox.Business.Properties.Resources.youzan_14;
            this.tsMenuYouz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMenuYouz.Name = "tsMenuYouz";
            this.tsMenuYouz.Size = new System.Drawing.Size(164, 22);
            this.tsMenuYouz.Text = "有赞微店 订单";
            this.tsMenuYouz.ToolTipText = "下载并打印 有赞微店 上的订单";
            // 
            // tsMenuDangdang
            // 
            this.tsMenuDangdang.Image = global::Renrafen.ToolBox.Business.Properties.Resources.dangdang;
            this.tsMenuDangdang.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMenuDangdang.Name = "tsMenuDangdang";
            this.tsMenuDangdang.Size = new System.Drawing.Size(164, 22);
            this.tsMenuDangdang.Text = "当当 订单";
            // 
            // tsMenuMGJ
            // 
            this.tsMenuMGJ.Image = global::Renrafen.ToolBox.Business.Properties.Resources.mgj;
            this.tsMenuMGJ.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMenuMGJ.Name = "tsMenuMGJ";
            this.tsMenuMGJ.Size = new System.Drawing.Size(164, 22);
            this.tsMenuMGJ.Text = "蘑菇街 订单";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // tsOrderAny
            // 
            this.tsOrderAny.Image = global::Renrafen.ToolBox.Business.Properties.Resources.zyorder;
            this.tsOrderAny.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsOrderAny.Name = "tsOrderAny";
            this.tsOrderAny.Size = new System.Drawing.Size(164, 22);
            this.tsOrderAny.Text = "自由 订单";
            this.tsOrderAny.ToolTipText = "打印多多管家暂不支持的网店的订单，如微信订单";
            // 
            // tsItemCopy
            // 
            this.tsItemCopy.AutoToolTip = false;
            this.tsItemCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tsItemCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMoveToTB,
            this.tsMoveToPp,
            this.tsMoveToJingdong,
            this.tsMoveToAli});
            this.tsItemCopy.Image = global::Renrafen.ToolBox.Business.Properties.Resources.itemcopy_common;
            this.tsItemCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsItemCopy.Margin = new System.Windows.Forms.Padding(30, 20, 0, 35);
            this.tsItemCopy.Name = "tsItemCopy";
            this.tsItemCopy.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsItemCopy.ShowDropDownArrow = false;
            this.tsItemCopy.Size = new System.Drawing.Size(68, 84);
            this.tsItemCopy.Text = "商品搬家";
            this.tsItemCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsMoveToTB
            // 
            this.tsMoveToTB.Image = global::Renrafen.ToolBox.Business.Properties.Resources.taobao_14;
            this.tsMoveToTB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMoveToTB.Name = "tsMoveToTB";
            this.tsMoveToTB.Size = new System.Drawing.Size(169, 22);
            this.tsMoveToTB.Text = "搬到 淘宝/天猫店";
            this.tsMoveToTB.ToolTipText = "从 淘宝/天猫/拍拍/京东 网店搬商品到指定的 淘宝/天猫 网店";
            // 
            // tsMoveToPp
            // 
            this.tsMoveToPp.Image = global::Renrafen.ToolBox.Business.Properties.Resources.paipai_14;
            this.tsMoveToPp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMoveToPp.Name = "tsMoveToPp";
            this.tsMoveToPp.Size = new System.Drawing.Size(169, 22);
            this.tsMoveToPp.Text = "搬到 拍拍店";
            this.tsMoveToPp.ToolTipText = "从 淘宝/天猫/京东/拍拍 网店的商品搬到指定的 拍拍 网店";
            // 
            // tsMoveToJingdong
            // 
            this.tsMoveToJingdong.Image = global::Renrafen.ToolBox.Business.Properties.Resources.jingdong;
            this.tsMoveToJingdong.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMoveToJingdong.Name = "tsMoveToJingdong";
            this.tsMoveToJingdong.Size = new System.Drawing.Size(169, 22);
            this.tsMoveToJingdong.Text = "搬到 京东店";
            this.tsMoveToJingdong.ToolTipText = "从 淘宝/天猫/拍拍 网店搬商品到指定的 京东 网店";
            // 
            // tsMoveToAli
            // 
            this.tsMoveToAli.Image = global::Renrafen.ToolBox.Business.Properties.Resources.alibaba;
            this.tsMoveToAli.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMoveToAli.Name = "tsMoveToAli";
            this.tsMoveToAli.Size = new System.Drawing.Size(169, 22);
            this.tsMoveToAli.Text = "搬到 阿里巴巴店";
            this.tsMoveToAli.ToolTipText = "从 淘宝/天猫/阿里巴巴 网店搬商品到指定的 阿里巴巴 网店";
            // 
            // tsFindTool
            // 
            this.tsFindTool.Image = global::Renrafen.ToolBox.Business.Properties.Resources.importTool_old;
            this.tsFindTool.Margin = new System.Windows.Forms.Padding(30, 20, 0, 35);
            this.tsFindTool.Name = "tsFindTool";
            this.tsFindTool.Size = new System.Drawing.Size(68, 84);
            this.tsFindTool.Text = "工具中心";
            this.tsFindTool.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsFindTool.Click += new System.EventHandler(this.tsFindTool_Click);
            // 
            // tsImportItem
            // 
            this.tsImportItem.AutoToolTip = false;
            this.tsImportItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tsImportItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsImportToTb,
            this.tsImportToPp,
            this.tsImportToAli});
            this.tsImportItem.Image = global::Renrafen.ToolBox.Business.Properties.Resources.importTool_old;
            this.tsImportItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsImportItem.Margin = new System.Windows.Forms.Padding(30, 20, 0, 35);
            this.tsImportItem.Name = "tsImportItem";
            this.tsImportItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsImportItem.ShowDropDownArrow = false;
            this.tsImportItem.Size = new System.Drawing.Size(68, 84);
            this.tsImportItem.Text = "导入商品";
            this.tsImportItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsImportToTb
            // 
            this.tsImportToTb.Image = global::Renrafen.ToolBox.Business.Properties.Resources.taobao_14;
            this.tsImportToTb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsImportToTb.Name = "tsImportToTb";
            this.tsImportToTb.Size = new System.Drawing.Size(176, 22);
            this.tsImportToTb.Text = "导入到 淘宝店";
            this.tsImportToTb.ToolTipText = "将 淘宝/拍拍数据包 导入并上传到指定的 淘宝/天猫 网店中";
            // 
            // tsImportToPp
            // 
            this.tsImportToPp.Image = global::Renrafen.ToolBox.Business.Properties.Resources.paipai_14;
            this.tsImportToPp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsImportToPp.Name = "tsImportToPp";
            this.tsImportToPp.Size = new System.Drawing.Size(176, 22);
            this.tsImportToPp.Text = "导入到 拍拍店";
            this.tsImportToPp.ToolTipText = "将 淘宝/拍拍数据包 导入并上传到指定的 拍拍网店中";
            // 
            // tsImportToAli
            // 
            this.tsImportToAli.Image = global::Renrafen.ToolBox.Business.Properties.Resources.alibaba;
            this.tsImportToAli.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsImportToAli.Name = "tsImportToAli";
            this.tsImportToAli.Size = new System.Drawing.Size(176, 22);
            this.tsImportToAli.Text = "导入到 阿里巴巴店";
            this.tsImportToAli.ToolTipText = "将 阿里巴巴数据包 导入并上传到 阿里巴巴网店中";
            // 
            // tsBatchTool
            // 
            this.tsBatchTool.AutoToolTip = false;
            this.tsBatchTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tsBatchTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBatchEdit,
            this.tsBatchDel,
            this.tsBatchMobile,
            this.tsCreateVideo,
            this.tsSpliter,
            this.tsRepeatItemCheck,
            this.tsMakePackage});
            this.tsBatchTool.Image = global::Renrafen.ToolBox.Business.Properties.Resources.批量修改_old;
            this.tsBatchTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBatchTool.Margin = new System.Windows.Forms.Padding(30, 20, 0, 35);
            this.tsBatchTool.Name = "tsBatchTool";
            this.tsBatchTool.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsBatchTool.ShowDropDownArrow = false;
            this.tsBatchTool.Size = new System.Drawing.Size(68, 84);
            this.tsBatchTool.Text = "线上商品";
            this.tsBatchTool.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsBatchEdit
            // 
            this.tsBatchEdit.Image = global::Renrafen.ToolBox.Business.Properties.Resources._14_批量编辑;
            this.tsBatchEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBatchEdit.Name = "tsBatchEdit";
            this.tsBatchEdit.Size = new System.Drawing.Size(176, 22);
            this.tsBatchEdit.Text = "批量修改 商品";
            this.tsBatchEdit.ToolTipText = "批量修改 淘宝/天猫/拍拍 店的线上商品";
            // 
            // tsBatchDel
            // 
            this.tsBatchDel.Image = global::Renrafen.ToolBox.Business.Properties.Resources._14_批量删除;
            this.tsBatchDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBatchDel.Name = "tsBatchDel";
            this.tsBatchDel.Size = new System.Drawing.Size(176, 22);
            this.tsBatchDel.Text = "批量删除 商品";
            this.tsBatchDel.ToolTipText = "批量删除 淘宝/天猫/拍拍 店的线上商品";
            // 
            // tsBatchMobile
            // 
            this.tsBatchMobile.Image = global::Renrafen.ToolBox.Business.Properties.Resources._14_手机详情;
            this.tsBatchMobile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBatchMobile.Name = "tsBatchMobile";
            this.tsBatchMobile.Size = new System.Drawing.Size(176, 22);
            this.tsBatchMobile.Text = "批量生成 手机详情";
            this.tsBatchMobile.ToolTipText = "批量为 淘宝/天猫 店的线上商品生成手机详情";
            // 
            // tsCreateVideo
            // 
            this.tsCreateVideo.Image = global::Renrafen.ToolBox.Business.Properties.Resources._14_主图视频;
            this.tsCreateVideo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsCreateVideo.Name = "tsCreateVideo";
            this.tsCreateVideo.Size = new System.Drawing.Size(176, 22);
            this.tsCreateVideo.Text = "批量生成 主图视频";
            this.tsCreateVideo.ToolTipText = "根据 淘宝/天猫 商品的主图一键生成商品对应的主图视频";
            // 
            // tsSpliter
            // 
            this.tsSpliter.Name = "tsSpliter";
            this.tsSpliter.Size = new System.Drawing.Size(173, 6);
            // 
            // tsRepeatItemCheck
            // 
            this.tsRepeatItemCheck.Image = global::Renrafen.ToolBox.Business.Properties.Resources._14_重复商品;
            this.tsRepeatItemCheck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsRepeatItemCheck.Name = "tsRepeatItemCheck";
            this.tsRepeatItemCheck.Size = new System.Drawing.Size(176, 22);
            this.tsRepeatItemCheck.Text = "重复商品检测";
            this.tsRepeatItemCheck.ToolTipText = "检测并处理 淘宝/天猫/拍拍 店中的重复商品";
            // 
            // tsMakePackage
            // 
            this.tsMakePackage.Image = global::Renrafen.ToolBox.Business.Properties.Resources._14_制作数据包;
            this.tsMakePackage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMakePackage.Name = "tsMakePackage";
            this.tsMakePackage.Size = new System.Drawing.Size(176, 22);
            this.tsMakePackage.Text = "制作分销数据包";
            this.tsMakePackage.ToolTipText = "将 淘宝/天猫/拍拍 店中的商品制作成分销数据包，以分发给分销卖家上传";
            // 
            // picPromotion
            // 
            this.picPromotion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPromotion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPromotion.Location = new System.Drawing.Point(2, 21);
            this.picPromotion.Margin = new System.Windows.Forms.Padding(0);
            this.picPromotion.Name = "picPromotion";
            this.picPromotion.Size = new System.Drawing.Size(219, 139);
            this.picPromotion.TabIndex = 0;
            this.picPromotion.TabStop = false;
            this.picPromotion.Click += new System.EventHandler(this.picPromotion_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.EditValue = global::Renrafen.ToolBox.Business.Properties.Resources.亮灯提示;
            this.pictureBox1.Location = new System.Drawing.Point(11, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox1.Properties.ShowMenu = false;
            this.pictureBox1.Size = new System.Drawing.Size(22, 19);
            this.pictureBox1.TabIndex = 6;
            // 
            // tsWeidian
            // 
            this.tsWeidian.AutoSize = false;
            this.tsWeidian.Image = global::Renrafen.ToolBox.Business.Properties.Resources.weidian1;
            this.tsWeidian.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsWeidian.Name = "tsWeidian";
            this.tsWeidian.Size = new System.Drawing.Size(244, 22);
            this.tsWeidian.Text = "口袋微店 订单";
            this.tsWeidian.ToolTipText = "下载并打印口袋购物微店的订单";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = global::Renrafen.ToolBox.Business.Properties.Resources.taobao_14;
            this.toolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem1.Text = "搬到 淘宝/天猫";
            this.toolStripMenuItem1.ToolTipText = "从 淘宝/天猫/拍拍/京东 网店搬商品到指定的 淘宝/天猫 网店";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::Renrafen.ToolBox.Business.Properties.Resources.paipai_14;
            this.toolStripMenuItem2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem2.Text = "搬到 拍拍";
            this.toolStripMenuItem2.ToolTipText = "从 淘宝/天猫/京东/拍拍 网店的商品搬到指定的 拍拍 网店";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::Renrafen.ToolBox.Business.Properties.Resources.jingdong;
            this.toolStripMenuItem3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem3.Text = "搬到 京东";
            this.toolStripMenuItem3.ToolTipText = "从 淘宝/天猫/拍拍 网店搬商品到指定的 京东 网店";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = global::Renrafen.ToolBox.Business.Properties.Resources.alibaba;
            this.toolStripMenuItem4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItem4.Text = "搬到 阿里巴巴";
            this.toolStripMenuItem4.ToolTipText = "从 淘宝/天猫/阿里巴巴 网店搬商品到指定的 阿里巴巴 网店";
            // 
            // StartPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Name = "StartPageView";
            this.Size = new System.Drawing.Size(950, 600);
            ((System.ComponentModel.ISupportInitialize)(this.panelFeedBack)).EndInit();
            this.panelFeedBack.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxFeedBack)).EndInit();
            this.gbxFeedBack.ResumeLayout(false);
            this.gbxFeedBack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShop)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxOftenTools)).EndInit();
            this.gbxOftenTools.ResumeLayout(false);
            this.toolStripFun.ResumeLayout(false);
            this.toolStripFun.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNews)).EndInit();
            this.panelNews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxNewPubTools)).EndInit();
            this.gbxNewPubTools.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLatestUseTools)).EndInit();
            this.panelLatestUseTools.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxOtherTools)).EndInit();
            this.gbxOtherTools.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPromotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelFeedBack;
        private DevExpress.XtraEditors.GroupControl gbxFeedBack;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvShop;
        private DevExpress.XtraEditors.PanelControl panelLatestUseTools;
        private DevExpress.XtraEditors.GroupControl gbxOtherTools;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.GroupControl gbxNewPubTools;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private DevExpress.XtraEditors.PictureEdit pictureBox1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnAddNewShop;
        private System.Windows.Forms.DataGridViewImageColumn sysImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn sysId;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopName;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderVer;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderState;
        private System.Windows.Forms.DataGridViewTextBoxColumn deadLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateInfo;
        private System.Windows.Forms.DataGridViewLinkColumn goOrder;
        private System.Windows.Forms.DataGridViewLinkColumn viewEdit;
        private System.Windows.Forms.DataGridViewLinkColumn colRefresh;
        private System.Windows.Forms.DataGridViewLinkColumn delCol;
        private DevExpress.XtraEditors.PanelControl panelNews;
        private DevExpress.XtraEditors.SimpleButton btnRefreshShop;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private DevExpress.XtraEditors.GroupControl gbxOftenTools;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.ToolStrip toolStripFun;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripButton tsFindTool;
        private System.Windows.Forms.ToolStripMenuItem tsTaobao;
        private System.Windows.Forms.ToolStripMenuItem tsPaipai;
        private System.Windows.Forms.ToolStripMenuItem tsJD;
        private System.Windows.Forms.ToolStripMenuItem tsGYS;
        private System.Windows.Forms.ToolStripMenuItem tsAmazon;
        private System.Windows.Forms.ToolStripMenuItem tsSuning;
        private System.Windows.Forms.ToolStripMenuItem tsAlibaba;
        private System.Windows.Forms.ToolStripMenuItem tsWeidian;
        private System.Windows.Forms.ToolStripMenuItem tsVdian;
        private System.Windows.Forms.ToolStripMenuItem tsMLS;
        private System.Windows.Forms.ToolStripSeparator tsTaobaoSeparator;
        private System.Windows.Forms.ToolStripSeparator tsJdSeparator;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripDropDownButton tsItemCopy;
        private System.Windows.Forms.ToolStripMenuItem tsMoveToTB;
        private System.Windows.Forms.ToolStripMenuItem tsMoveToPp;
        private System.Windows.Forms.ToolStripMenuItem tsMoveToJingdong;
        private System.Windows.Forms.ToolStripMenuItem tsMoveToAli;
        private System.Windows.Forms.ToolStripDropDownButton tsImportItem;
        private System.Windows.Forms.ToolStripMenuItem tsImportToTb;
        private System.Windows.Forms.ToolStripMenuItem tsImportToPp;
        private System.Windows.Forms.ToolStripMenuItem tsImportToAli;
        private System.Windows.Forms.ToolStripDropDownButton tsBatchTool;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDel;
        private System.Windows.Forms.ToolStripMenuItem tsRepeatItemCheck;
        private System.Windows.Forms.ToolStripMenuItem tsBatchMobile;
        private System.Windows.Forms.ToolStripSeparator tsSpliter;
        private System.Windows.Forms.ToolStripMenuItem tsMakePackage;
        private System.Windows.Forms.ToolStripMenuItem tsCreateVideo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsOrderAny;
        private System.Windows.Forms.ToolStripMenuItem tsYHD;
        private System.Windows.Forms.ToolStripMenuItem tsMenuZhe800;
        private System.Windows.Forms.PictureBox picPromotion;
        private System.Windows.Forms.ToolStripMenuItem tsMenuMGJ;
        private System.Windows.Forms.ToolStripMenuItem tsMenuYouz;
        private System.Windows.Forms.ToolStripMenuItem tsMenuDangdang;

    }
}
