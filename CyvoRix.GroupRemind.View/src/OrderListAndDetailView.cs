/*
 * Wraps a docked OrderListView. GetOrderListView exposes that view to callers, and ShowView places
 * this control in the shared tool view from CommonData, doing nothing when none has been set.
 */
using CyvoRix.GroupRemind.Common;
using CyvoRix.GroupRemind.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace CyvoRix.GroupRemind.View
{
    public partial class OrderListAndDetailView : UserControl
    {
        public IOrderListPresenter OrderListPresenter { get; set; }

        public OrderListAndDetailView()
        {
            InitializeComponent();
        }

        public OrderListView GetOrderListView()
        {
            return orderListView;
        }

        public void ShowView()
        {
            ToolViewBase tool = CommonData.ToolView;
            if (tool != null)
            {
                tool.DisplayView(this);
            }
        }

    }
}
