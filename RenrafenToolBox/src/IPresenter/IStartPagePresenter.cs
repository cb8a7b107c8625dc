/*
 * Start-page presenter exposing its UserControl, with InitialStartPageView loading its data. The
 * handlers open tools, order a shop or refresh its base data, add shops (optionally for given
 * sysIds), and view or delete shops.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IStartPagePresenter : IPresenterBase
    {
        System.Windows.Forms.UserControl StartPageView { get; }

        /// <summary>
        /// 处理视图中的各种数据加载，如：最近使用的工具列表，各店铺的统计数据
        /// 该方法比较耗时，请放在后台线程中执行
        /// </summary>
        void InitialStartPageView();
        void OnToolsClick(string toolCode, string toolName);
        void OnToolClick(string toolCode, string[] parms);
        void OnOrderShop(int shopId);

        void OnRefreshBaseData(int shopId);

        bool AddNewShop();

        bool AddNewShopBySys(int [] sysIds);

        void OnViewShop(int shopId);

        void OnDelShop(int shopId);
    }
}
