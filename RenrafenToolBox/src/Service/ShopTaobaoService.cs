/*
 * Verifies a shop account by signing in to the platform, then saves it. CheckShop fills Remark
 * with the returned cookie and UserId with the mall id, and InserOrUpdateShop copies those fields
 * into the stored shop, so CheckShop has to succeed first.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 拼多多（原淘宝）网店服务：检查账号并保存网店
    /// </summary>
    class ShopTaobaoService : IShopTaobaoService, IServiceBase
    {
        private IShopSetDao _dao = null;

        public ShopTaobaoService(IShopSetDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 检查网店（在平台登录，取回 cookie 和店铺 id），返回错误信息（没有错误时为空）
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            // Old errors are cleared, so only this check's messages remain on the entity.
            shop.ClearError();
            if (string.IsNullOrEmpty(shop.Acount))
            {
                shop.SetErrInfo("请输入账号", "Acount");
                return "请输入账号";
            }
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                shop.SetErrInfo("请输入密码", "AuthCode");
                return "请输入密码";
            }
            TELBEVEL.LoginResponse login = new TELBEVEL.LoginRequest { UserName = shop.Acount, Password = shop.AuthCode, codeToken = shop.codeToken, code = shop.code }.Login();
            if (!string.IsNullOrEmpty(login.error_msg))
            {
                // Platform login errors are shown on the password field.
                shop.SetErrInfo(login.error_msg, "AuthCode");
                return login.error_msg;
            }
            shop.Remark = login.cookie;
            shop.UserId = DataConvert.ToLong(login.mall_id);
            return string.Empty;
        }

        public void InserOrUpdateShop(ShopViewEntity viewEntity)
        {
            // The lookup includes deleted rows, so re-adding a deleted account revives that row
            // through Isdelete = 0 instead of adding a second one.
            Sys_shop shop = _dao.GetShopBySysIdAndAcountContainsDel(viewEntity.SysId, viewEntity.Acount);
            if (shop == null)
            {
                shop = new Sys_shop();
                shop.Crtdate = System.DateTime.Now;
                // Creation date and owner are set only for new shops; updates keep the original
                // values.
                shop.Sszgusername = CurrentLoginUser.UserName;
            }
            shop.Sysid = viewEntity.SysId;
            shop.Username = viewEntity.Acount;
            shop.Name = viewEntity.ShopName;
            shop.Authcode = RijndaelCrypt.EncryptTo(viewEntity.AuthCode);
            shop.Remark = viewEntity.Remark;
            shop.UserId = viewEntity.UserId;
            shop.Isdelete = 0;
            shop.Modifydate = System.DateTime.Now;
            _dao.InsertOrUpdateShop(shop);
        }
    }
}
