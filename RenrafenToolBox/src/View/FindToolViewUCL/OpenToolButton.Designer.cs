namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class OpenToolButton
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
            this.btnOpenTool = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSetup = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnOpenTool
            // 
            this.btnOpenTool.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenTool.Location = new System.Drawing.Point(1, 6);
            this.btnOpenTool.Name = "btnOpenTool";
            this.btnOpenTool.Size = new System.Drawing.Size(74, 23);
            this.btnOpenTool.TabIndex = 7;
            this.btnOpenTool.Text = "立即使用";
            this.btnOpenTool.Click += new System.EventHandler(this.btnOpenTool_Click);
            // 
            // btnReSetup
            // 
            this.btnReSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReSetup.Location = new System.Drawing.Point(39, 6);
            this.btnReSetup.Name = "btnReSetup";
            this.btnReSetup.Size = new System.Drawing.Size(37, 23);
            this.btnReSetup.TabIndex = 8;
            this.btnReSetup.Text = "重装";
            this.btnReSetup.Visible = false;
            this.btnReSetup.Click += new System.EventHandler(this.btnReSetup_Click);
            // 
            // OpenToolButton
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnReSetup);
            this.Controls.Add(this.btnOpenTool);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "OpenToolButton";
            this.Size = new System.Drawing.Size(77, 39);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOpenTool;
        private DevExpress.XtraEditors.SimpleButton btnReSetup;
    }
}
