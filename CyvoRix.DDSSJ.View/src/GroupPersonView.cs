/*
 * Shows one group entry: the opener's avatar, nickname, city and time left. InitBuyerInfo fills
 * these from a group record and the caller's server time, and can be called again to refresh the
 * same entry.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using TELBEVEL;

namespace CyvoRix.DDSSJ.View
{
    /// <summary>
    /// 一个拼单：开团人头像、昵称、城市、剩余时间
    /// </summary>
    public class GroupPersonView : UserControl
    {
        private PictureBox picBuyer;
        private Label lblNickName;
        private Label lblCity;
        private Label lblEndTime;

        public GroupPersonView()
        {
            InitializeComponent();
        }

        public void InitBuyerInfo(localGroup localGroup, String serverTime)
        {
            picBuyer.ImageLocation = localGroup.avatar;
            lblNickName.Text = localGroup.nickname;
            lblCity.Text = localGroup.city_name;
            // Remaining time is expire_time minus serverTime in seconds, for example 1000 and 400
            // give a 600-second span.
            TimeSpan endTime = TimeSpan.FromSeconds(DataConvert.ToDouble(localGroup.expire_time) - DataConvert.ToDouble(serverTime));
            lblEndTime.Text = "剩余时间：" + DataConvert.ToString(endTime);
        }

        private void InitializeComponent()
        {
            this.picBuyer = new System.Windows.Forms.PictureBox();
            this.lblNickName = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picBuyer)).BeginInit();
            this.SuspendLayout();
            // 
            // picBuyer
            // 
            this.picBuyer.Location = new System.Drawing.Point(3, 3);
            this.picBuyer.Name = "picBuyer";
            this.picBuyer.Size = new System.Drawing.Size(53, 49);
            this.picBuyer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblNickName
            // 
            this.lblNickName.AutoSize = true;
            this.lblNickName.Location = new System.Drawing.Point(60, 3);
            this.lblNickName.Name = "lblNickName";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(60, 21);
            this.lblCity.Name = "lblCity";
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(60, 40);
            this.lblEndTime.Name = "lblEndTime";
            // 
            // GroupPersonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(222)))), ((int)(((byte)(252)))));
            this.Controls.Add(this.picBuyer);
            this.Controls.Add(this.lblNickName);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblEndTime);
            this.Name = "GroupPersonView";
            this.Size = new System.Drawing.Size(171, 77);
            ((System.ComponentModel.ISupportInitialize)(this.picBuyer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
