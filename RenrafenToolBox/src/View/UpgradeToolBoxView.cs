/*
 * Asks whether to upgrade the toolbox now; the answer is the dialog result.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    internal partial class UpgradeToolBoxView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.IUpgradeToolBoxView, Renrafen.ToolBox.Common.IViewBase
    {
        public UpgradeToolBoxView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public bool ShowUseDialog()
        {
            return this.ShowDialog() == DialogResult.OK;
        }
    }
}
