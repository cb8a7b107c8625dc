/*
 * Shows a fixed-size dialog of checkboxes and a three-way time choice, loaded from and saved to
 * per-user config under the "DownloadSet" section. The constructor builds the controls, and then
 * InitView copies each stored value into them. btnSave_Click writes the values back and closes
 * with OK, while cancel closes with Cancel and writes nothing. Checking the effect-detail box
 * enables the off-sale option and the time choice, and unchecking it disables them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace CyvoRix.DDSSJ.View
{
    /// <summary>
    /// 拼多多 - 商品下载设置界面类
    /// </summary>
    public class DownloadSetView : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private Label label8;
        private Panel panel1;
        private RadioButton rdb30;
        private RadioButton rdb7;
        private RadioButton rdb1;
        private CheckBox ckbDownloadOffSale;
        private CheckBox ckbDownloadSellNum;
        private Label label2;
        private CheckBox ckbDownloadDetail;
        private Label label3;
        private CheckBox ckbItemCreatTime;
        private Label label4;
        private CheckBox checkBox1;
        private Label label1;
        private Label label5;
        private Label label6;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadSetView()
        {
            Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();

            // InitView must run after InitializeComponent, because it writes to the controls that
            // call creates.
            InitView();
        }

        /// <summary>
        /// 界面初始化加载
        /// </summary>
        public void InitView()
        {
            // Each flag is read from the "DownloadInfo" key of the "DownloadSet" section with an
            // empty default, and is turned into a bool by DataConvert.
            bool isDownloadOffSaleInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", string.Empty));
            ckbDownloadOffSale.Checked = isDownloadOffSaleInfo;

            bool isDownloadSellNumInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "SellNum", string.Empty));
            ckbDownloadSellNum.Checked = isDownloadSellNumInfo;

            bool isDownloadCreateTimeInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", string.Empty));
            ckbItemCreatTime.Checked = isDownloadCreateTimeInfo;

            bool isDownloadDetailInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", string.Empty));
            ckbDownloadDetail.Checked = isDownloadDetailInfo;
            ckbDownloadDetail_CheckedChanged(ckbDownloadDetail, EventArgs.Empty);

            // The time range is stored as a day-count string under "DownloadInfoTime"; an empty
            // value is treated as "1", so with no stored value rdb1 is selected.
            string time = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", string.Empty);
            if (string.IsNullOrEmpty(time))
            {
                time = "1";
            }

            // Only "1", "7" and "30" map to their own buttons; any other stored text also falls
            // back to rdb1, so exactly one button ends up checked.
            switch (time)
            {
                case "1":
                    rdb1.Checked = true;
                    break;
                case "7":
                    rdb7.Checked = true;
                    break;
                case "30":
                    rdb30.Checked = true;
                    break;
                default:
                    rdb1.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 保存下载设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checkbox states are stored as the text form of their bools via DataConvert.ToString,
            // the same form InitView converts back with DataConvert.ToBoolean.
            ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "SellNum", DataConvert.ToString(ckbDownloadSellNum.Checked));
            ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", DataConvert.ToString(ckbItemCreatTime.Checked));
            ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", DataConvert.ToString(ckbDownloadDetail.Checked));

            // The day count written matches the switch in InitView, e.g. choosing rdb7 stores "7",
            // and reopening the dialog checks rdb7 again; if no button is checked, the stored
            // range is left as it was.
            if (rdb1.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "1");
            }
            else if (rdb7.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "7");
            }
            else if (rdb30.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "30");
            }


            ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", DataConvert.ToString(ckbDownloadOffSale.Checked));
            // Setting DialogResult to OK lets a caller using ShowDialog tell a save from a cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 取消下载设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to config here, so the stored settings stay as they were before
            // the dialog opened.
            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }

        /// <summary>
        /// 下载商品效果明细checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckbDownloadDetail_CheckedChanged(object sender, EventArgs e)
        {
            // The off-sale option and the time range only apply to effect details, so this handler
            // enables them when ckbDownloadDetail is checked and disables them when it is not.
            if (ckbDownloadDetail.Checked)
            {
                ckbDownloadOffSale.Enabled = true;
                rdb1.Enabled = true;
                rdb30.Enabled = true;
                rdb7.Enabled = true;
            }
            else
            {
                ckbDownloadOffSale.Enabled = false;
                rdb1.Enabled = false;
                rdb30.Enabled = false;
                rdb7.Enabled = false;
            }
        }

        #region 非公共代码

        /// <summary>
        /// Releases the designer component container, if one exists, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's controls; panel1 groups the three radio buttons so they act as one
        /// exclusive choice, and checkBox1 is created checked and disabled, so the basic id, name
        /// and status option shows as selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdb30 = new System.Windows.Forms.RadioButton();
            this.rdb7 = new System.Windows.Forms.RadioButton();
            this.rdb1 = new System.Windows.Forms.RadioButton();
            this.ckbDownloadOffSale = new System.Windows.Forms.CheckBox();
            this.ckbDownloadSellNum = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckbDownloadDetail = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ckbItemCreatTime = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(355, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 89;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(269, 231);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 88;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(191, 12);
            this.label8.TabIndex = 90;
            this.label8.Text = "下载商品显示商品效果明细时间为:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdb30);
            this.panel1.Controls.Add(this.rdb7);
            this.panel1.Controls.Add(this.rdb1);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.ckbDownloadOffSale);
            this.panel1.Location = new System.Drawing.Point(40, 157);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(405, 61);
            this.panel1.TabIndex = 91;
            // 
            // rdb30
            // 
            this.rdb30.AutoSize = true;
            this.rdb30.Location = new System.Drawing.Point(334, 5);
            this.rdb30.Name = "rdb30";
            this.rdb30.Size = new System.Drawing.Size(71, 16);
            this.rdb30.TabIndex = 2;
            this.rdb30.TabStop = true;
            this.rdb30.Text = "最近30天";
            this.rdb30.UseVisualStyleBackColor = true;
            // 
            // rdb7
            // 
            this.rdb7.AutoSize = true;
            this.rdb7.Location = new System.Drawing.Point(263, 5);
            this.rdb7.Name = "rdb7";
            this.rdb7.Size = new System.Drawing.Size(65, 16);
            this.rdb7.TabIndex = 1;
            this.rdb7.TabStop = true;
            this.rdb7.Text = "最近7天";
            this.rdb7.UseVisualStyleBackColor = true;
            // 
            // rdb1
            // 
            this.rdb1.AutoSize = true;
            this.rdb1.Location = new System.Drawing.Point(210, 5);
            this.rdb1.Name = "rdb1";
            this.rdb1.Size = new System.Drawing.Size(47, 16);
            this.rdb1.TabIndex = 0;
            this.rdb1.TabStop = true;
            this.rdb1.Text = "昨天";
            this.rdb1.UseVisualStyleBackColor = true;
            // 
            // ckbDownloadOffSale
            // 
            this.ckbDownloadOffSale.AutoSize = true;
            this.ckbDownloadOffSale.Location = new System.Drawing.Point(5, 33);
            this.ckbDownloadOffSale.Name = "ckbDownloadOffSale";
            this.ckbDownloadOffSale.Size = new System.Drawing.Size(168, 16);
            this.ckbDownloadOffSale.TabIndex = 93;
            this.ckbDownloadOffSale.Text = "下载已下架商品的效果明细";
            this.ckbDownloadOffSale.UseVisualStyleBackColor = true;
            // 
            // ckbDownloadSellNum
            // 
            this.ckbDownloadSellNum.AutoSize = true;
            this.ckbDownloadSellNum.Location = new System.Drawing.Point(58, 81);
            this.ckbDownloadSellNum.Name = "ckbDownloadSellNum";
            this.ckbDownloadSellNum.Size = new System.Drawing.Size(96, 16);
            this.ckbDownloadSellNum.TabIndex = 95;
            this.ckbDownloadSellNum.Text = "下载商品销量";
            this.ckbDownloadSellNum.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 94;
            this.label2.Text = "B.";
            // 
            // ckbDownloadDetail
            // 
            this.ckbDownloadDetail.AutoSize = true;
            this.ckbDownloadDetail.Location = new System.Drawing.Point(58, 131);
            this.ckbDownloadDetail.Name = "ckbDownloadDetail";
            this.ckbDownloadDetail.Size = new System.Drawing.Size(120, 16);
            this.ckbDownloadDetail.TabIndex = 97;
            this.ckbDownloadDetail.Text = "下载商品效果明细";
            this.ckbDownloadDetail.UseVisualStyleBackColor = true;
            this.ckbDownloadDetail.CheckedChanged += new System.EventHandler(this.ckbDownloadDetail_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 96;
            this.label3.Text = "D.";
            // 
            // ckbItemCreatTime
            // 
            this.ckbItemCreatTime.AutoSize = true;
            this.ckbItemCreatTime.Location = new System.Drawing.Point(58, 106);
            this.ckbItemCreatTime.Name = "ckbItemCreatTime";
            this.ckbItemCreatTime.Size = new System.Drawing.Size(120, 16);
            this.ckbItemCreatTime.TabIndex = 99;
            this.ckbItemCreatTime.Text = "下载商品创建时间";
            this.ckbItemCreatTime.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 98;
            this.label4.Text = "C.";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(58, 55);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(204, 16);
            this.checkBox1.TabIndex = 101;
            this.checkBox1.Text = "下载商品ID、商品名称、商品状态";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 100;
            this.label1.Text = "A.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 102;
            this.label5.Text = "请选择下载的商品信息";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DarkViolet;
            this.label6.Location = new System.Drawing.Point(160, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(251, 12);
            this.label6.TabIndex = 103;
            this.label6.Text = "说明:选择下载的商品信息越少则下载速度越快";
            // 
            // DownloadSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(469, 277);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbItemCreatTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ckbDownloadDetail);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ckbDownloadSellNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载设置";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
