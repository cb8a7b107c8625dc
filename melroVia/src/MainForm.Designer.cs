namespace melroVia
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.browsweTab = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.browsweTab)).BeginInit();
            this.SuspendLayout();
            // 
            // browsweTab
            // 
            this.browsweTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browsweTab.Location = new System.Drawing.Point(0, 0);
            this.browsweTab.Name = "browsweTab";
            this.browsweTab.Size = new System.Drawing.Size(741, 520);
            this.browsweTab.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 520);
            this.Controls.Add(this.browsweTab);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.browsweTab)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl browsweTab;
    }
}
