/*
 * Asks what closing the main window does: exit the program or minimise it to the tray, and
 * whether to ask again next time. Cancelling returns null.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    internal partial class ExitAppView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.IExitAppView, Renrafen.ToolBox.Common.IViewBase
    {
        public ExitAppView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public ExitAppViewEntity ShowUseDialog(ExitAppViewEntity viewEntity)
        {
            rdoSelectOpe.SelectedIndex = viewEntity.SelectOpe > 0 ? 1 : 0;
            chkNoRemind.Checked = viewEntity.NoRemindNextTime;
            if (this.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            viewEntity.SelectOpe = rdoSelectOpe.SelectedIndex;
            viewEntity.NoRemindNextTime = chkNoRemind.Checked;
            return viewEntity;
        }
    }
}
