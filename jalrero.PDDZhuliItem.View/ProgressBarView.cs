using System;
using System.Windows.Forms;

namespace jalrero.PDDZhuliItem.View
{
    /// <summary>
    /// 批量处理的进度窗口，工作线程通过SetInfo更新进度
    /// </summary>
    public class ProgressBarView : Form
    {
        private ProgressBar progressBar;
        private Label lblInfo;

        public ProgressBarView(int total)
        {
            InitializeComponent();
            progressBar.Maximum = total;
        }

        /// <summary>
        /// 显示当前进度，可在工作线程中调用
        /// </summary>
        public void SetInfo(int currentIndex, string info)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, string>(SetInfo), currentIndex, info);
                return;
            }
            progressBar.Value = Math.Min(currentIndex, progressBar.Maximum);
            lblInfo.Text = info;
        }

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 12);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            this.progressBar.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 45);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 12);
            this.lblInfo.TabIndex = 1;
            // 
            // ProgressBarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 70);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressBarView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在处理，请稍候...";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
