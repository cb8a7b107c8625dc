namespace CyvoRix.RankingCategory.View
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
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCategory1 = new System.Windows.Forms.ComboBox();
            this.cmbCategory2 = new System.Windows.Forms.ComboBox();
            this.cmbCategory3 = new System.Windows.Forms.ComboBox();
            this.rdoGoodsId = new System.Windows.Forms.RadioButton();
            this.rdoGoodsName = new System.Windows.Forms.RadioButton();
            this.txtRanking = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKeyWord = new System.Windows.Forms.TextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dgvRecord = new System.Windows.Forms.DataGridView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.lblPage = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecord)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.cmbCategory1);
            this.panelTop.Controls.Add(this.cmbCategory2);
            this.panelTop.Controls.Add(this.cmbCategory3);
            this.panelTop.Controls.Add(this.rdoGoodsId);
            this.panelTop.Controls.Add(this.rdoGoodsName);
            this.panelTop.Controls.Add(this.txtRanking);
            this.panelTop.Controls.Add(this.btnSearch);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.txtKeyWord);
            this.panelTop.Controls.Add(this.btnFilter);
            this.panelTop.Controls.Add(this.btnDelete);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(965, 72);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Text = "类目：";
            // 
            // cmbCategory1
            // 
            this.cmbCategory1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory1.Location = new System.Drawing.Point(55, 10);
            this.cmbCategory1.Name = "cmbCategory1";
            this.cmbCategory1.Size = new System.Drawing.Size(110, 20);
            this.cmbCategory1.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // cmbCategory2
            // 
            this.cmbCategory2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory2.Location = new System.Drawing.Point(175, 10);
            this.cmbCategory2.Name = "cmbCategory2";
            this.cmbCategory2.Size = new System.Drawing.Size(110, 20);
            this.cmbCategory2.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // cmbCategory3
            // 
            this.cmbCategory3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory3.Location = new System.Drawing.Point(295, 10);
            this.cmbCategory3.Name = "cmbCategory3";
            this.cmbCategory3.Size = new System.Drawing.Size(110, 20);
            // 
            // rdoGoodsId
            // 
            this.rdoGoodsId.Checked = true;
            this.rdoGoodsId.Location = new System.Drawing.Point(420, 12);
            this.rdoGoodsId.Name = "rdoGoodsId";
            this.rdoGoodsId.Size = new System.Drawing.Size(65, 16);
            this.rdoGoodsId.Text = "商品ID";
            // 
            // rdoGoodsName
            // 
            this.rdoGoodsName.Location = new System.Drawing.Point(490, 12);
            this.rdoGoodsName.Name = "rdoGoodsName";
            this.rdoGoodsName.Size = new System.Drawing.Size(80, 16);
            this.rdoGoodsName.Text = "商品名称";
            // 
            // txtRanking
            // 
            this.txtRanking.Location = new System.Drawing.Point(575, 10);
            this.txtRanking.Name = "txtRanking";
            this.txtRanking.Size = new System.Drawing.Size(200, 21);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(785, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 25);
            this.btnSearch.Text = "查询排名";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 46);
            this.label2.Name = "label2";
            this.label2.Text = "历史筛选：";
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Location = new System.Drawing.Point(80, 42);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new System.Drawing.Size(200, 21);
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(290, 40);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(70, 25);
            this.btnFilter.Text = "筛选";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(370, 40);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 25);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dgvRecord
            // 
            this.dgvRecord.AllowUserToAddRows = false;
            this.dgvRecord.ReadOnly = true;
            this.dgvRecord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecord.ColumnCount = 10;
            this.dgvRecord.Columns[0].HeaderText = "商品ID";
            this.dgvRecord.Columns[1].HeaderText = "商品名称";
            this.dgvRecord.Columns[1].Width = 220;
            this.dgvRecord.Columns[2].HeaderText = "类目";
            this.dgvRecord.Columns[2].Width = 150;
            this.dgvRecord.Columns[3].HeaderText = "一级排名";
            this.dgvRecord.Columns[4].HeaderText = "二级排名";
            this.dgvRecord.Columns[5].HeaderText = "三级排名";
            this.dgvRecord.Columns[6].HeaderText = "拼团价";
            this.dgvRecord.Columns[7].HeaderText = "单买价";
            this.dgvRecord.Columns[8].HeaderText = "销量";
            this.dgvRecord.Columns[9].HeaderText = "查询时间";
            this.dgvRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecord.Name = "dgvRecord";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnPrev);
            this.panelBottom.Controls.Add(this.btnNext);
            this.panelBottom.Controls.Add(this.lblPage);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(965, 36);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(10, 5);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(70, 25);
            this.btnPrev.Text = "上一页";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(90, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(70, 25);
            this.btnNext.Text = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(175, 11);
            this.lblPage.Name = "lblPage";
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvRecord);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 583);
            this.Load += new System.EventHandler(this.OrderListView_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecord)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCategory1;
        private System.Windows.Forms.ComboBox cmbCategory2;
        private System.Windows.Forms.ComboBox cmbCategory3;
        private System.Windows.Forms.RadioButton rdoGoodsId;
        private System.Windows.Forms.RadioButton rdoGoodsName;
        private System.Windows.Forms.TextBox txtRanking;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtKeyWord;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.DataGridView dgvRecord;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblPage;
    }
}
