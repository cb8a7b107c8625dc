/*
 * Dialog that shows a captcha image loaded from a file and returns the code the user typed. The OK
 * button's DialogResult closes the form with OK when it is shown with ShowDialog, and AcceptButton
 * lets Enter press it.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine.Service
{
    /// <summary>
    /// 输入验证码窗口：显示采集到的验证码图片，由用户输入验证码
    /// </summary>
    public class InputVerifyForm : Form
    {
        private PictureBox picVerify;
        private TextBox txtVerifyCode;
        private Button btnOk;

        public InputVerifyForm(int shopId, string imgPath)
        {
            this.picVerify = new PictureBox();
            this.txtVerifyCode = new TextBox();
            this.btnOk = new Button();

            this.picVerify.SetBounds(12, 12, 200, 60);
            this.picVerify.SizeMode = PictureBoxSizeMode.Zoom;
            // A missing image file leaves the picture empty instead of throwing.
            if (File.Exists(imgPath))
            {
                // The bytes are read into memory before decoding, so the image holds no handle on
                // the file.
                this.picVerify.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(imgPath)));
            }
            this.txtVerifyCode.SetBounds(12, 80, 120, 21);
            this.btnOk.SetBounds(138, 79, 74, 23);
            this.btnOk.Text = "确定";
            this.btnOk.DialogResult = DialogResult.OK;

            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(224, 112);
            this.Controls.AddRange(new Control[] { this.picVerify, this.txtVerifyCode, this.btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请输入验证码";
        }

        public string GetVerifyCode()
        {
            // Trimmed of surrounding whitespace, and empty when nothing was typed.
            return this.txtVerifyCode.Text.Trim();
        }
    }
}
