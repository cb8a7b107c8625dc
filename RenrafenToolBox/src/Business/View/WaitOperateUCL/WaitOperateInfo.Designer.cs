namespace Renrafen.ToolBox.Business.View.WaitOperateUCL
{
    partial class WaitOperateInfo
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblIndex = new System.Windows.Forms.Label();
            this.lnkGoOperate = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblInfo.Location = new System.Drawing.Point(26, 5);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(29, 12);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "信息";
            this.lblInfo.Click += new System.EventHandler(this.lblInfo_Click);
            this.lblInfo.SizeChanged += new System.EventHandler(this.lblInfo_SizeChanged);
            // 
            // lblIndex
            // 
            this.lblIndex.BackColor = System.Drawing.Color.Peru;
            this.lblIndex.ForeColor = System.Drawing.Color.White;
            this.lblIndex.Location = new System.Drawing.Point(1, 4);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(21, 14);
            this.lblIndex.TabIndex = 2;
            this.lblIndex.Text = "1";
            this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkGoOperate
            // 
            this.lnkGoOperate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGoOperate.Image = global::Renrafen.ToolBox.Business.Properties.Resources.goOperate;
            this.lnkGoOperate.Location = new System.Drawing.Point(576, 3);
            this.lnkGoOperate.Margin = new System.Windows.Forms.Padding(0);
            this.lnkGoOperate.Name = "lnkGoOperate";
            this.lnkGoOperate.Size = new System.Drawing.Size(65, 20);
            this.lnkGoOperate.TabIndex = 1;
            this.lnkGoOperate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGoOperate_LinkClicked);
            this.lnkGoOperate.Click += new System.EventHandler(this.lnkGoOperate_Click);
            // 
            // WaitOperateInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblIndex);
            this.Controls.Add(this.lnkGoOperate);
            this.Controls.Add(this.lblInfo);
            this.Name = "WaitOperateInfo";
            this.Size = new System.Drawing.Size(644, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.LinkLabel lnkGoOperate;
        private System.Windows.Forms.Label lblIndex;
    }
}
