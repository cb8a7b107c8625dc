namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class SimpleToolControl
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
            this.pic = new DevExpress.XtraEditors.PictureEdit();
            this.lbl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pic.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pic
            // 
            this.pic.Location = new System.Drawing.Point(1, 2);
            this.pic.Name = "pic";
            this.pic.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pic.Properties.Appearance.Options.UseBackColor = true;
            this.pic.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pic.Properties.ShowMenu = false;
            this.pic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pic.Size = new System.Drawing.Size(16, 16);
            this.pic.TabIndex = 0;
            this.pic.Click += new System.EventHandler(this.pic_Click);
            // 
            // lbl
            // 
            this.lbl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Appearance.Options.UseBackColor = true;
            this.lbl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl.Location = new System.Drawing.Point(22, 3);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(48, 14);
            this.lbl.TabIndex = 1;
            this.lbl.Text = "工具名称";
            this.lbl.Click += new System.EventHandler(this.lbl_Click);
            // 
            // SimpleToolControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.pic);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "SimpleToolControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.Click += new System.EventHandler(this.SimpleToolControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pic.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pic;
        private DevExpress.XtraEditors.LabelControl lbl;

    }
}
