/*
 * Validates and stores Alibaba shop accounts under platform id 7 through an injected IShopSetDao.
 * CheckShop clears earlier errors on the entity and stops at the first empty required field,
 * marking that field and returning the same text; an empty string means valid. InserOrUpdateShop
 * looks the account up including deleted rows, so adding a deleted account again revives its old
 * record instead of creating a second one. Secrets are encrypted with RijndaelCrypt before the
 * record is written.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 阿里巴巴网店服务：检查账号和授权码并保存网店（授权码、密钥加密保存）
    /// </summary>
    class ShopAlibabaService : IShopAlibabaService, IShopService
    {
        /// <summary>
        /// Platform id used for every lookup and save here; ShopAlibabaView.ShowViewForAddShop sets
        /// the same 7 on new entities.
        /// </summary>
        private const int SYS_ID = 7;
        private IShopSetDao _dao = null;

        public ShopAlibabaService(IShopSetDao dao)
        {
            _dao = dao;
        }

        public string CheckShop(ShopViewEntity viewEntity)
        {
            viewEntity.ClearError();
            if (string.IsNullOrEmpty(viewEntity.Acount))
            {
                // The property name passed here must match the one ShopAlibabaView binds to its
                // text box, so the message appears at that field.
                viewEntity.SetErrInfo("请输入阿里巴巴账号", "Acount");
                return "请输入阿里巴巴账号";
            }
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.SetErrInfo("请输入授权码", "AuthCode");
                return "请输入授权码";
            }
            return string.Empty;
        }

        public void InserOrUpdateShop(ShopViewEntity viewEntity)
        {
            Sys_shop shop = _dao.GetShopBySysIdAndAcountContainsDel(SYS_ID, viewEntity.Acount);
            if (shop == null)
            {
                shop = new Sys_shop();
                // Only new records get a creation date; an existing record keeps its original
                // Crtdate.
                shop.Crtdate = System.DateTime.Now;
            }
            shop.Sysid = SYS_ID;
            shop.Username = viewEntity.Acount;
            shop.Name = viewEntity.ShopName;
            shop.Appkey = viewEntity.AppKey;
            // An empty or null AppSecret is stored unchanged; only a non-empty one is encrypted.
            // SsPwd is handled the same way below.
            shop.Appsecret = string.IsNullOrEmpty(viewEntity.AppSecret) ? viewEntity.AppSecret : RijndaelCrypt.EncryptTo(viewEntity.AppSecret);
            shop.Awssecret = viewEntity.AwsSecret;
            // AuthCode is always encrypted; CheckShop ensures it is non-empty when called first.
            shop.Authcode = RijndaelCrypt.EncryptTo(viewEntity.AuthCode);
            // With no SsUserName given, the current login user's name is stored.
            shop.Sszgusername = string.IsNullOrEmpty(viewEntity.SsUserName) ? CurrentLoginUser.UserName : viewEntity.SsUserName;
            shop.Password = string.IsNullOrEmpty(viewEntity.SsPwd) ? viewEntity.SsPwd : RijndaelCrypt.EncryptTo(viewEntity.SsPwd);
            shop.R2_expires_in = viewEntity.R2_expires_in;
            shop.W2_expires_in = viewEntity.W2_expires_in;
            shop.Remark = viewEntity.Remark;
            // Resetting Isdelete undeletes a record that was found among deleted rows.
            shop.Isdelete = 0;
            shop.Modifydate = System.DateTime.Now;
            _dao.InsertOrUpdateShop(shop);
        }

        public Sys_shop GetShopBySysIdAndAcount(string acount)
        {
            return _dao.GetShopBySysIdAndAcount(SYS_ID, acount);
        }
    }
}
