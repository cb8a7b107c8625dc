/*
 * Lists the shops in a read-only grid with a button bar above it, and turns each button into a
 * call on Presenter. DisplayShops refills the rows and stores each shop's id in its row's Tag.
 * SelectedShopId reads that id back from the current row and gives 0 when no row is current. The
 * edit, delete and refresh buttons do nothing while it is 0. Presenter has to be set before any
 * button is clicked.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 店铺配置：网店列表（平台、账号、状态），添加、修改、删除、刷新基础数据
    /// </summary>
    class ShopSetView : UserControl, Renrafen.ToolBox.IView.IShopSetView
    {
        private DataGridView _grid = new DataGridView();

        public ShopSetView()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("SysName", "平台");
            _grid.Columns.Add("Acount", "账号");
            _grid.Columns.Add("StateInfo", "状态");
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Top;
            bar.Height = 34;
            AddButton(bar, "添加网店", delegate { Presenter.AddNewShop(); });
            AddButton(bar, "修改", delegate { if (SelectedShopId > 0) Presenter.OnViewShop(SelectedShopId); });
            AddButton(bar, "删除", delegate
            {
                // Deleting asks for confirmation first; Cancel leaves the presenter untouched.
                if (SelectedShopId > 0 && MessageBox.Show("确定删除该网店吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    Presenter.OnDelShop(SelectedShopId);
            });
            AddButton(bar, "刷新基础数据", delegate { if (SelectedShopId > 0) Presenter.OnRefreshShop(SelectedShopId); });
            // The grid is added before the bar so the top-docked bar is laid out first and the
            // filling grid takes only the remaining space; the other order would put the grid's
            // top rows under the bar.
            this.Controls.Add(_grid);
            this.Controls.Add(bar);
        }

        private static void AddButton(Control bar, string text, System.EventHandler click)
        {
            SimpleButton btn = new SimpleButton();
            btn.Text = text;
            btn.Width = 100;
            btn.Click += click;
            bar.Controls.Add(btn);
        }

        private int SelectedShopId
        {
            // The cast relies on DisplayShops having set every row's Tag to an int; users cannot
            // add rows, so all rows come from there.
            get { return _grid.CurrentRow == null ? 0 : (int)_grid.CurrentRow.Tag; }
        }

        public IShopSetPresenter Presenter { get; set; }

        public void DisplayShops(IList<ShopViewEntity> listShop)
        {
            // Clearing first makes each call a full replacement of the list rather than an append.
            _grid.Rows.Clear();
            foreach (ShopViewEntity shop in listShop)
            {
                int row = _grid.Rows.Add(shop.SysName, shop.Acount, shop.StateInfo);
                _grid.Rows[row].Tag = shop.ShopId;
            }
        }
    }
}
