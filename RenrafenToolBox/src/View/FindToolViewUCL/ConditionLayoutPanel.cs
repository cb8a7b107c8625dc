/*
 * Shows a row of clickable text options, keeps exactly one of them selected, and reports the
 * selected item through ConditionClick. DisplayItems rebuilds the row from a list of Bean items
 * and selects a default item. After that, a user click or SelectItem(Bean) moves the selection.
 * The selected option is the one whose LinkLabel is disabled. DisabledLinkColor makes that option
 * look like plain black text, and SelectedValue finds the selection by looking for the disabled
 * link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using System.Drawing;
using Renrafen.ToolBox.Business.Properties;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    internal partial class ConditionLayoutPanel : XtraUserControl
    {
        public ConditionLayoutPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 选中条目值
        /// </summary>
        public string SelectedValue
        {
            // Returns the Value of the first disabled LinkLabel that carries a Bean in its Tag. If
            // nothing is selected, or the panel is empty, it returns string.Empty.
            get
            {
                LinkLabel lnkLabel=null;
                foreach (Control cTmp in Controls)
                {
                    if (cTmp == null || !(cTmp is LinkLabel))
                        continue;

                    lnkLabel = cTmp as LinkLabel;
                    if (!lnkLabel.Enabled)
                    {
                        Bean item = lnkLabel.Tag as Bean;
                        if(item!=null)
                            return item.Value;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Backing delegate for ConditionClick. The explicit add and remove accessors combine
        /// handlers into this field and take them out again, and FireConditionClick invokes it.
        /// </summary>
        private ConditionClickHandler _conditionClickEvent;
        public event ConditionClickHandler ConditionClick
        {
            add
            {
                _conditionClickEvent = _conditionClickEvent + value;
            }
            remove
            {
                _conditionClickEvent = _conditionClickEvent - value;
            }
        }

        /// <summary>
        /// 显示条件数据
        /// </summary>
        public void DisplayItems(IList<Bean> itemList, Bean defaultItem)
        {
            // Every old option is removed first, so each call replaces the whole row rather than
            // adding to it.
            Control[] oldControls = Controls.Cast<Control>().ToArray();
            Controls.Clear();
            foreach (Control oldControl in oldControls)
                oldControl.Dispose();

            if (itemList == null || itemList.Count < 1)
                return;


            // Options start 3 px from the left, all sit 5 px from the top, and each option is
            // placed 10 px after the previous one. For example, with widths 40 and 50 the lefts
            // are 3 and 53, and the panel width becomes 53 + 50 + 10 = 113.
            int iStartLeft = 3;
            int iRowIndex = 5;
            LinkLabel lnkMax = null;
            LinkLabel lnkDefault = null;

            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i] == null)
                    continue;

                // The link is added to Controls before it is placed, so its AutoSize width is
                // known when the next option's position is computed.
                LinkLabel lnkTmp = new LinkLabel();
                lnkTmp.Text = itemList[i].Name;
                lnkTmp.Tag = itemList[i];
                lnkTmp.AutoSize = true;
                lnkTmp.DisabledLinkColor = Color.Black;
                lnkTmp.LinkBehavior = LinkBehavior.HoverUnderline;
                lnkTmp.Click += new EventHandler(lnkLabel_Click);
                Controls.Add(lnkTmp);
                lnkTmp.Top = iRowIndex;
                lnkTmp.Left = iStartLeft;
                lnkMax = lnkTmp;

                // The default falls back to the first non-null item. A later item whose Value
                // equals defaultItem.Value replaces it, and if several match, the last one wins.
                // defaultItem is dereferenced for every non-null item, so it must not be null.
                if (lnkDefault == null)
                    lnkDefault = lnkTmp;

                if (itemList[i].Value == defaultItem.Value)
                    lnkDefault = lnkTmp;

                iStartLeft = iStartLeft + lnkTmp.Width + 10;
            }

            if (lnkMax != null)
                this.Width = lnkMax.Left + lnkMax.Width + 10;

            // This calls the private LinkLabel overload, so the default option is selected and
            // ConditionClick is raised during DisplayItems.
            SelectItem(lnkDefault);
        }

        /// <summary>
        /// 选中条目
        /// </summary>
        public void SelectItem(Bean item)
        {
            // Options are matched by Value and not by reference. Every matching link is disabled,
            // and the event reports the last match. If no option matches, all links are enabled
            // and no event is raised.
            if (item == null)
                return;

            LinkLabel lnkTarget = null;
            LinkLabel lnkTmp = null;
            Bean itemTmp;
            foreach (Control cTmp in Controls)
            {
                if (cTmp == null || !(cTmp is LinkLabel))
                    continue;

                lnkTmp = cTmp as LinkLabel;

                itemTmp = lnkTmp.Tag as Bean;
                if (itemTmp == null)
                    continue;

                if (itemTmp.Value == item.Value)
                {
                    lnkTmp.Enabled = false;
                    lnkTarget = lnkTmp;
                }
                else
                    lnkTmp.Enabled = true;
            }

            if (lnkTarget != null)
                FireConditionClick(lnkTarget);
        }

        /// <summary>
        /// 选中标签超链接
        /// </summary>
        private void SelectItem(LinkLabel selectedLnkLabel)
        {
            // Options are matched by reference here. A disabled link receives no mouse clicks, so
            // clicking the option that is already selected raises nothing again.
            LinkLabel lnkTarget = null;

            foreach (Control cTmp in Controls)
            {
                if (cTmp == null || !(cTmp is LinkLabel))
                    continue;

                lnkTarget = cTmp as LinkLabel;

                if(lnkTarget == selectedLnkLabel)
                    lnkTarget.Enabled = false;
                else
                    lnkTarget.Enabled = true;
            }

            FireConditionClick(selectedLnkLabel);
        }


        #region 私有方法
        /// <summary>
        /// 单击标签超链接
        /// </summary>
        private void lnkLabel_Click(object sender, EventArgs e)
        {
            LinkLabel lnkLabel = sender as LinkLabel;
            if (lnkLabel != null)
                SelectItem(lnkLabel);
        }

        private void FireConditionClick(LinkLabel lnkLabel)
        {
            // The Bean stored in the link's Tag is the payload passed to the handlers, together
            // with this panel as the sender.
            if (lnkLabel != null)
            {
                Bean item = lnkLabel.Tag as Bean;

                if (_conditionClickEvent != null)
                    _conditionClickEvent(this, item);
            }
        }
        #endregion
    }
}
