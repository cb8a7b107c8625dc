/*
 * Hosts one OrderListView docked to fill the control, hands that list out to callers, holds a list
 * presenter set from outside, and on request passes itself to the shared tool view for display.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyvoRix.RankingCategory.Common;
using CyvoRix.RankingCategory.IPresenter;

namespace CyvoRix.RankingCategory.View
{
    /// <summary>
    /// 排名列表和排名详情
    /// </summary>
    public class OrderListAndDetailView : UserControl
    {
        private IContainer components;
        private OrderListView orderListView;

        /// <summary>
        /// 排名列表和排名详情
        /// </summary>
        public OrderListAndDetailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 排名列表Presenter
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        /// <summary>
        /// 获取排名列表
        /// </summary>
        /// <returns></returns>
        public OrderListView GetOrderListView()
        {
            // Returns the same child instance created in InitializeComponent, so callers work on
            // the list that is actually shown.
            return orderListView;
        }

        /// <summary>
        /// 显示排名列表
        /// </summary>
        public void ShowView()
        {
            var parentTab = CommonData.ToolView; // 主页面
            // When no tool view has been set, ShowView does nothing.
            if (parentTab != null)
            {
                parentTab.DisplayView(this); // 打开当前详细页面
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.orderListView = new OrderListView();
            this.SuspendLayout();
            // 
            // orderListView
            // 
            this.orderListView.Dock = DockStyle.Fill;
            this.orderListView.Location = new Point(0, 0);
            this.orderListView.Name = "orderListView";
            this.orderListView.OrderListPresenter = null;
            this.orderListView.Size = new Size(965, 583);
            this.orderListView.TabIndex = 1;
            // 
            // OrderListAndDetailView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.orderListView);
            this.Name = "OrderListAndDetailView";
            this.Size = new Size(965, 583);
            this.ResumeLayout(false);
        }
    }
}
