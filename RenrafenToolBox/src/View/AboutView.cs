/*
 * A fixed-size modal dialog with a name label and a link label. ShowUseDialog fills both texts and
 * then shows the form modally, and clicking the link opens whatever text the link currently shows
 * in the default browser.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 关于：工具箱名称和网站链接
    /// </summary>
    class AboutView : XtraForm, Renrafen.ToolBox.IView.IAboutView
    {
        private Label _lblName = new Label();
        private LinkLabel _lnkSite = new LinkLabel();

        public AboutView()
        {
            this.Text = "关于";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(300, 90);
            _lblName.SetBounds(20, 20, 260, 20);
            _lnkSite.SetBounds(20, 50, 260, 20);
            // The handler reads the link's text at click time, so it opens the URL last passed to
            // ShowUseDialog.
            _lnkSite.LinkClicked += delegate { UrlUtil.OpenUrlUseDefaultBrowser(_lnkSite.Text); };
            this.Controls.Add(_lblName);
            this.Controls.Add(_lnkSite);
        }

        public void ShowUseDialog(string version, string sitUrl)
        {
            _lblName.Text = version;
            _lnkSite.Text = sitUrl;
            this.ShowDialog();
        }
    }
}
