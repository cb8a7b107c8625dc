namespace CyvoRix.GroupRemind.View
{
    partial class GroupItemView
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.flpGroupInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.panelName = new System.Windows.Forms.Panel();
            this.lblGroupNum = new System.Windows.Forms.Label();
            this.linkDel = new System.Windows.Forms.LinkLabel();
            this.lblSellNem = new System.Windows.Forms.Label();
            this.lblItemId = new System.Windows.Forms.Label();
            this.linkName = new System.Windows.Forms.LinkLabel();
            this.picItem = new System.Windows.Forms.PictureBox();
            this.lblShop = new System.Windows.Forms.Label();
            this.linkCopy = new System.Windows.Forms.LinkLabel();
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
            this.panelName.Controls.Add(this.linkCopy);
            this.panelName.Controls.Add(this.lblShop);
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
            // lblGroupNum
            // 
            this.lblGroupNum.AutoSize = true;
            this.lblGroupNum.Location = new System.Drawing.Point(446, 7);
            this.lblGroupNum.Name = "lblGroupNum";
            this.lblGroupNum.Size = new System.Drawing.Size(41, 12);
            this.lblGroupNum.TabIndex = 5;
            this.lblGroupNum.Text = "label2";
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
            this.linkDel.Visible = false;
            this.linkDel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDel_LinkClicked);
            // 
            // lblSellNem
            // 
            this.lblSellNem.AutoSize = true;
            this.lblSellNem.Location = new System.Drawing.Point(399, 7);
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
            // lblShop
            // 
            this.lblShop.AutoSize = true;
            this.lblShop.Location = new System.Drawing.Point(596, 7);
            this.lblShop.Name = "lblShop";
            this.lblShop.Size = new System.Drawing.Size(29, 12);
            this.lblShop.TabIndex = 6;
            this.lblShop.Text = "店铺";
            // 
            // linkCopy
            // 
            this.linkCopy.AutoSize = true;
            this.linkCopy.Location = new System.Drawing.Point(325, 7);
            this.linkCopy.Name = "linkCopy";
            this.linkCopy.Size = new System.Drawing.Size(41, 12);
            this.linkCopy.TabIndex = 7;
            this.linkCopy.TabStop = true;
            this.linkCopy.Text = "复制ID";
            this.linkCopy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCopy_LinkClicked);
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

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flpGroupInfo;
        private System.Windows.Forms.Panel panelName;
        private System.Windows.Forms.Label lblSellNem;
        private System.Windows.Forms.Label lblItemId;
        private System.Windows.Forms.LinkLabel linkName;
        private System.Windows.Forms.PictureBox picItem;
        private System.Windows.Forms.LinkLabel linkDel;
        private System.Windows.Forms.Label lblGroupNum;
        private System.Windows.Forms.Label lblShop;
        private System.Windows.Forms.LinkLabel linkCopy;
    }
}
