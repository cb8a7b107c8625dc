/*
 * Dialog that asks the user either to locate a tool's installed executable or to request online
 * installation, and returns that choice through out parameters. ShowViewUseDialog fills the
 * captions from the tool name, shows the online-install row or the saved path, stores the tool
 * details in fields and blocks in ShowDialog. The button handlers set _startupFile or
 * _needSetupOnline and close the form, and those fields become the out values.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.ToolBox.Business.IView;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.View
{
    public partial class SelectStartupFileView : DevExpress.XtraEditors.XtraForm, ISelectStartupFileView
    {
        #region 私有变量

        /// <summary>
        /// Set only by OpenFile after a name match, and stays empty when the user cancels the file
        /// dialog.
        /// </summary>
        string _startupFile = string.Empty;
        bool _needSetupOnline = false;
        string _exeName = string.Empty;
        string _toolName = string.Empty;
        string _toolCode = string.Empty;

        #endregion

        #region 构造方法

        public SelectStartupFileView()
        {
            InitializeComponent();
        }

        #endregion

        #region 事件

        private void SelectStartupFileView_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }

        private void btnSelectStartupFile_Click(object sender, EventArgs e)
        {
            OpenFile();
            // Closes only once a valid file was recorded, so cancelling the file dialog leaves
            // this window open.
            if (!string.IsNullOrEmpty(_startupFile))
                this.Close();
        }

        private void OpenFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.FileName = _exeName;
            openFileDialog1.Title = "选择文件(Open)";
            openFileDialog1.Filter = "Exe文件(*.exe)|*.exe";
            openFileDialog1.ValidateNames = true;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.CheckPathExists = true;
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string name = System.IO.Path.GetFileName(openFileDialog1.FileName);
                    // Only the file name is compared, ignoring case, so for an expected
                    // NetShopClient.exe a pick of C:\x\netshopclient.EXE is accepted and its full
                    // path is saved under the tool code.
                    if (_exeName.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        _startupFile = openFileDialog1.FileName;
                        ConfigData.SetUserConfig("AppConfig", "StartupFile", this._toolCode, _startupFile);
                    }
                    else
                    {
                        XtraMessageBox.Show(this._toolName + "的启动文件是" + _exeName + "，当前选择的文件不正确，请重新选择！");

                        // Reopens the dialog by calling itself, once per wrong pick, until a
                        // matching file is chosen or the user cancels.
                        OpenFile();
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message.ToString());
            }
        }

        private void btnSetupOnline_Click(object sender, EventArgs e)
        {
            _needSetupOnline = true;
            this.Close();
        }

        #endregion

        #region 方法

        public void ShowViewUseDialog(string toolCode,string toolName, string exeName, bool canSetupOnline, out bool needSetupOnline, out string startupFile)
        {
            this.Text = toolName + "安装提示";

            // Each button sits 15 pixels past its label's right edge, because the label width
            // follows the length of the tool name.
            lblHasSetup.Text = "已安装过" + toolName + "，请单击";
            ((Control)btnSelectStartupFile).Left = ((Control)lblHasSetup).Left + ((Control)lblHasSetup).Width + 15;

            lblNotSetup.Text = "未安装过" + toolName + "，请单击";
            ((Control)btnSetupOnline).Left = ((Control)lblNotSetup).Left + ((Control)lblNotSetup).Width + 15;

            lblTips.Text = "注：请选择安装目录下的文件" + exeName;

            // The online-install row and the saved-path box share the same area, so at most one of
            // them is shown.
            if (canSetupOnline)
            {
                ((Control)lblNotSetup).Visible = true;
                ((Control)btnSetupOnline).Visible = true;
                picNoSetup.Visible = true;

                lblStartupFile.Visible = false;
                txtStartupFile.Visible = false;
            }
            else
            {
                ((Control)lblNotSetup).Visible = false;
                ((Control)btnSetupOnline).Visible = false;
                picNoSetup.Visible = false;

                // Reads the path that OpenFile saved for this tool code, and an empty result keeps
                // the path box hidden.
                string oldStartFile = ConfigData.GetUserConfig("AppConfig", "StartupFile", toolCode, string.Empty);
                if (!string.IsNullOrEmpty(oldStartFile))
                {
                    lblStartupFile.Visible = true;
                    txtStartupFile.Visible = true;
                    txtStartupFile.Text = oldStartFile;
                }
                else
                {
                    lblStartupFile.Visible = false;
                    txtStartupFile.Visible = false;
                }
            }
            _exeName = exeName;
            _toolName = toolName;
            _toolCode = toolCode;

            needSetupOnline = false;
            startupFile = string.Empty;

            // ShowDialog blocks until a button handler or the user closes the form.
            this.TopMost = true;
            this.ShowDialog();
            this.TopMost = false;

            // Closing the window without a button leaves the flag false and _startupFile
            // unchanged.
            needSetupOnline = _needSetupOnline;
            startupFile = _startupFile;
        }

        #endregion

    }
}
