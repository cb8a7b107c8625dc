/*
 * Batch-edits the titles of the products passed to showView and changes the Sp_pddItem objects in
 * place. OK applies either prefix/suffix or find-and-replace to each title, then cuts it to 60
 * characters from the front or back with PDDZhuliUtil.GetSubString. It marks whether the title
 * changed and hands each item to Presenter.UpdateItem. After the modal dialog returns, NeedReflush
 * tells the caller whether to reload.
 */
using CyvoRix.SPGL.DbEntity;
using CyvoRix.SPGL.IPresenter;
using DevExpress.XtraEditors;
using jalrero.PDDZhuliItem.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace CyvoRix.SPGL.View
{
	public class EditItemNameView : XtraForm
	{
		private IList<Sp_pddItem> _itemList;
		private IContainer components;
		private Panel panel1;
		private RadioButton rdbFromBehind;
		private RadioButton rdbFromFront;
		private Label label1;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;
		private LabelControl lblFind;
		private LabelControl lblReplace;
		private TextEdit txtFind;
		private TextEdit txtReplace;
		private LabelControl lblSuffix;
		private LabelControl lblPrefix;
		private TextEdit txtSuffix;
		private TextEdit txtPrefix;
		private RadioButton rdbFind;
		private RadioButton rdbADD;
		/// <summary>
		/// This must be set before OK is pressed with a non-empty list, since UpdateItem is called
		/// for every item.
		/// </summary>
		public IOrderListPresenter Presenter
		{
			get;
			set;
		}
		public bool NeedReflush
		{
			get;
			set;
		}
		public EditItemNameView()
		{
			this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
			this.InitializeComponent();
		}
		/// <summary>
		/// Blocks until the dialog closes. Afterwards the caller's list holds the edited items.
		/// </summary>
		public void showView(IList<Sp_pddItem> itemList)
		{
			this._itemList = itemList;
			base.ShowDialog();
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (this._itemList != null)
			{
				foreach (Sp_pddItem current in this._itemList)
				{
					string goods_name = current.Goods_name;
					if (this.rdbADD.Checked)
					{
						if (!string.IsNullOrEmpty(this.txtPrefix.Text))
						{
							current.Goods_name = this.txtPrefix.Text + current.Goods_name;
						}
						if (!string.IsNullOrEmpty(this.txtSuffix.Text))
						{
							current.Goods_name += this.txtSuffix.Text;
						}
					}
					else
					{
						if (this.rdbFind.Checked)
						{
							// An empty find text is skipped because String.Replace rejects an
							// empty search string. For example, find "Shoe" with replace "Boot"
							// turns "Red Shoe" into "Red Boot".
							if (!string.IsNullOrEmpty(this.txtFind.Text))
							{
								current.Goods_name = current.Goods_name.Replace(this.txtFind.Text, this.txtReplace.Text);
							}
						}
					}
					// If neither cut radio is checked, as on first open, an empty side is passed.
					string fromType = "";
					if (this.rdbFromFront.Checked)
					{
						fromType = "Front";
					}
					else
					{
						if (this.rdbFromBehind.Checked)
						{
							fromType = "Behind";
						}
					}
					current.Goods_name = PDDZhuliUtil.GetSubString(current.Goods_name, 60, fromType);
					// editStatus is 1 only when the final title differs, e.g. prefix "New " on
					// "Shoe" gives 1. UpdateItem runs in both cases.
					if (goods_name == current.Goods_name)
					{
						current.editStatus = 0;
					}
					else
					{
						current.editStatus = 1;
					}
					this.Presenter.UpdateItem(current);
				}
			}
			// This is set even when no list was given, so the caller reloads after every OK.
			this.NeedReflush = true;
			base.Close();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.NeedReflush = false;
			base.Close();
		}
		private void rdbADD_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbADD.Checked)
			{
				this.txtPrefix.Enabled = true;
				this.txtSuffix.Enabled = true;
				this.txtFind.Enabled = false;
				this.txtReplace.Enabled = false;
				return;
			}
			this.txtPrefix.Enabled = false;
			this.txtSuffix.Enabled = false;
			this.txtFind.Enabled = true;
			this.txtReplace.Enabled = true;
		}
		/// <summary>
		/// Both handlers key on rdbADD, so whichever radio raises the event, the prefix/suffix
		/// boxes and the find/replace boxes end up enabled opposite each other.
		/// </summary>
		private void rdbFind_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbADD.Checked)
			{
				this.txtPrefix.Enabled = true;
				this.txtSuffix.Enabled = true;
				this.txtFind.Enabled = false;
				this.txtReplace.Enabled = false;
				return;
			}
			this.txtPrefix.Enabled = false;
			this.txtSuffix.Enabled = false;
			this.txtFind.Enabled = true;
			this.txtReplace.Enabled = true;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.rdbFromBehind = new RadioButton();
			this.rdbFromFront = new RadioButton();
			this.label1 = new Label();
			this.btnCancel = new SimpleButton();
			this.btnOk = new SimpleButton();
			this.lblFind = new LabelControl();
			this.lblReplace = new LabelControl();
			this.txtFind = new TextEdit();
			this.txtReplace = new TextEdit();
			this.lblSuffix = new LabelControl();
			this.lblPrefix = new LabelControl();
			this.txtSuffix = new TextEdit();
			this.txtPrefix = new TextEdit();
			this.rdbFind = new RadioButton();
			this.rdbADD = new RadioButton();
			this.panel1.SuspendLayout();
			this.txtFind.Properties.BeginInit();
			this.txtReplace.Properties.BeginInit();
			this.txtSuffix.Properties.BeginInit();
			this.txtPrefix.Properties.BeginInit();
			base.SuspendLayout();
		
			
			this.panel1.Controls.Add(this.rdbFromBehind);
			this.panel1.Controls.Add(this.rdbFromFront);
			this.panel1.Location = new System.Drawing.Point(213, 142);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(313, 16);
			this.panel1.TabIndex = 54;
		
			
			this.rdbFromBehind.AutoSize = true;
			this.rdbFromBehind.Location = new System.Drawing.Point(152, 0);
			this.rdbFromBehind.Name = "rdbFromBehind";
			this.rdbFromBehind.Size = new System.Drawing.Size(147, 18);
			this.rdbFromBehind.TabIndex = 49;
			this.rdbFromBehind.TabStop = true;
			this.rdbFromBehind.Text = "截取后30汉字(60字符)";
			this.rdbFromBehind.UseVisualStyleBackColor = true;
		
			
			this.rdbFromFront.AutoSize = true;
			this.rdbFromFront.Location = new System.Drawing.Point(10, 0);
			this.rdbFromFront.Name = "rdbFromFront";
			this.rdbFromFront.Size = new System.Drawing.Size(147, 18);
			this.rdbFromFront.TabIndex = 48;
			this.rdbFromFront.TabStop = true;
			this.rdbFromFront.Text = "截取前30汉字(60字符)";
			this.rdbFromFront.UseVisualStyleBackColor = true;
		
			
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(189, 14);
			this.label1.TabIndex = 55;
			this.label1.Text = "商品名称超过30个汉字(60字符)时";
		
			
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(452, 175);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 57;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
		
			
			this.btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOk.Location = new System.Drawing.Point(371, 175);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 56;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
		
			
			this.lblFind.Location = new System.Drawing.Point(294, 64);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(36, 14);
			this.lblFind.TabIndex = 66;
			this.lblFind.Text = "查找：";
		
			
			this.lblReplace.Location = new System.Drawing.Point(282, 102);
			this.lblReplace.Name = "lblReplace";
			this.lblReplace.Size = new System.Drawing.Size(48, 14);
			this.lblReplace.TabIndex = 67;
			this.lblReplace.Text = "替换为：";
		
			
			this.txtFind.Enabled = false;
			this.txtFind.Location = new System.Drawing.Point(341, 62);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(127, 21);
			this.txtFind.TabIndex = 64;
		
			
			this.txtReplace.Enabled = false;
			this.txtReplace.Location = new System.Drawing.Point(341, 99);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(127, 21);
			this.txtReplace.TabIndex = 65;
		
			
			this.lblSuffix.Location = new System.Drawing.Point(56, 102);
			this.lblSuffix.Name = "lblSuffix";
			this.lblSuffix.Size = new System.Drawing.Size(36, 14);
			this.lblSuffix.TabIndex = 63;
			this.lblSuffix.Text = "后缀：";
		
			
			this.lblPrefix.Location = new System.Drawing.Point(56, 64);
			this.lblPrefix.Name = "lblPrefix";
			this.lblPrefix.Size = new System.Drawing.Size(36, 14);
			this.lblPrefix.TabIndex = 62;
			this.lblPrefix.Text = "前缀：";
		
			
			this.txtSuffix.Location = new System.Drawing.Point(103, 99);
			this.txtSuffix.Name = "txtSuffix";
			this.txtSuffix.Size = new System.Drawing.Size(127, 21);
			this.txtSuffix.TabIndex = 60;
		
			
			this.txtPrefix.Location = new System.Drawing.Point(103, 62);
			this.txtPrefix.Name = "txtPrefix";
			this.txtPrefix.Size = new System.Drawing.Size(127, 21);
			this.txtPrefix.TabIndex = 61;
		
			
			this.rdbFind.AutoSize = true;
			this.rdbFind.Location = new System.Drawing.Point(260, 28);
			this.rdbFind.Name = "rdbFind";
			this.rdbFind.Size = new System.Drawing.Size(85, 18);
			this.rdbFind.TabIndex = 59;
			this.rdbFind.TabStop = true;
			this.rdbFind.Text = "查找并替换";
			this.rdbFind.UseVisualStyleBackColor = true;
			this.rdbFind.CheckedChanged += new EventHandler(this.rdbFind_CheckedChanged);
		
			
			this.rdbADD.AutoSize = true;
			this.rdbADD.Checked = true;
			this.rdbADD.Location = new System.Drawing.Point(25, 28);
			this.rdbADD.Name = "rdbADD";
			this.rdbADD.Size = new System.Drawing.Size(49, 18);
			this.rdbADD.TabIndex = 58;
			this.rdbADD.TabStop = true;
			this.rdbADD.Text = "增加";
			this.rdbADD.UseVisualStyleBackColor = true;
			this.rdbADD.CheckedChanged += new EventHandler(this.rdbADD_CheckedChanged);
		
			
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(541, 210);
			base.Controls.Add(this.lblFind);
			base.Controls.Add(this.lblReplace);
			base.Controls.Add(this.txtFind);
			base.Controls.Add(this.txtReplace);
			base.Controls.Add(this.lblSuffix);
			base.Controls.Add(this.lblPrefix);
			base.Controls.Add(this.txtSuffix);
			base.Controls.Add(this.txtPrefix);
			base.Controls.Add(this.rdbFind);
			base.Controls.Add(this.rdbADD);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "EditItemNameView";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "优化商品标题";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.txtFind.Properties.EndInit();
			this.txtReplace.Properties.EndInit();
			this.txtSuffix.Properties.EndInit();
			this.txtPrefix.Properties.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
