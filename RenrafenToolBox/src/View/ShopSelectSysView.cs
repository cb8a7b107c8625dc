/*
 * Lets the user choose the platform of a new shop: one button per platform; the chosen platform's
 * id is returned, 0 when the window is closed without a choice.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// Modal platform picker; each call of ShowViewUseDialog rebuilds the buttons from the list it
    /// is given, so one instance can be shown again with other platforms.
    /// </summary>
    internal class ShopSelectSysView : XtraForm, Renrafen.ToolBox.IView.IShopSelectSysView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// Id of the platform clicked during the current showing; it stays 0 when the window is
        /// closed without a click.
        /// </summary>
        private int _sysId = 0;

        public ShopSelectSysView()
        {
            this.Text = "选择网店所属平台";
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        public int ShowViewUseDialog(IList<BeanWithImg> sysList)
        {
            // Reset before each showing so that a choice from an earlier showing is not returned
            // again.
            _sysId = 0;
            // The old buttons are copied out before Clear because Clear only detaches them;
            // disposing them from the copy avoids changing the collection while looping over it.
            Control[] oldControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(oldControls, 0);
            this.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            for (int i = 0; i < sysList.Count; i++)
            {
                SimpleButton btnSys = new SimpleButton();
                btnSys.Text = sysList[i].Name;
                btnSys.Image = sysList[i].Img;
                btnSys.Tag = sysList[i].Value;
                btnSys.Size = new Size(120, 30);
                // Three buttons per row, 130 px apart across and 40 px down: i = 4 gives column 1
                // and row 1, so the button sits at (150, 60).
                btnSys.Location = new Point(20 + i % 3 * 130, 20 + i / 3 * 40);
                btnSys.Click += delegate(object sender, System.EventArgs e)
                {
                    // Tag carries the item's Value; setting DialogResult closes the modal form, so
                    // ShowDialog returns and _sysId is read.
                    _sysId = DataConvert.ToInt(((Control)sender).Tag);
                    this.DialogResult = DialogResult.OK;
                };
                this.Controls.Add(btnSys);
            }
            // Row count is the ceiling of count / 3: with 4 platforms, (4 + 2) / 3 = 2 rows and a
            // height of 40 + 80 = 120; with none, the height is 40.
            this.ClientSize = new Size(430, 40 + (sysList.Count + 2) / 3 * 40);
            this.ShowDialog();
            return _sysId;
        }
    }
}
