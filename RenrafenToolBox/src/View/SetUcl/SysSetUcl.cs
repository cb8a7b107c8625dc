/*
 * User control for exit and login preferences, and each property maps onto one editor. The
 * constructor fills the reminder-interval combo with fixed day counts. SelectOpeWhenExit reads and
 * writes the radio group through its decimal item values, and NoRemindNextTimeWhenExit stores the
 * inverse of the always-prompt checkbox.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.View.SetUcl
{
    internal partial class SysSetUcl : DevExpress.XtraEditors.XtraUserControl
    {
        public SysSetUcl()
        {
            this.InitializeComponent();

            // The items are strings, so the interval setter turns its number into text to select
            // the matching entry.
            this.cbxInterval.Properties.Items.Add("3");
            this.cbxInterval.Properties.Items.Add("5");
            this.cbxInterval.Properties.Items.Add("7");
            this.cbxInterval.Properties.Items.Add("10");
            this.cbxInterval.Properties.Items.Add("15");
            this.cbxInterval.Properties.Items.Add("30");
        }

        public int SelectOpeWhenExit
        {
            get
            {
                return DataConvert.ToInt(this.rdoSelectOpe.EditValue);
            }
            set
            {
                this.rdoSelectOpe.EditValue = value;
                // Radio item values are decimals, so the int is cast before the lookup; for
                // example, 0 finds the single exit item.
                int index = this.rdoSelectOpe.Properties.Items.GetItemIndexByValue((decimal)value);
                rdoSelectOpe.SelectedIndex = index;
            }
        }

        public bool NoRemindNextTimeWhenExit
        {
            get
            {
                // Ticking the always-prompt box makes this property false, and clearing it makes
                // the property true.
                return !this.chkRemind.Checked;
            }
            set
            {
                this.chkRemind.Checked = !value;
            }
        }

        public bool AlertBackWhenExit
        {
            get
            {
                return this.chkAlertBack.Checked;
            }
            set
            {
                this.chkAlertBack.Checked = value;
            }
        }

        /// <summary>
        /// 自动登录
        /// </summary>
        public bool AutoLogin
        {
            get
            {
                return chkAutoLogin.Checked;
            }
            set
            {
                chkAutoLogin.Checked = value;
            }
        }

        public int AlertBackWhenExitInterval
        {
            get
            {
                // A converted value of 0 or less falls back to 7, which is one of the listed
                // choices.
                int val = DataConvert.ToInt(this.cbxInterval.SelectedItem);
                if (val <= 0)
                {
                    val = 7;
                }
                return val;
            }
            set
            {
                this.cbxInterval.SelectedItem = value.ToString();
            }
        }
    }
}
