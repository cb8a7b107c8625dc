/*
 * Tells the user about an unhandled error and, if chosen, sends the error report with the
 * user's description through the presenter.
 */
using System;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    internal partial class ExceptionView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.IExceptionView, Renrafen.ToolBox.Common.IViewBase
    {
        private Exception _ex = null;

        public ExceptionView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public IExceptionPresenter Presenter { get; set; }

        public void ShowUseDialog(Exception ex)
        {
            _ex = ex;
            lblMessage.Text = ex.Message;
            txtFeedBack.Text = string.Empty;
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Presenter.OnConfirm(chkSendErrMsg.Checked, _ex, txtFeedBack.Text);
            this.Close();
        }
    }
}
