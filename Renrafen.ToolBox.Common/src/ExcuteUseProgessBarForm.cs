/*
 * A modal dialog that runs an ExcuteDelegate on a BackgroundWorker while a timer animates a label
 * and a progress bar. Start stores the delegate, starts the timer and the worker, then blocks in
 * ShowDialog. DoWork stores the delegate's return value, and the completed handler closes the
 * dialog, after which Start returns that value. The form loads fully transparent and only becomes
 * visible once the task has run for more than 0.2 seconds, so short tasks finish without the
 * dialog appearing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Common
{
    public class ExcuteUseProgessBarForm : XtraForm
    {
        /// <summary>
        /// Counts from 0 to 15 and then wraps to 0; it sets how many '&gt;' marks follow the task
        /// text.
        /// </summary>
        private int _dotCount = 0;// '>'的个数
        private string _taskInfo;//任务信息
        private DateTime _beginTime;

        public ExcuteUseProgessBarForm()
        {
            InitializeComponent();
        }

        public object Start(string taskName, int interval, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            this.Text = taskName;
            _taskInfo = "正在" + taskName + "，请稍候";
            _excuteDelegate = excuteDelegate;
            _returnObj = null;
            this.TopMost = true;

            // The interval is in milliseconds and must be positive, or the Windows Forms timer
            // throws; the other overload keeps the designer value of 200.
            this.timer1.Interval = interval;
            this.timer1.Enabled = true;
            this.backgroundWorker1.RunWorkerAsync(parms);
            this.ShowDialog();

            // Null when the delegate returned null or threw; an exception is reported by
            // AfterFinish rather than rethrown to the caller.
            return _returnObj;
        }
        public object Start(string taskName, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            this.Text = taskName;
            _taskInfo = "正在" + taskName + "，请稍候";
            _excuteDelegate = excuteDelegate;
            _returnObj = null;
            this.TopMost = true;

            this.timer1.Enabled = true;
            this.backgroundWorker1.RunWorkerAsync(parms);
            this.ShowDialog();

            return _returnObj;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Opacity below 0.1 means the Load handler has hidden the form; once more than 0.2
            // seconds have passed, the form is made opaque and TopMost is dropped.
            if (this.Opacity < 0.1)
            {
                if ((DateTime.Now - _beginTime).TotalSeconds > 0.2)
                {
                    TopMost = false;
                    this.Opacity = 1;
                }
            }

            SetCurProgress();
        }

        private void SetCurProgress()
        {
            if (_dotCount >= 15)
            {
                _dotCount = 0;
            }
            else
            {
                _dotCount++;
            }

            string temp = "";
            for (int i = 0; i < _dotCount; i++)
            {
                temp += ">";
            }

            lblTaskInfo.Text = _taskInfo + temp;

            // The bar climbs one step per tick and jumps back to its minimum when it reaches the
            // maximum, so it cycles rather than showing real progress.
            if (progressBar.Position < progressBar.Properties.Maximum)
            {
                progressBar.Position = progressBar.Position + 1;
            }
            else if (progressBar.Position >= progressBar.Properties.Maximum)
            {
                progressBar.Position = progressBar.Properties.Minimum;
            }

        }
        #region 跟线程有关

        private ExcuteDelegate _excuteDelegate;
        private object _returnObj;

        /// <summary>
        /// 线程执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The params array arrives as the worker argument; a null argument passes null to the
            // delegate.
            object[] parms = null;
            if (e.Argument != null)
            {
                parms = e.Argument as object[];
            }
            // Runs on a thread-pool thread, so the delegate must not touch controls; an exception
            // here is caught by BackgroundWorker and arrives as e.Error in the completed handler.
            _returnObj = _excuteDelegate(parms);
        }

        private delegate void AfterFinishDelegate(Exception error);
        /// <summary>
        /// 线程执行完后调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The Invoke branch makes sure AfterFinish always runs on the form's own thread, even
            // if the completed event is raised on another thread.
            if (this.InvokeRequired)
            {
                AfterFinishDelegate tempDelegate = new AfterFinishDelegate(AfterFinish);
                this.Invoke(tempDelegate, e.Error);
                return;
            }
            AfterFinish(e.Error);
        }

        private void ExcuteUseProgessBarForm_Load(object sender, EventArgs e)
        {
            // Hiding the form and recording the time here is what lets the timer delay the
            // dialog's appearance.
            this.Opacity = 0;
            _beginTime = DateTime.Now;
        }

        /// <summary>
        /// Stops the timer before closing. On failure, the error is logged and shown in a message
        /// box whose text is the dialog title and whose caption is the error message, and
        /// DialogResult becomes Cancel; Start still returns only the stored value.
        /// </summary>
        private void AfterFinish(Exception error)
        {
            this.TopMost = false;
            timer1.Enabled = false;

            if (error == null)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                Log.WriteLog(error);
                XtraMessageBox.Show(this.Text + "失败，", error.Message);
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        #endregion

        #region 窗体设计

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl lblTaskInfo;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a fixed 340 by 124 window with no control box or taskbar entry, centred
        /// on screen, with the label above the bar and a 200 ms timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcuteUseProgessBarForm));
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblTaskInfo = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(6, 46);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(324, 23);
            this.progressBar.TabIndex = 0;
            // 
            // lblTaskInfo
            // 
            this.lblTaskInfo.Location = new System.Drawing.Point(6, 21);
            this.lblTaskInfo.Name = "lblTaskInfo";
            this.lblTaskInfo.Size = new System.Drawing.Size(24, 14);
            this.lblTaskInfo.TabIndex = 1;
            this.lblTaskInfo.Text = "正在";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // ExcuteUseProgessBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 99);
            this.ControlBox = false;
            this.Controls.Add(this.lblTaskInfo);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(340, 124);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(340, 124);
            this.Name = "ExcuteUseProgessBarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进度条窗体";
            this.Load += new System.EventHandler(this.ExcuteUseProgessBarForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
