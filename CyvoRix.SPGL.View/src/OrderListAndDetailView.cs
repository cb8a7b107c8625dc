/*
 * Wraps a docked OrderListView in a user control that can put itself into the host tool window.
 * ShowView reads CommonData.ToolView and does nothing when it is null.
 */
using CyvoRix.SPGL.Common;
using CyvoRix.SPGL.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace CyvoRix.SPGL.View
{
    /// <summary>
    /// 商品列表页，放在工具界面中显示
    /// </summary>
    public class OrderListAndDetailView : UserControl
    {
        private OrderListView orderListView;

        public IOrderListPresenter OrderListPresenter { get; set; }

        public OrderListAndDetailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the inner list view; InitializeComponent leaves that view's OrderListPresenter
        /// null, so any presenter it needs has to be set through this reference.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.orderListView = new CyvoRix.SPGL.View.OrderListView();
            this.SuspendLayout();
            // 
            // orderListView
            // 
            this.orderListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderListView.Location = new System.Drawing.Point(0, 0);
            this.orderListView.Name = "orderListView";
            this.orderListView.OrderListPresenter = null;
            this.orderListView.Size = new System.Drawing.Size(965, 583);
            this.orderListView.TabIndex = 1;
            // 
            // OrderListAndDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.orderListView);
            this.Name = "OrderListAndDetailView";
            this.Size = new System.Drawing.Size(965, 583);
            this.ResumeLayout(false);
        }
    }
}
