namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class ImagePanel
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
            this.SuspendLayout();
            // 
            // ImagePanel
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ImagePanel";
            this.Size = new System.Drawing.Size(99, 16);
            this.SizeChanged += new System.EventHandler(this.ImagePanel_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
