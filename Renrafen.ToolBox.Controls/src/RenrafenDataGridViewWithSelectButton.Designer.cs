namespace Renrafen.ToolBox.Controls
{
    partial class RenrafenDataGridViewWithSelectButton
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkRevertSelect = new System.Windows.Forms.LinkLabel();
            this.lnkSelectNone = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.renrafenDataGridViewWithCheckBox1 = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.renrafenDataGridViewWithCheckBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lnkSelectAll.AutoSize = true;
            this.lnkSelectAll.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkSelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSelectAll.Location = new System.Drawing.Point(12, 96);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(33, 13);
            this.lnkSelectAll.TabIndex = 1;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "全选";
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
            // 
            // lnkRevertSelect
            // 
            this.lnkRevertSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lnkRevertSelect.AutoSize = true;
            this.lnkRevertSelect.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkRevertSelect.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRevertSelect.Location = new System.Drawing.Point(47, 96);
            this.lnkRevertSelect.Name = "lnkRevertSelect";
            this.lnkRevertSelect.Size = new System.Drawing.Size(33, 13);
            this.lnkRevertSelect.TabIndex = 2;
            this.lnkRevertSelect.TabStop = true;
            this.lnkRevertSelect.Text = "反选";
            this.lnkRevertSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRevertSelect_LinkClicked);
            // 
            // lnkSelectNone
            // 
            this.lnkSelectNone.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lnkSelectNone.AutoSize = true;
            this.lnkSelectNone.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkSelectNone.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSelectNone.Location = new System.Drawing.Point(82, 96);
            this.lnkSelectNone.Name = "lnkSelectNone";
            this.lnkSelectNone.Size = new System.Drawing.Size(46, 13);
            this.lnkSelectNone.TabIndex = 3;
            this.lnkSelectNone.TabStop = true;
            this.lnkSelectNone.Text = "全不选";
            this.lnkSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectNone_LinkClicked);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(138, 97);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(143, 12);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "共10条数据，您选中了3条";
            // 
            // renrafenDataGridViewWithCheckBox1
            // 
            this.renrafenDataGridViewWithCheckBox1.AllowUserToAddRows = false;
            this.renrafenDataGridViewWithCheckBox1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            this.renrafenDataGridViewWithCheckBox1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.renrafenDataGridViewWithCheckBox1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.renrafenDataGridViewWithCheckBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.renrafenDataGridViewWithCheckBox1.CheckBoxColumnVisible = true;
            this.renrafenDataGridViewWithCheckBox1.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.renrafenDataGridViewWithCheckBox1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.renrafenDataGridViewWithCheckBox1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.renrafenDataGridViewWithCheckBox1.DispalyTotalInfo = true;
            this.renrafenDataGridViewWithCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.renrafenDataGridViewWithCheckBox1.Name = "renrafenDataGridViewWithCheckBox1";
            this.renrafenDataGridViewWithCheckBox1.ReadOnly = true;
            this.renrafenDataGridViewWithCheckBox1.RowHeadersWidth = 65;
            this.renrafenDataGridViewWithCheckBox1.RowTemplate.Height = 18;
            this.renrafenDataGridViewWithCheckBox1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.renrafenDataGridViewWithCheckBox1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.renrafenDataGridViewWithCheckBox1.Size = new System.Drawing.Size(295, 86);
            this.renrafenDataGridViewWithCheckBox1.TabIndex = 0;
            // 
            // RenrafenDataGridViewWithSelectButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lnkSelectNone);
            this.Controls.Add(this.lnkRevertSelect);
            this.Controls.Add(this.lnkSelectAll);
            this.Controls.Add(this.renrafenDataGridViewWithCheckBox1);
            this.MinimumSize = new System.Drawing.Size(298, 122);
            this.Name = "RenrafenDataGridViewWithSelectButton";
            this.Size = new System.Drawing.Size(298, 122);
            this.SizeChanged += new System.EventHandler(this.RenrafenDataGridViewWithSelectButton_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.renrafenDataGridViewWithCheckBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private RenrafenDataGridViewWithCheckBox renrafenDataGridViewWithCheckBox1;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.LinkLabel lnkRevertSelect;
        private System.Windows.Forms.LinkLabel lnkSelectNone;
        private System.Windows.Forms.Label lblInfo;
    }
}
