namespace CyvoRix.GroupRemind.View
{
    partial class OrderListView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyCatchUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPruIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPurOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsNewDownloadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNewUploadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsStockSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPurchaseIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPurchaseOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSaleOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSaleIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbLogisticsTmp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStockDeliveryTmpSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbStocksSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSysSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.flpInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSysSet = new System.Windows.Forms.Button();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnChoiceShop = new System.Windows.Forms.Button();
            this.lblTip = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.btnShowItem = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txbTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txbItemId = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnStopWork = new System.Windows.Forms.Button();
            this.btnStartWork = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            this.contextMenuOrder.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.flpInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "OfficeXP";
            // 
            // contextMenuOrderProduct
            // 
            this.contextMenuOrderProduct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyProductName});
            this.contextMenuOrderProduct.Name = "contextMenuOrderProduct";
            this.contextMenuOrderProduct.Size = new System.Drawing.Size(149, 26);
            // 
            // tsCopyProductName
            // 
            this.tsCopyProductName.Name = "tsCopyProductName";
            this.tsCopyProductName.Size = new System.Drawing.Size(148, 22);
            this.tsCopyProductName.Text = "复制商品名称";
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyCatchUrl});
            this.contextMenuOrder.Name = "contextMenuOrder";
            this.contextMenuOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuOrder.Size = new System.Drawing.Size(161, 26);
            // 
            // tsCopyCatchUrl
            // 
            this.tsCopyCatchUrl.Name = "tsCopyCatchUrl";
            this.tsCopyCatchUrl.Size = new System.Drawing.Size(160, 22);
            this.tsCopyCatchUrl.Text = "复制商品源链接";
            // 
            // tsPruIn
            // 
            this.tsPruIn.Name = "tsPruIn";
            this.tsPruIn.Size = new System.Drawing.Size(160, 22);
            this.tsPruIn.Text = "新建采购入库单";
            // 
            // tsPurOut
            // 
            this.tsPurOut.Name = "tsPurOut";
            this.tsPurOut.Size = new System.Drawing.Size(160, 22);
            this.tsPurOut.Text = "新建采购退货单";
            // 
            // tsSOut
            // 
            this.tsSOut.Name = "tsSOut";
            this.tsSOut.Size = new System.Drawing.Size(160, 22);
            this.tsSOut.Text = "新建销售出库单";
            // 
            // tsSIn
            // 
            this.tsSIn.Name = "tsSIn";
            this.tsSIn.Size = new System.Drawing.Size(160, 22);
            this.tsSIn.Text = "新建退货入库单";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(157, 6);
            // 
            // tsNewDownloadTask1
            // 
            this.tsNewDownloadTask1.Name = "tsNewDownloadTask1";
            this.tsNewDownloadTask1.Size = new System.Drawing.Size(160, 22);
            this.tsNewDownloadTask1.Text = "新建下载任务";
            // 
            // tsNewUploadTask1
            // 
            this.tsNewUploadTask1.Name = "tsNewUploadTask1";
            this.tsNewUploadTask1.Size = new System.Drawing.Size(160, 22);
            this.tsNewUploadTask1.Text = "新建上传任务";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem13.Text = "新建网店";
            // 
            // tsStockSearch
            // 
            this.tsStockSearch.AutoSize = false;
            this.tsStockSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsStockSearch.Name = "tsStockSearch";
            this.tsStockSearch.Size = new System.Drawing.Size(170, 22);
            this.tsStockSearch.Text = "库存查询";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(121, 6);
            // 
            // tsPurchaseIn
            // 
            this.tsPurchaseIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsPurchaseIn.Name = "tsPurchaseIn";
            this.tsPurchaseIn.Size = new System.Drawing.Size(124, 22);
            this.tsPurchaseIn.Text = "采购入库";
            // 
            // tsPurchaseOut
            // 
            this.tsPurchaseOut.Name = "tsPurchaseOut";
            this.tsPurchaseOut.Size = new System.Drawing.Size(124, 22);
            this.tsPurchaseOut.Text = "采购退货";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(121, 6);
            // 
            // tsSaleOut
            // 
            this.tsSaleOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSaleOut.Name = "tsSaleOut";
            this.tsSaleOut.Size = new System.Drawing.Size(124, 22);
            this.tsSaleOut.Text = "销售出库";
            // 
            // tsSaleIn
            // 
            this.tsSaleIn.Name = "tsSaleIn";
            this.tsSaleIn.Size = new System.Drawing.Size(124, 22);
            this.tsSaleIn.Text = "销售退货";
            // 
            // tsbLogisticsTmp
            // 
            this.tsbLogisticsTmp.AutoSize = false;
            this.tsbLogisticsTmp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbLogisticsTmp.Name = "tsbLogisticsTmp";
            this.tsbLogisticsTmp.Size = new System.Drawing.Size(170, 22);
            this.tsbLogisticsTmp.Text = "快递单模板设置";
            this.tsbLogisticsTmp.ToolTipText = "个性化设置可供打印的快递单模板";
            // 
            // tsmStockDeliveryTmpSet
            // 
            this.tsmStockDeliveryTmpSet.Name = "tsmStockDeliveryTmpSet";
            this.tsmStockDeliveryTmpSet.Size = new System.Drawing.Size(160, 22);
            this.tsmStockDeliveryTmpSet.Text = "发货单模板设置";
            // 
            // tsbStocksSetting
            // 
            this.tsbStocksSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStocksSetting.Name = "tsbStocksSetting";
            this.tsbStocksSetting.Size = new System.Drawing.Size(160, 22);
            this.tsbStocksSetting.Text = "进销存设置";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(157, 6);
            // 
            // tsbSysSetting
            // 
            this.tsbSysSetting.Name = "tsbSysSetting";
            this.tsbSysSetting.Size = new System.Drawing.Size(160, 22);
            this.tsbSysSetting.Text = "系统设置";
            this.tsbSysSetting.ToolTipText = "系统设置";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.4375F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.5625F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel1.Controls.Add(this.comboBox1, 4, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.comboBox1, 3);
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(52, 40);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(47, 20);
            this.comboBox1.TabIndex = 41;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton1.Location = new System.Drawing.Point(113, 51);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(84, 23);
            this.simpleButton1.TabIndex = 40;
            this.simpleButton1.Text = "查询";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 8;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.4375F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.5625F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel4.Controls.Add(this.comboBox2, 4, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.SetColumnSpan(this.comboBox2, 3);
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(52, 40);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(47, 20);
            this.comboBox2.TabIndex = 41;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton2.Location = new System.Drawing.Point(862, 131);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(84, 23);
            this.simpleButton2.TabIndex = 40;
            this.simpleButton2.Text = "查询";
            // 
            // flpInfo
            // 
            this.flpInfo.AutoScroll = true;
            this.flpInfo.BackColor = System.Drawing.SystemColors.Window;
            this.flpInfo.Controls.Add(this.panel1);
            this.flpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpInfo.Location = new System.Drawing.Point(0, 0);
            this.flpInfo.Name = "flpInfo";
            this.flpInfo.Size = new System.Drawing.Size(965, 556);
            this.flpInfo.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSysSet);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Controls.Add(this.btnChoiceShop);
            this.panel1.Controls.Add(this.lblTip);
            this.panel1.Controls.Add(this.panelColor);
            this.panel1.Controls.Add(this.btnShowItem);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txbTime);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txbItemId);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.btnAddItem);
            this.panel1.Controls.Add(this.btnStopWork);
            this.panel1.Controls.Add(this.btnStartWork);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(959, 43);
            this.panel1.TabIndex = 0;
            // 
            // btnSysSet
            // 
            this.btnSysSet.Location = new System.Drawing.Point(894, 9);
            this.btnSysSet.Name = "btnSysSet";
            this.btnSysSet.Size = new System.Drawing.Size(75, 23);
            this.btnSysSet.TabIndex = 82;
            this.btnSysSet.Text = "系统设置";
            this.btnSysSet.UseVisualStyleBackColor = true;
            this.btnSysSet.Click += new System.EventHandler(this.btnSysSet_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Location = new System.Drawing.Point(111, 13);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(372, 14);
            this.labelControl7.TabIndex = 81;
            this.labelControl7.Text = "待成团的商品订单将显示在以下列表中，没有待成团商品订单则不显示";
            // 
            // btnChoiceShop
            // 
            this.btnChoiceShop.Location = new System.Drawing.Point(3, 9);
            this.btnChoiceShop.Name = "btnChoiceShop";
            this.btnChoiceShop.Size = new System.Drawing.Size(102, 23);
            this.btnChoiceShop.TabIndex = 12;
            this.btnChoiceShop.Text = "选择待检测店铺";
            this.btnChoiceShop.UseVisualStyleBackColor = true;
            this.btnChoiceShop.Click += new System.EventHandler(this.btnChoiceShop_Click);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(750, 15);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(29, 12);
            this.lblTip.TabIndex = 11;
            this.lblTip.Text = "分钟";
            // 
            // panelColor
            // 
            this.panelColor.BackColor = System.Drawing.Color.Black;
            this.panelColor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelColor.Location = new System.Drawing.Point(0, 42);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(959, 1);
            this.panelColor.TabIndex = 10;
            // 
            // btnShowItem
            // 
            this.btnShowItem.Location = new System.Drawing.Point(842, 6);
            this.btnShowItem.Name = "btnShowItem";
            this.btnShowItem.Size = new System.Drawing.Size(114, 23);
            this.btnShowItem.TabIndex = 4;
            this.btnShowItem.Text = "查看检测中商品";
            this.btnShowItem.UseVisualStyleBackColor = true;
            this.btnShowItem.Visible = false;
            this.btnShowItem.Click += new System.EventHandler(this.btnShowItem_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(572, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "秒";
            // 
            // txbTime
            // 
            this.txbTime.Location = new System.Drawing.Point(541, 12);
            this.txbTime.Name = "txbTime";
            this.txbTime.Size = new System.Drawing.Size(30, 21);
            this.txbTime.TabIndex = 7;
            this.txbTime.Text = "300";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(484, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "刷新间隔：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(892, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "商品ID：";
            this.label1.Visible = false;
            // 
            // txbItemId
            // 
            this.txbItemId.Location = new System.Drawing.Point(856, 11);
            this.txbItemId.Name = "txbItemId";
            this.txbItemId.Size = new System.Drawing.Size(100, 21);
            this.txbItemId.TabIndex = 4;
            this.txbItemId.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(856, 17);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(99, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "选择店铺商品ID";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnAddItem
            // 
            this.btnAddItem.Location = new System.Drawing.Point(870, 17);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(75, 23);
            this.btnAddItem.TabIndex = 2;
            this.btnAddItem.Text = "添 加";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Visible = false;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnStopWork
            // 
            this.btnStopWork.Location = new System.Drawing.Point(676, 10);
            this.btnStopWork.Name = "btnStopWork";
            this.btnStopWork.Size = new System.Drawing.Size(75, 23);
            this.btnStopWork.TabIndex = 1;
            this.btnStopWork.Text = "停止刷新";
            this.btnStopWork.UseVisualStyleBackColor = true;
            this.btnStopWork.Click += new System.EventHandler(this.btnStopWork_Click);
            // 
            // btnStartWork
            // 
            this.btnStartWork.Location = new System.Drawing.Point(595, 10);
            this.btnStartWork.Name = "btnStartWork";
            this.btnStartWork.Size = new System.Drawing.Size(75, 23);
            this.btnStartWork.TabIndex = 0;
            this.btnStartWork.Text = "开始刷新";
            this.btnStartWork.UseVisualStyleBackColor = true;
            this.btnStartWork.Click += new System.EventHandler(this.btnStartWork_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flpInfo);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 556);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.contextMenuOrderProduct.ResumeLayout(false);
            this.contextMenuOrder.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.flpInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPruIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurOut;
        private System.Windows.Forms.ToolStripMenuItem tsSOut;
        private System.Windows.Forms.ToolStripMenuItem tsSIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsNewDownloadTask1;
        private System.Windows.Forms.ToolStripMenuItem tsNewUploadTask1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsStockSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsSaleOut;
        private System.Windows.Forms.ToolStripMenuItem tsSaleIn;
        private System.Windows.Forms.ToolStripMenuItem tsbLogisticsTmp;
        private System.Windows.Forms.ToolStripMenuItem tsmStockDeliveryTmpSet;
        private System.Windows.Forms.ToolStripMenuItem tsbStocksSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem tsbSysSetting;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.ToolStripMenuItem tsCopyCatchUrl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.ComboBox comboBox2;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.FlowLayoutPanel flpInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnStartWork;
        private System.Windows.Forms.Button btnStopWork;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.TextBox txbItemId;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Button btnShowItem;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Button btnChoiceShop;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private System.Windows.Forms.Button btnSysSet;
    }
}
