/*
 * Edits the reminder settings in user config under the "DDGJ"/"DDGJInfo" section: the warning lead
 * time, whether to play a sound and which sound. InitView reads the stored values into the
 * controls, filling in defaults where nothing is stored. btnOK_Click checks the time, writes the
 * controls back to config and closes the form. The form and the config store share no other state.
 */
namespace CyvoRix.GroupRemind.View
{
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SysSetView : Form
    {
        private Button btnCancel;
        private Button btnOK;
        private CheckBox ckbSound;
        private ComboBox cmbSoundsList;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txbTime;

        /// <summary>
        /// The constructor loads no settings, so the caller must call InitView before showing the
        /// form or the controls stay empty.
        /// </summary>
        public SysSetView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A time that is zero or negative shows a message and leaves the form open with
            // nothing saved.
            if (DataConvert.ToDecimal(this.txbTime.Text) <= 0M)
            {
                MessageBox.Show("距离开团结束时间必须大于0");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("DDGJ", "DDGJInfo", "SoundTime", DataConvert.ToString(DataConvert.ToDouble(this.txbTime.Text)));
                ToolServer.ConfigData.SetUserConfig("DDGJ", "DDGJInfo", "IsSound", DataConvert.ToString(this.ckbSound.Checked));
                Bean selectedItem = this.cmbSoundsList.SelectedItem as Bean;
                // With no Bean selected, the previously stored SoundValue is left as it was.
                if (selectedItem != null)
                {
                    ToolServer.ConfigData.SetUserConfig("DDGJ", "DDGJInfo", "SoundValue", selectedItem.Value);
                }
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitView()
        {
            // An empty or missing SoundTime makes the box show 24.
            string soundTime = ToolServer.ConfigData.GetUserConfig("DDGJ", "DDGJInfo", "SoundTime", "");
            if (string.IsNullOrEmpty(soundTime))
            {
                this.txbTime.Text = "24";
            }
            else
            {
                this.txbTime.Text = DataConvert.ToString(DataConvert.ToDouble(soundTime));
            }
            string isSound = ToolServer.ConfigData.GetUserConfig("DDGJ", "DDGJInfo", "IsSound", "");
            // A missing IsSound turns sound on by default.
            if (string.IsNullOrEmpty(isSound))
            {
                this.ckbSound.Checked = true;
            }
            else
            {
                this.ckbSound.Checked = DataConvert.ToBoolean(isSound);
            }
            // Each Bean has the same display text and value, so the stored SoundValue is exactly
            // the text shown in the list.
            List<Bean> list = new List<Bean>();
            list.Add(new Bean("提示音1", "提示音1"));
            list.Add(new Bean("提示音2", "提示音2"));
            list.Add(new Bean("提示音3", "提示音3"));
            // The list must be bound before the selection is set below, because SelectedItem can
            // only take an item from the bound list.
            this.cmbSoundsList.DataSource = list;
            string soundValue = ToolServer.ConfigData.GetUserConfig("DDGJ", "DDGJInfo", "SoundValue", "");
            // If nothing is stored or no item matches, the selection made by the binding stays in
            // place.
            if (!string.IsNullOrEmpty(soundValue))
            {
                foreach (Bean bean in list)
                {
                    if (bean.Value == soundValue)
                    {
                        this.cmbSoundsList.SelectedItem = bean;
                        break;
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.ckbSound = new CheckBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txbTime = new TextBox();
            this.cmbSoundsList = new ComboBox();
            this.label3 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.ckbSound.AutoSize = true;
            this.ckbSound.Location = new Point(0x20, 0x20);
            this.ckbSound.Name = "ckbSound";
            this.ckbSound.Size = new Size(0x48, 0x10);
            this.ckbSound.TabIndex = 0x25;
            this.ckbSound.Text = "声音提示";
            this.ckbSound.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(110, 0x21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x89, 12);
            this.label1.TabIndex = 0x26;
            this.label1.Text = "待成团订单剩余时间低于";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(290, 0x21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x59, 12);
            this.label2.TabIndex = 0x27;
            this.label2.Text = "小时的时候提示";
            this.txbTime.Location = new Point(0xfd, 30);
            this.txbTime.Name = "txbTime";
            this.txbTime.Size = new Size(0x1f, 0x15);
            this.txbTime.TabIndex = 40;
            this.cmbSoundsList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSoundsList.FormattingEnabled = true;
            this.cmbSoundsList.Location = new Point(0x70, 0x40);
            this.cmbSoundsList.Name = "cmbSoundsList";
            this.cmbSoundsList.Size = new Size(0x79, 20);
            this.cmbSoundsList.TabIndex = 0x29;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(30, 0x43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 12);
            this.label3.TabIndex = 0x2a;
            this.label3.Text = "设置提示音";
            this.btnOK.Location = new Point(0xee, 0x71);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 0x2b;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(0x144, 0x71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 0x2c;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x19b, 160);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.cmbSoundsList);
            base.Controls.Add(this.txbTime);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.ckbSound);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SysSetView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
