/*
 * Shows one or two buttons for a tool, depending on the tool's type and whether it exists locally:
 * either a single wide open button, or a narrow open button beside a reinstall or reset button.
 * InitialCtl must be called first, because it stores the tool's code, name, type and exe name in
 * fields that the click handlers read later. Clicking the open button only raises OpenToolClick
 * for the host to act on. Clicking the second button either opens the startup-file selection view
 * for custom tools or, after confirmation, starts a new process of the running executable with
 * reinstall arguments and ends this one.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.IView;
using Renrafen.CommonUtil;
using System.IO;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 打开工具的按钮控件
    /// </summary>
    internal partial class OpenToolButton : XtraUserControl
    {
        /// <summary>
        /// 打开工具点击事件
        /// </summary>
        public event EventHandler OpenToolClick;

        /// <summary>
        /// 获取工具路径
        /// </summary>
        private string GetToolStartPath(string toolCode)
        {
            // Builds the tool's local folder by plain string concatenation, so for code "abc" the
            // result is the application directory followed by Tool\abc\. InitialCtl treats the
            // existence of this folder as meaning the client tool is already downloaded.
            return AppConfig.CurrentDomainDirectory + @"Tool\" + toolCode + @"\";
        }

        /// <summary>
        /// 工具代码
        /// </summary>
        private string _toolCode = string.Empty;

        /// <summary>
        /// 工具名称
        /// </summary>
        private string _toolName = string.Empty;

        /// <summary>
        /// 工具Exe名称
        /// </summary>
        private string _exeName = string.Empty;

        /// <summary>
        /// 工具类型
        /// </summary>
        private int _toolType = 0;

        public OpenToolButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitialCtl(string toolCode, string toolName, int toolType, string exeName)
        {
            // These fields are read later by btnReSetup_Click and StartProcess, so the second
            // button does nothing useful until this method has run.
            _toolCode = toolCode;
            _toolName = toolName;
            _toolType = toolType;
            _exeName = exeName;

            //---- 客户端下载的工具
            if (toolType == (int)ToolType.客户端工具 && !string.IsNullOrEmpty(toolCode))
            {
                //------ 工具下载不成功
                if (!Directory.Exists(this.GetToolStartPath(toolCode)))
                {
                    //--------- 按钮只有一个，显示"安装使用"
                    this.btnOpenTool.Width = this.btnReSetup.Right - this.btnOpenTool.Left;
                    // With btnOpenTool at left 1 and btnReSetup ending at 39 + 37 = 76, the width
                    // set above makes the open button 75 wide, so it covers the space of the
                    // hidden reinstall button.
                    this.btnOpenTool.Text = "安装使用";
                    this.btnReSetup.Visible = false;
                }
                else    //----- 工具已经下载完毕了
                {
                    //------- 按钮有两个个，显示"重装", "使用"
                    this.btnOpenTool.Width = this.btnReSetup.Width;
                    // The open button shrinks to the reinstall button's width of 37, so it spans 1
                    // to 38 and sits just left of the reinstall button at 39.
                    this.btnOpenTool.Text = "使用";
                    this.btnReSetup.Visible = true;
                    this.btnReSetup.Text = "重装";
                }
            }
            else if (toolType == (int)ToolType.自定义 && !string.IsNullOrEmpty(toolCode))
            {
                // For custom tools, the saved startup file path, keyed by tool code under
                // AppConfig/StartupFile and defaulting to empty, decides the layout. The
                // two-button form appears only when a path is stored and that file still exists.
                string startFile = ConfigData.GetUserConfig("AppConfig", "StartupFile", toolCode, string.Empty);
                if (!string.IsNullOrEmpty(startFile) && File.Exists(startFile))
                {
                    this.btnOpenTool.Width = this.btnReSetup.Width;
                    this.btnOpenTool.Text = "使用";
                    this.btnReSetup.Visible = true;
                    // Here the second button is labelled for resetting, and its click handler
                    // sends custom tools to the file selection view instead of reinstalling.
                    this.btnReSetup.Text = "重设";
                }
                else
                {
                    //--------- 按钮只有一个，显示"立即使用"
                    this.btnOpenTool.Width = this.btnReSetup.Right - this.btnOpenTool.Left;
                    this.btnOpenTool.Text = "立即使用";
                    this.btnReSetup.Visible = false;
                }
            }
            else //------ 非客户端下载的工具
            {
                //--------- 按钮只有一个，显示"立即使用"
                this.btnOpenTool.Width = this.btnReSetup.Right - this.btnOpenTool.Left;
                // Any other tool type, or an empty tool code, always gets the single wide button,
                // so btnReSetup can only be clicked for client or custom tools that passed the
                // checks above.
                this.btnOpenTool.Text = "立即使用";
                this.btnReSetup.Visible = false;
            }
        }

        private void btnOpenTool_Click(object sender, EventArgs e)
        {
            // The open button performs no action of its own; without a subscriber the click is
            // simply ignored.
            if (OpenToolClick != null)
            {
                OpenToolClick(this, e);
            }
        }

        private void btnReSetup_Click(object sender, EventArgs e)
        {
            // An empty code means InitialCtl was not given a real tool, so the click does nothing.
            if (!string.IsNullOrEmpty(_toolCode))
            {
                if (_toolType == (int)ToolType.自定义)
                {
                    bool isOk = false;
                    string startupFile = string.Empty;
                    // The custom tool's startup file is chosen again through the view obtained
                    // from ObjectGetter, which is shown as a dialog with the stored code, name and
                    // exe name.
                    ISelectStartupFileView ssfView = ObjectGetter.GetView<ISelectStartupFileView>();
                    ssfView.ShowViewUseDialog(_toolCode, _toolName, _exeName, false, out isOk, out startupFile);
                }
                else
                {
                    string toolName = _toolName;
                    // The prompt shows the tool's name in square brackets, or a generic word for
                    // tool when no name is set.
                    if (string.IsNullOrEmpty(toolName))
                    {
                        toolName = "工具";
                    }
                    else
                    {
                        toolName = "【" + toolName + "】";
                    }
                    DialogResult buttonResult = XtraMessageBox.Show("重装" + toolName + "后，将丢失" + toolName +
                        "当前正在操作的数据。" + Environment.NewLine + "您确定现在就要重装" + toolName +
                        "吗？(注：重装时会自动重启多多管家)", "重装提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // Only an explicit OK starts the reinstall; Cancel or closing the dialog
                    // leaves everything as it was.
                    if (buttonResult == DialogResult.OK)
                    {
                        StartProcess();
                    }
                }
            }
        }

        private void StartProcess()
        {
            //---- 重新启动程序，传入重装参数
            //参数1：用户名
            //参数2：加密后的序列号
            //参数3:工具代码
            //参数4:标识(重装为resetup)
            string process = Renrafen.ToolBox.Common.CurrentLoginUser.UserName +
                      " " + RijndaelCrypt.EncryptTo(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence) +
                      " " + _toolCode +
                      " resetup";
            // The new process is started from Application.ExecutablePath, which is the running
            // program itself, with shell execute enabled. The four values are joined with single
            // spaces, so they arrive as separate command-line arguments, and the sequence is
            // passed only in its encrypted form.
            System.Diagnostics.Process PCS = new System.Diagnostics.Process();
            PCS.StartInfo.FileName = Application.ExecutablePath;
            PCS.StartInfo.Arguments = process;
            PCS.StartInfo.UseShellExecute = true;
            PCS.Start();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
