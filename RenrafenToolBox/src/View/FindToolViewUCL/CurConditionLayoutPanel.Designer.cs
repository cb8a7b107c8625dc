namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class CurConditionLayoutPanel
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
            this.lnkClearCondition = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkClearCondition.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkClearCondition
            // 
            this.lnkClearCondition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkClearCondition.EditValue = "清除所有条件";
            this.lnkClearCondition.Location = new System.Drawing.Point(351, -1);
            this.lnkClearCondition.Name = "lnkClearCondition";
            this.lnkClearCondition.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkClearCondition.Properties.Appearance.Options.UseBackColor = true;
            this.lnkClearCondition.Properties.Appearance.Options.UseFont = true;
            this.lnkClearCondition.Properties.Appearance.Options.UseTextOptions = true;
            this.lnkClearCondition.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lnkClearCondition.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lnkClearCondition.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.lnkClearCondition.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lnkClearCondition.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lnkClearCondition.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lnkClearCondition.Properties.AppearanceDisabled.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lnkClearCondition.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkClearCondition.Properties.Click += new System.EventHandler(this.lnkClearCondition_LinkClicked);
            this.lnkClearCondition.Size = new System.Drawing.Size(83, 19);
            this.lnkClearCondition.TabIndex = 0;
            // 
            // CurConditionLayoutPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lnkClearCondition);
            this.Name = "CurConditionLayoutPanel";
            this.Size = new System.Drawing.Size(439, 21);
            ((System.ComponentModel.ISupportInitialize)(this.lnkClearCondition.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.HyperLinkEdit lnkClearCondition;
    }
}
