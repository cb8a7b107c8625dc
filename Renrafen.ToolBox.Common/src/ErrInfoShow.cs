/*
 * Shows a view entity's error either as a balloon tooltip next to the offending control or as a
 * message box. ShowError takes the combined message from ViewEntityBase.GetError, clears the
 * entity's errors, and uses a balloon only for short messages tied to one control. ShowBalloonTip
 * finds the owning Control and a point inside it for text boxes, combo boxes, tool strip items and
 * tree nodes. When no visible control is found, it falls back to a message box. One static ToolTip
 * serves every call, and its tips are removed the first time the mouse hovers over a control they
 * were shown on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 用于在本工具箱中显示错误信息
    /// </summary>
    public static class ErrInfoShow
    {
        /// <summary>
        /// Messages longer than this many characters go to a message box instead of a balloon.
        /// </summary>
        private const int MAX_CHAR_LENGTH = 15;

        private static ToolTip tip;

        static ErrInfoShow()
        {
            tip = new ToolTip();
            tip.IsBalloon = true;
        }


        public static void ShowError(ViewEntityBase viewEntity)
        {
            object con = null;
            string error = viewEntity.GetError(out con);

            // Errors are cleared before anything is shown, so each recorded error is displayed
            // only once, even if showing it fails.
            viewEntity.ClearError();

            if (string.IsNullOrEmpty(error))
            {
                return;
            }

            if (con == null || error.Length > MAX_CHAR_LENGTH)
            {
                XtraMessageBox.Show(error);
                return;
            }

            ShowBalloonTip(error, con);
        }

        public static void ShowBalloonTip(string message, object control)
        {
            try
            {
                if (string.IsNullOrEmpty(message) || control == null)
                {
                    return;
                }

                Control ctl = null;
                Point p = new Point();

                // For a text box the balloon points near the bottom-left edge, and for a combo box
                // near the bottom-right; other controls keep the empty point and are placed by the
                // tooltip itself.
                if (control is Control)
                {
                    ctl = control as Control;
                    if (!ctl.Visible)
                    {
                        XtraMessageBox.Show(message);
                        return;
                    }
                    if (ctl is TextBox)
                    {
                        p.X = 0;
                        p.Y = ctl.Bounds.Height - 5;
                    }
                    else if (ctl is ComboBox)
                    {
                        p.X = ctl.ClientRectangle.Width;
                        p.Y = ctl.Bounds.Height - 5;
                    }
                }
                else if (control is ToolStripItem)
                {
                    // A tool strip item is not a Control, so the balloon is attached to its owner
                    // strip and aimed at the item's centre; a hidden or disposed item shows
                    // nothing at all, not even a message box.
                    ToolStripItem item = control as ToolStripItem;
                    ctl = item.Owner;
                    if (item.IsDisposed || !item.Visible)
                    {
                        return;
                    }
                    p.X = item.Bounds.Left + item.Bounds.Width / 2;
                    p.Y = item.Bounds.Top + item.Bounds.Height / 2;
                }
                else if (control is TreeNode)
                {
                    TreeNode tn = control as TreeNode;
                    ctl = tn.TreeView;
                    // Expanding the parent makes the node visible, so its bounds give a usable
                    // centre point.
                    if (tn.Parent != null)
                    {
                        tn.Parent.Expand();
                    }
                    p.X = tn.Bounds.Left + tn.Bounds.Width / 2;
                    p.Y = tn.Bounds.Top + tn.Bounds.Height / 2;
                }
                else if (control is ToolStripDropDownButton)
                {
                    ToolStripDropDownButton tn = control as ToolStripDropDownButton;
                    ctl = tn.Owner;
                    if (tn.IsDisposed || !tn.Visible)
                    {
                        return;
                    }
                    p.X = tn.Bounds.Left + tn.Bounds.Width / 2;
                    p.Y = tn.Bounds.Top + tn.Bounds.Height / 2;
                }
                
                // A missing or hidden owner, such as a node not attached to any tree, falls back
                // to the message box.
                if (ctl == null || ctl.IsDisposed || ctl.Disposing || !ctl.Visible)
                {
                    XtraMessageBox.Show(message);
                    return;
                }
                
                tip.SetToolTip(ctl, message);
                // An unchanged empty point means no position was worked out, so the tooltip is
                // shown at its default place for 3000 ms.
                if (p == new Point())
                {
                    tip.Show(message, ctl, 3000);
                }
                else
                {
                    tip.Show(message, ctl, p, 3000);
                }
                // Each call subscribes the hover handler again; a hover clears every tip on the
                // shared tooltip and unsubscribes one handler.
                ctl.MouseHover += new EventHandler(ctl_MouseHover);
            }
            catch (Exception ex)
            {
                // Any failure while positioning or showing the tip is only logged.
                Log.WriteLog(ex);
            }
        }

        static void ctl_MouseHover(object sender, EventArgs e)
        {
            Control ctl = sender as Control;
            if (ctl != null)
            {
                tip.RemoveAll();
                ctl.MouseHover -= ctl_MouseHover;
            }
        }
    }
}
