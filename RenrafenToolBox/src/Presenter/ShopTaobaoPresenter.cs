/*
 * Edits or adds a shop record through its view, then checks and stores what the view saves.
 * EditShop copies a Sys_shop into a ShopViewEntity and opens the edit dialog. OnSave asks the
 * service to check the entity; on failure it sends the entity back to the view with the message,
 * otherwise it saves it.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 拼多多（原淘宝）网店表示类
    /// </summary>
    class ShopTaobaoPresenter : IShopTaobaoPresenter
    {
        private IShopTaobaoView _shopTaobaoView = null;
        private IShopTaobaoService _shopTaobaoService = null;

        public ShopTaobaoPresenter(IShopTaobaoView shopTaobaoView, IShopTaobaoService shopTaobaoService)
        {
            _shopTaobaoView = shopTaobaoView;
            _shopTaobaoView.Presenter = this;
            _shopTaobaoService = shopTaobaoService;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.AuthCode = shop.Authcode;
            // The stored auth code is encrypted. An empty one is left as it is; any other is
            // decrypted for display.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            return _shopTaobaoView.ShowViewForEditShop(viewEntity);
        }

        public bool AddShop()
        {
            return _shopTaobaoView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            // A non-empty message means the check failed: the entity goes back to the view
            // carrying it and nothing is saved.
            viewEntity.StateInfo = _shopTaobaoService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(viewEntity.StateInfo))
            {
                _shopTaobaoView.OnSaveFail(viewEntity);
                return;
            }
            _shopTaobaoService.InserOrUpdateShop(viewEntity);
            _shopTaobaoView.OnSaveSuc();
        }

        public void Stop()
        {
        }
    }
}
