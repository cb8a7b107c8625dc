/*
 * Shows one active filter as a chip: the condition's name with a close picture beside it.
 * SetCondition stores the entity and resizes the chip to fit the name. Clicking the close picture
 * raises ConditionCancel with the stored entity.
 */
using System;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    internal partial class ConditionUCL : XtraUserControl
    {
        public ConditionUCL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns None until SetCondition has stored an entity.
        /// </summary>
        public ConditionTypeEnum ConditionType 
        {
            get
            {
                if (_conditonViewEntity != null)
                    return _conditonViewEntity.ConditionType;
                else
                    return ConditionTypeEnum.None;
            }
        }

        public ConditionViewEntity Condition
        {
            get
            {
                return _conditonViewEntity;
            }
        }



        public event ConditionCancelHandler ConditionCancel;

        public void SetCondition(ConditionViewEntity conditon)
        {
            // A null condition is ignored, so the chip keeps its previous text and entity.
            if (conditon == null)
                return;

            this.lblName.Text = conditon.ConditionName;
            // The close picture sits 6 px right of the auto-sized label, and the chip ends 4 px
            // after it. For example, a label at left 5 with width 31 puts the picture at 42 and
            // makes the chip 62 px wide.
            this.picClose.Left = this.lblName.Left + this.lblName.Width + 6;
            this.Width = this.picClose.Left + this.picClose.Width + 4;

            _conditonViewEntity = conditon;
        }

        private ConditionViewEntity _conditonViewEntity=null;

        private void picClose_Click(object sender, EventArgs e)
        {
            if (ConditionCancel != null)
                ConditionCancel(_conditonViewEntity);
        }
    }
}
