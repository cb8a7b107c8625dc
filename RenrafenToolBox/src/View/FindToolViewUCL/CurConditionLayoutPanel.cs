/*
 * Holds the active filter chips, at most one per ConditionTypeEnum, followed by a clear-all link.
 * SetCondition adds, updates or removes a chip. A chip's close button removes its chip, and the
 * link removes every chip. Every change lays the chips out again and then raises ConditionChanged
 * with the conditions that remain.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    internal partial class CurConditionLayoutPanel : DevExpress.XtraEditors.XtraUserControl
    {
        public CurConditionLayoutPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 条件发生改变
        /// </summary>
        public event ConditionChangedHandler ConditionChanged;


        private void FireConditionChanged()
        {
            IList<ConditionViewEntity> conditions = GetCurrentConditions();
            if (ConditionChanged != null)
                ConditionChanged(conditions);
        }

        /// <summary>
        /// 获取当前的条件，用于查询过滤
        /// </summary>
        public IList<ConditionViewEntity> GetCurrentConditions()
        {
            // A new list is built on each call, in the order of the Controls collection. It
            // includes only the chips and not the clear-all link.
            IList<ConditionViewEntity> conditions = new List<ConditionViewEntity>();
            ConditionUCL ucl = null;
            foreach (Control cTmp in this.Controls)
            {
                if (cTmp is ConditionUCL)
                {
                    ucl = (cTmp as ConditionUCL);
                    conditions.Add(ucl.Condition);
                }
            }

            return conditions;
        }



        #region 私有方法

        /// <summary>
        /// 获取条件控件
        /// </summary>
        /// <param name="isNewUcl">是否为新条件</param>
        private ConditionUCL GetConditionUCL(ConditionTypeEnum conditionType, out bool isNewUcl)
        {
            // The method returns the existing chip for this type if there is one. Otherwise it
            // returns a new chip that is not yet attached, and the caller must add it to Controls
            // and subscribe to its events.
            isNewUcl = false;
            ConditionUCL curUCL = null;
            foreach (Control cTmp in this.Controls)
            {
                if (cTmp is ConditionUCL)
                {
                    curUCL = cTmp as ConditionUCL;

                    if (curUCL.ConditionType == conditionType)
                    {
                        return curUCL;
                    }
                }
            }

            isNewUcl = true;

            return new ConditionUCL();
        }


        /// <summary>
        /// 移除所有条件
        /// </summary>
        private void RemoveAllCondition()
        {
            // Decrementing i after a removal is needed because the following controls shift down
            // one index. Without it, every other chip would be skipped. ConditionChanged is raised
            // even when there were no chips to remove.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is ConditionUCL)
                {
                    Control removed = this.Controls[i];
                    this.Controls.Remove(removed);
                    removed.Dispose();
                    i--;
                }
            }
            SortCondition();

            FireConditionChanged();
        }
        

        private void RemoveCondition(ConditionTypeEnum conditionType)
        {
            ConditionUCL curUCL = null;
            ConditionUCL ucl = null;
            foreach (Control cTmp in this.Controls)
            {
                if (cTmp is ConditionUCL)
                {
                    curUCL = cTmp as ConditionUCL;
                    

                    if (curUCL.ConditionType == conditionType)
                    {
                        ucl = curUCL;
                        // The loop stops before Remove is called, because changing Controls inside
                        // a foreach would break the enumeration. The event is raised only if a
                        // chip was actually removed.
                        break;
                    }
                }
            }

            if(ucl != null)
            {
                this.Controls.Remove(ucl);
                ucl.Dispose();
                SortCondition();

                FireConditionChanged();
            }
        }

        private void SortCondition()
        {
            // Chips start at left 3 and top 0 with 6 px between them, and the clear-all link
            // follows at top 5. For example, chips 62 and 80 px wide sit at 3 and 71, the link
            // goes to 157, and the panel width becomes 157 + 83 + 10 = 250. With no chips the link
            // sits at 3.
            int iLeft = 3;
            int iTop = 0;

            ConditionUCL curUCL = null;
            //重新排序
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is ConditionUCL)
                {
                    curUCL = this.Controls[i] as ConditionUCL;

                    curUCL.Left = iLeft;
                    curUCL.Top = iTop;
                    iLeft = iLeft + curUCL.Width + 6;
                }
            }
            this.lnkClearCondition.Left = iLeft;
            lnkClearCondition.Top = 5;

            iLeft = iLeft + lnkClearCondition.Width+10;
            this.Width = iLeft;
        }
        #endregion


        #region event

        /// <summary>
        /// 设置条件
        /// </summary>
        public void SetCondition(ConditionViewEntity condition)
        {
            if (condition == null)
                return;

            // A None type would never match an existing chip's type, so such conditions are
            // rejected.
            if (condition.ConditionType == ConditionTypeEnum.None)
                throw new Exception("无效条件类型");

            // An empty or null value means the filter is cleared, so the chip of that type is
            // removed instead of being shown.
            if (string.IsNullOrEmpty(condition.ConditionValue))
            {
                RemoveCondition(condition.ConditionType);
            }
            else
            {
                bool isNewUcl = false;

                ConditionUCL curUCL = GetConditionUCL(condition.ConditionType, out isNewUcl);
                curUCL.SetCondition(condition);
                // The cancel handler is attached only to new chips, so updating an existing chip
                // never subscribes a second handler.
                if (isNewUcl)
                {
                    curUCL.ConditionCancel += new ConditionCancelHandler(ucl_ConditionCancel);
                    this.Controls.Add(curUCL);
                }

                SortCondition();

                FireConditionChanged();
            }
        }

        /// <summary>
        /// 删除某个条件
        /// </summary>
        private void ucl_ConditionCancel(ConditionViewEntity condition)
        {
            if (condition != null)
            {
                RemoveCondition(condition.ConditionType);
            }
        }


        private void lnkClearCondition_LinkClicked(object sender,EventArgs e)
        {
            RemoveAllCondition();
        }
        #endregion
    }
}
