/*
 * Connects a shop settings view to its service for one fixed system. Editing copies a stored shop
 * record into a view entity, decrypting its stored secrets, and opens the view in edit mode;
 * adding opens the view with no data. When the view saves, the service checks the entity first.
 * Only an entity that passes the check is inserted or updated, and the view is then told which of
 * the two outcomes happened.
 */
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
 
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopAlibabaPresenter : Business.IPresenter.Shop.IShopAlibabaPresenter
    {
        private IShopAlibabaView _shopAlibabaView = null;
        private IShopAlibabaService _shopAlibabaService = null;
        /// <summary>
        /// The view gets its back-reference here, which its save action needs to reach OnSave.
        /// </summary>
        public ShopAlibabaPresenter(IShopAlibabaView shopAlibabaView, IShopAlibabaService shopAlibabaService)
        {
            _shopAlibabaView = shopAlibabaView;
            _shopAlibabaView.Presenter = this;
            _shopAlibabaService = shopAlibabaService;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;

            // The app secret, auth code and password are stored encrypted and are decrypted only
            // when they are non-empty. A null or empty value is copied across unchanged and never
            // passed to DecryptTo.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);


            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            // The system image is looked up from the shop's system id, while the system name is a
            // fixed literal.
            viewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "阿里巴巴";
            viewEntity.AuthCode = shop.Authcode;

            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);


            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;

            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
                viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);

            viewEntity.R2_expires_in = shop.R2_expires_in;
            viewEntity.W2_expires_in = shop.W2_expires_in;

            return _shopAlibabaView.ShowViewForEditShop(viewEntity);
        }

        public bool AddShop()
        {
            return _shopAlibabaView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity returns at once, with no call to the service or the view.
            if (viewEntity == null)
                return;
            // A non-empty message from CheckShop means the check failed. The entity is then not
            // saved, and the view gets it back through OnSaveFail.
            string msg = _shopAlibabaService.CheckShop(viewEntity);
            if(!string.IsNullOrEmpty(msg))
            {
                _shopAlibabaView.OnSaveFail(viewEntity);
                return;
            }
            _shopAlibabaService.InserOrUpdateShop(viewEntity);
            _shopAlibabaView.OnSaveSuc();
        }

        public Sys_shop GetShopBySysIdAndAcount(string acount)        
        {
            return _shopAlibabaService.GetShopBySysIdAndAcount(acount);
        }
    }
}
