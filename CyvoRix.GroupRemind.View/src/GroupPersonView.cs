/*
 * Shows one open group's buyer, city, remaining time and expiry, and sounds an alert when the
 * group expires within the configured number of hours. InitBuyerInfo fills everything from one
 * group entry plus the server time, and can be called again on the same view to update it. It also
 * stores the group order ID, which the link handler turns into a join address and a QR code shown
 * in a modal dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using ThoughtWorks.QRCode.Codec;
using TELBEVEL;

namespace CyvoRix.GroupRemind.View
{
    public partial class GroupPersonView : UserControl
    {

        /// <summary>
        /// Empty until InitBuyerInfo runs; the link handler does nothing while it is empty.
        /// </summary>
        private String _group_order_id = "";
        public GroupPersonView()
        {
            InitializeComponent();
        }

        public void InitBuyerInfo(localGroup localGroup, String serverTime)
        {
            picBuyer.ImageLocation = localGroup.avatar;
            _group_order_id = localGroup.group_order_id;
            lblCity.Text = localGroup.city_name;
            string nickName = localGroup.nickname;
            // Nicknames of 5 or more characters become their first 3 plus an ellipsis, so "abcdef"
            // shows as "abc..." and a 4-character name is kept.
            if (nickName.Length >= 5)
            {
                nickName = nickName.Substring(0, 3) + "...";
            }
            lblNickName.Text = nickName;
            lblEndTime.Text = Renrafen.CommonUtil.DataConvert.ToString(GetDateTime(localGroup.expire_time)-GetDateTime(serverTime));

            lblEndTimeValue.Text = Renrafen.CommonUtil.DataConvert.ToString(GetDateTime(localGroup.expire_time));
            string isSound = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DDGJ", "DDGJInfo", "IsSound", "");
            bool bSound = DataConvert.ToBoolean(isSound);
            // An unset IsSound setting turns the alert on.
            if (String.IsNullOrEmpty(isSound))
            {
                bSound = true;
            }
            if (bSound)
            {
                string soundTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DDGJ", "DDGJInfo", "SoundTime", "");
                double soundtime = DataConvert.ToDouble(soundTime);
                // A threshold of zero or below falls back to 24 hours. With that threshold, a
                // group expiring in 10 hours alerts and one expiring in 30 does not.
                if (soundtime <= 0)
                {
                    soundtime = 24;
                }
                if ((GetDateTime(localGroup.expire_time) - GetDateTime(serverTime)).TotalHours < soundtime)
                {
                    string ls_path = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\DDKTTX\\";
                    string soundValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("DDGJ", "DDGJInfo", "SoundValue", "");
                    if (soundValue == "提示音1")
                    {
                        ls_path += "提示音1.wav";
                    }
                    else if (soundValue == "提示音2")
                    {
                        ls_path += "提示音2.wav";
                    }
                    else if (soundValue == "提示音3")
                    {
                        ls_path += "提示音3.wav";
                    }
                    else
                    {
                        // Any other or missing sound choice uses the first file.
                        ls_path += "提示音1.wav";
                    }
                    // If the file is missing, the alert is skipped without notice. Play returns at
                    // once and plays the sound on another thread.
                    if (File.Exists(ls_path))
                    {
                        SoundPlayer player = new SoundPlayer();
                        player.SoundLocation = ls_path;
                        player.Load();
                        player.Play();
                    }
                }
            }
        }

        private Bitmap createQrCode(String text)
        {
            Bitmap bit = null;
            string str = text;
            QRCodeEncoder encoder = new QRCodeEncoder();
            bit = encoder.Encode(str);
            return bit;

        }
        /// <summary>
        /// Converts a string of Unix seconds. Appending seven zeros turns seconds into
        /// 100-nanosecond ticks, so "60" becomes 600000000 ticks, one minute after the epoch. The
        /// epoch is shifted to local time, and because both times in InitBuyerInfo pass through
        /// here, the shift cancels in their difference.
        /// </summary>
        private DateTime GetDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_group_order_id))
            {
                string webURL = "http://mobile.yangkeduo.com/group.html?group_order_id=" + _group_order_id;
                Bitmap bit = createQrCode(webURL);
                if (bit != null)
                {
                    using (QrCodeView frmView = new QrCodeView())
                    {
                        frmView.initView(bit, webURL);
                        frmView.ShowDialog();
                    }
                    bit.Dispose();
                }
            }
        }
    }
}
