namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class ConditionLayoutPanel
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "ConditionLayoutPanel";
            this.Size = new System.Drawing.Size(439, 21);
            this.ResumeLayout(false);
        }
    }
}
