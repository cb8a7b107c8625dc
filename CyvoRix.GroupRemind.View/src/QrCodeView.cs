/*
 * Shows a group's join link and its QR code, for scanning with the phone.
 */
namespace CyvoRix.GroupRemind.View
{
    using Renrafen.ToolBox.Tool;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog with a QR code above its link; both stay empty until initView is called.
    /// </summary>
    public class QrCodeView : Form
    {
        private PictureBox picQrCode;
        private TextBox txbUrl;

        public QrCodeView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Zoom fits a bitmap of any size into the 260-pixel square; the read-only box lets the
        /// link be copied but not edited.
        /// </summary>
        public void initView(Bitmap bit, string url)
        {
            this.picQrCode.Image = bit;
            this.txbUrl.Text = url;
        }

        private void InitializeComponent()
        {
            this.picQrCode = new PictureBox();
            this.txbUrl = new TextBox();
            base.SuspendLayout();
            this.picQrCode.Location = new Point(12, 12);
            this.picQrCode.Name = "picQrCode";
            this.picQrCode.Size = new Size(260, 260);
            this.picQrCode.SizeMode = PictureBoxSizeMode.Zoom;
            this.txbUrl.Location = new Point(12, 280);
            this.txbUrl.Name = "txbUrl";
            this.txbUrl.ReadOnly = true;
            this.txbUrl.Size = new Size(260, 21);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(284, 313);
            base.Controls.Add(this.picQrCode);
            base.Controls.Add(this.txbUrl);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "QrCodeView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "扫码参团";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
