/*
 * Edits per-user download options kept in the shared user config under the DownloadSet section:
 * three product-info flags under DownloadInfo, plus an off-sale flag and a detail period of 1, 7
 * or 30 days. The constructor builds the controls, then InitView loads the stored values into
 * them, so the form opens showing what was last saved. Saving writes the controls back through
 * SetUserConfig and closes with OK. Cancel closes without writing. The off-sale box and the period
 * radios are enabled only while the detail box is checked.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CyvoRix.SPGL.View
{
	/// <summary>
	/// Callers can read DialogResult: OK is set only after btnSave_Click has written every setting,
	/// and Cancel comes from the cancel button or from closing a modal form by its frame.
	/// </summary>
	public class DownloadSetView : Form
	{
		private IContainer components;
		private SimpleButton btnCancel;
		private SimpleButton btnSave;
		private Label label8;
		private Panel panel1;
		/// <summary>
		/// rdb1, rdb7 and rdb30 share panel1 as their parent, so WinForms treats them as one
		/// exclusive radio group.
		/// </summary>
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
		public DownloadSetView()
		{
			// The icon is assigned before layout and comes from ToolServer's shared toolbox icon.
			this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
			this.InitializeComponent();
			// InitView must run after InitializeComponent, because it sets controls created there.
			this.InitView();
		}
		public void InitView()
		{
			// Each flag is read as a string and converted by DataConvert.ToBoolean, with an empty
			// string as the default for a key that was never saved, so the starting checked state
			// depends on how that converter handles empty text.
			bool isDownloadOffSaleInfo = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", ""));
			this.ckbDownloadOffSale.Checked = isDownloadOffSaleInfo;
			bool isDownloadSellNumInfo = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "SellNum", ""));
			this.ckbDownloadSellNum.Checked = isDownloadSellNumInfo;
			bool isDownloadCreateTimeInfo = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", ""));
			this.ckbItemCreatTime.Checked = isDownloadCreateTimeInfo;
			// Setting this box raises ckbDownloadDetail_CheckedChanged when the new value differs
			// from the current one, which enables or disables the detail options.
			bool isDownloadDetailInfo = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", ""));
			this.ckbDownloadDetail.Checked = isDownloadDetailInfo;
			// The explicit call covers the case the event misses: if the stored value is false,
			// the box is already unchecked, CheckedChanged does not fire, and without this call
			// the detail options would stay enabled.
			this.ckbDownloadDetail_CheckedChanged(this.ckbDownloadDetail, EventArgs.Empty);
			// The period is kept under its own subsection, DownloadInfoTime, separate from the
			// DownloadInfo flags.
			string time = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "");
			// A missing period falls back to "1". Any other unknown value also selects yesterday
			// through the default branch, e.g. a stored "14" checks rdb1.
			if (string.IsNullOrEmpty(time))
			{
				time = "1";
			}
			// Each case returns immediately, so exactly one radio ends up checked and nothing
			// after the switch runs.
			switch (time)
			{
			case "1":
				this.rdb1.Checked = true;
				return;
			case "7":
				this.rdb7.Checked = true;
				return;
			case "30":
				this.rdb30.Checked = true;
				return;
			default:
				this.rdb1.Checked = true;
				return;
			}
		}
		/// <summary>
		/// The keys written here are the same ones InitView reads, and values pass through
		/// DataConvert.ToString, so saving and reopening restores the same state. The off-sale flag
		/// and period are written even when the detail box is unchecked, which keeps their last
		/// values for when it is checked again.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "SellNum", Renrafen.CommonUtil.DataConvert.ToString(this.ckbDownloadSellNum.Checked));
			Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", Renrafen.CommonUtil.DataConvert.ToString(this.ckbItemCreatTime.Checked));
			Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", Renrafen.CommonUtil.DataConvert.ToString(this.ckbDownloadDetail.Checked));
			// The radios form one group, so at most one branch writes. If none is checked, the
			// stored period is left as it was.
			if (this.rdb1.Checked)
			{
				Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "1");
			}
			else
			{
				if (this.rdb7.Checked)
				{
					Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "7");
				}
				else
				{
					if (this.rdb30.Checked)
					{
						Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "30");
					}
				}
			}
			Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", Renrafen.CommonUtil.DataConvert.ToString(this.ckbDownloadOffSale.Checked));
			// OK tells the caller that new settings were stored.
			this.DialogResult = DialogResult.OK;
			base.Close();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			base.Close();
		}
		/// <summary>
		/// Off-sale details and the period apply only to the detail download, so their enabled
		/// state follows this box.
		/// </summary>
		private void ckbDownloadDetail_CheckedChanged(object sender, EventArgs e)
		{
			// Disabling leaves a control's Checked value unchanged, so unchecking detail does not
			// clear the off-sale box or the period, and both are still saved.
			if (this.ckbDownloadDetail.Checked)
			{
				this.ckbDownloadOffSale.Enabled = true;
				this.rdb1.Enabled = true;
				this.rdb30.Enabled = true;
				this.rdb7.Enabled = true;
				return;
			}
			this.ckbDownloadOffSale.Enabled = false;
			this.rdb1.Enabled = false;
			this.rdb30.Enabled = false;
			this.rdb7.Enabled = false;
		}
		/// <summary>
		/// Form.Dispose in the base class also disposes the child controls added in
		/// InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// checkBox1 is fixed as checked and disabled, since ID, name and status are always
		/// downloaded. panel1 groups the detail options.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new SimpleButton();
			this.btnSave = new SimpleButton();
			this.label8 = new Label();
			this.panel1 = new Panel();
			this.rdb30 = new RadioButton();
			this.rdb7 = new RadioButton();
			this.rdb1 = new RadioButton();
			this.ckbDownloadOffSale = new CheckBox();
			this.ckbDownloadSellNum = new CheckBox();
			this.label2 = new Label();
			this.ckbDownloadDetail = new CheckBox();
			this.label3 = new Label();
			this.ckbItemCreatTime = new CheckBox();
			this.label4 = new Label();
			this.checkBox1 = new CheckBox();
			this.label1 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
		
			
			this.btnCancel.Location = new Point(355, 230);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 89;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
		
			
			this.btnSave.Location = new Point(269, 231);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 88;
			this.btnSave.Text = "确定";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
		
			
			this.label8.AutoSize = true;
			this.label8.Location = new Point(3, 7);
			this.label8.Name = "label8";
			this.label8.Size = new Size(191, 12);
			this.label8.TabIndex = 90;
			this.label8.Text = "下载商品显示商品效果明细时间为:";
		
			
			this.panel1.Controls.Add(this.rdb30);
			this.panel1.Controls.Add(this.rdb7);
			this.panel1.Controls.Add(this.rdb1);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.ckbDownloadOffSale);
			this.panel1.Location = new Point(40, 157);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(405, 61);
			this.panel1.TabIndex = 91;
		
			
			this.rdb30.AutoSize = true;
			this.rdb30.Location = new Point(334, 5);
			this.rdb30.Name = "rdb30";
			this.rdb30.Size = new Size(71, 16);
			this.rdb30.TabIndex = 2;
			this.rdb30.TabStop = true;
			this.rdb30.Text = "最近30天";
			this.rdb30.UseVisualStyleBackColor = true;
		
			
			this.rdb7.AutoSize = true;
			this.rdb7.Location = new Point(263, 5);
			this.rdb7.Name = "rdb7";
			this.rdb7.Size = new Size(65, 16);
			this.rdb7.TabIndex = 1;
			this.rdb7.TabStop = true;
			this.rdb7.Text = "最近7天";
			this.rdb7.UseVisualStyleBackColor = true;
		
			
			this.rdb1.AutoSize = true;
			this.rdb1.Location = new Point(210, 5);
			this.rdb1.Name = "rdb1";
			this.rdb1.Size = new Size(47, 16);
			this.rdb1.TabIndex = 0;
			this.rdb1.TabStop = true;
			this.rdb1.Text = "昨天";
			this.rdb1.UseVisualStyleBackColor = true;
		
			
			this.ckbDownloadOffSale.AutoSize = true;
			this.ckbDownloadOffSale.Location = new Point(5, 33);
			this.ckbDownloadOffSale.Name = "ckbDownloadOffSale";
			this.ckbDownloadOffSale.Size = new Size(168, 16);
			this.ckbDownloadOffSale.TabIndex = 93;
			this.ckbDownloadOffSale.Text = "下载已下架商品的效果明细";
			this.ckbDownloadOffSale.UseVisualStyleBackColor = true;
		
			
			this.ckbDownloadSellNum.AutoSize = true;
			this.ckbDownloadSellNum.Location = new Point(58, 81);
			this.ckbDownloadSellNum.Name = "ckbDownloadSellNum";
			this.ckbDownloadSellNum.Size = new Size(96, 16);
			this.ckbDownloadSellNum.TabIndex = 95;
			this.ckbDownloadSellNum.Text = "下载商品销量";
			this.ckbDownloadSellNum.UseVisualStyleBackColor = true;
		
			
			this.label2.AutoSize = true;
			this.label2.Location = new Point(42, 82);
			this.label2.Name = "label2";
			this.label2.Size = new Size(17, 12);
			this.label2.TabIndex = 94;
			this.label2.Text = "B.";
		
			
			this.ckbDownloadDetail.AutoSize = true;
			this.ckbDownloadDetail.Location = new Point(58, 131);
			this.ckbDownloadDetail.Name = "ckbDownloadDetail";
			this.ckbDownloadDetail.Size = new Size(120, 16);
			this.ckbDownloadDetail.TabIndex = 97;
			this.ckbDownloadDetail.Text = "下载商品效果明细";
			this.ckbDownloadDetail.UseVisualStyleBackColor = true;
			this.ckbDownloadDetail.CheckedChanged += new EventHandler(this.ckbDownloadDetail_CheckedChanged);
		
			
			this.label3.AutoSize = true;
			this.label3.Location = new Point(42, 132);
			this.label3.Name = "label3";
			this.label3.Size = new Size(17, 12);
			this.label3.TabIndex = 96;
			this.label3.Text = "D.";
		
			
			this.ckbItemCreatTime.AutoSize = true;
			this.ckbItemCreatTime.Location = new Point(58, 106);
			this.ckbItemCreatTime.Name = "ckbItemCreatTime";
			this.ckbItemCreatTime.Size = new Size(120, 16);
			this.ckbItemCreatTime.TabIndex = 99;
			this.ckbItemCreatTime.Text = "下载商品创建时间";
			this.ckbItemCreatTime.UseVisualStyleBackColor = true;
		
			
			this.label4.AutoSize = true;
			this.label4.Location = new Point(42, 106);
			this.label4.Name = "label4";
			this.label4.Size = new Size(17, 12);
			this.label4.TabIndex = 98;
			this.label4.Text = "C.";
		
			
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = CheckState.Checked;
			this.checkBox1.Enabled = false;
			this.checkBox1.Location = new Point(58, 55);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(204, 16);
			this.checkBox1.TabIndex = 101;
			this.checkBox1.Text = "下载商品ID、商品名称、商品状态";
			this.checkBox1.UseVisualStyleBackColor = true;
		
			
			this.label1.AutoSize = true;
			this.label1.Location = new Point(42, 56);
			this.label1.Name = "label1";
			this.label1.Size = new Size(17, 12);
			this.label1.TabIndex = 100;
			this.label1.Text = "A.";
		
			
			this.label5.AutoSize = true;
			this.label5.Location = new Point(29, 28);
			this.label5.Name = "label5";
			this.label5.Size = new Size(125, 12);
			this.label5.TabIndex = 102;
			this.label5.Text = "请选择下载的商品信息";
		
			
			this.label6.AutoSize = true;
			this.label6.ForeColor = Color.DarkViolet;
			this.label6.Location = new Point(160, 28);
			this.label6.Name = "label6";
			this.label6.Size = new Size(251, 12);
			this.label6.TabIndex = 103;
			this.label6.Text = "说明:选择下载的商品信息越少则下载速度越快";
		
			
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			base.ClientSize = new Size(469, 277);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.checkBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.ckbItemCreatTime);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.ckbDownloadDetail);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.ckbDownloadSellNum);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSave);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "DownloadSetView";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "下载设置";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
