/*
 * The find-tool tab: a keyword box, the group and platform choices, the chosen conditions, the
 * list of tools and its pages.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.View.FindToolViewUCL;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// Hosts the find-tool tab: every search, group or platform choice becomes a
    /// ConditionViewEntity handed to curConditions, and only that panel's ConditionChanged event
    /// passes the conditions on to the presenter. DisplayConditions and DisplayTools are the way in
    /// for filling the panels.
    /// </summary>
    internal class FindToolView : XtraUserControl, Renrafen.ToolBox.IView.IFindToolView, Renrafen.ToolBox.Common.IViewBase
    {
        private TextEdit txtKeys = new TextEdit();
        private SimpleButton btnFind = new SimpleButton();
        private ConditionLayoutPanel sortPanel = new ConditionLayoutPanel();
        private ConditionLayoutPanel sysPanel = new ConditionLayoutPanel();
        private CurConditionLayoutPanel curConditions = new CurConditionLayoutPanel();
        private ToolListViewUCL toolList = new ToolListViewUCL();
        private ToolPageInfoUCL pageInfo = new ToolPageInfoUCL();

        public FindToolView()
        {
            txtKeys.SetBounds(70, 8, 200, 22);
            btnFind.Text = "搜索";
            btnFind.SetBounds(280, 6, 60, 24);
            // An empty keyword box still adds a Keys condition whose value is an empty string.
            // Whether it replaces an earlier keyword is decided inside
            // CurConditionLayoutPanel.SetCondition.
            btnFind.Click += delegate { SetCondition(ConditionTypeEnum.Keys, "关键字：" + txtKeys.Text, txtKeys.Text); };
            sortPanel.Location = new Point(70, 36);
            sysPanel.Location = new Point(70, 62);
            curConditions.Location = new Point(70, 88);
            sortPanel.ConditionClick += delegate(ConditionLayoutPanel sender, Bean bean) { SetCondition(ConditionTypeEnum.ToolSort, "分组：" + bean.Name, bean.Value); };
            // The platform item whose Value is "0" is sent with an empty condition value while its
            // name still shows. For example, Bean { Name = X, Value = "0" } gives the name "平台：X"
            // and the value "".
            sysPanel.ConditionClick += delegate(ConditionLayoutPanel sender, Bean bean) { SetCondition(ConditionTypeEnum.SysType, "平台：" + bean.Name, bean.Value == "0" ? "" : bean.Value); };
            // Presenter is read each time an event fires, so it must be set before the user can
            // click anything, or these handlers throw NullReferenceException.
            curConditions.ConditionChanged += delegate(IList<ConditionViewEntity> listCondition) { Presenter.OnConditionChanged(listCondition); };
            toolList.SetBounds(10, 118, 640, 320);
            // Anchored on all four sides, the list grows with the tab. pageInfo is anchored
            // bottom-left, so it stays under the list.
            toolList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            toolList.OpenToolClick += delegate(string toolCode, string toolName) { Presenter.OnOpenTool(toolCode, toolName); };
            toolList.ToolNameClick += delegate(string toolCode) { Presenter.OnViewTool(toolCode); };
            pageInfo.SetBounds(10, 444, 400, 26);
            pageInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pageInfo.PageChanged += delegate(int page) { Presenter.OnPageChanged(page); };
            // Caption tops 10, 38, 64 and 90 sit 2 px below the rows they label, which start at 8,
            // 36, 62 and 88.
            this.Controls.AddRange(new Control[] { Caption("关键字", 10), txtKeys, btnFind, Caption("分组", 38), sortPanel,
                Caption("平台", 64), sysPanel, Caption("已选", 90), curConditions, toolList, pageInfo });
        }

        private static Control Caption(string text, int top)
        {
            LabelControl lbl = new LabelControl();
            lbl.Text = text;
            lbl.Location = new Point(10, top);
            return lbl;
        }

        /// <summary>
        /// A new entity is built on each call, so no two calls share one condition object.
        /// </summary>
        private void SetCondition(ConditionTypeEnum conditionType, string conditionName, string conditionValue)
        {
            ConditionViewEntity condition = new ConditionViewEntity();
            condition.ConditionType = conditionType;
            condition.ConditionName = conditionName;
            condition.ConditionValue = conditionValue;
            curConditions.SetCondition(condition);
        }

        public IFindToolPresenter Presenter { get; set; }

        /// <summary>
        /// The default beans are passed along so each panel can mark its starting choice.
        /// </summary>
        public void DisplayConditions(IList<Bean> toolSortList, Bean defaultToolSort, IList<Bean> toolSysList, Bean defaultToolSys)
        {
            sortPanel.DisplayItems(toolSortList, defaultToolSort);
            sysPanel.DisplayItems(toolSysList, defaultToolSys);
        }

        public void DisplayTools(IList<ToolViewEntity> tools, int page, int totalPage)
        {
            toolList.DisplayTools(tools);
            // Initial takes the total page count first and the current page second, the reverse of
            // this method's parameters.
            pageInfo.Initial(totalPage, page);
        }
    }
}
