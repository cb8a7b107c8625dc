/*
 * Lets the user choose shop categories for one shop. The service supplies the category entities,
 * and the view is set up with them plus the ids to preselect, then returns the ids selected. The
 * view can also ask for a refresh, which the service reloads and hands back. It can also open a
 * configured web page in the default browser.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;

namespace Renrafen.ToolBox.Presenter
{
    class SelectShopSortsPresenter : ISelectShopSortsPresenter
    {
        private ISelectShopSortsService _service = null;
        private ISelectShopSortsView _view = null;
        public SelectShopSortsPresenter(ISelectShopSortsService service,ISelectShopSortsView view)
        {
            _service = service;
            _view = view;
            _view.Presenter = this;
        }

        public IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds)
        {
            // A shop id of zero or less returns null at once, with no service call and no view
            // shown, so callers must handle null.
            if (shopId <= 0)            
                return null;

            IList<ShopSortViewEntity> list = _service.GetShopSortViewEntitys(shopId);
            return _view.InitialAndShowViewUseDialog(shopId, list, defaultShopIds);
        }

        public void OnOpenCannotFindSort()
        {
            // The URL from the local AppConfig is passed as the default to the system config
            // lookup. The current user's Sequence is then added as a secId parameter before the
            // URL is opened.
            string defaultUrl = AppConfig.GetConfig("AppConfig", "Url", "CannotFindCustomCatalog");
            string url = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "FormBrowser", "CannotFindCustomCatalog", defaultUrl);
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url); 
        }

        public void OnRefreshSort(int shopId)
        {
            IList<ShopSortViewEntity> list = _service.RefreshAndGetShopSortViewEntitys(shopId);
            _view.DisplayRefreshedSort(list);
        }
    }
}
