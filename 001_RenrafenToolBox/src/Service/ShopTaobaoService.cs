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
        /// 检查网店，返回错误信息（没有错误时为空）
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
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
            return string.Empty;
        }

        public void InserOrUpdateShop(ShopViewEntity viewEntity)
        {
            Sys_shop shop = _dao.GetShopBySysIdAndAcountContainsDel(viewEntity.SysId, viewEntity.Acount);
            if (shop == null)
            {
                shop = new Sys_shop();
                shop.Crtdate = System.DateTime.Now;
                shop.Sszgusername = CurrentLoginUser.UserName;
            }
            shop.Sysid = viewEntity.SysId;
            shop.Username = viewEntity.Acount;
            shop.Name = viewEntity.ShopName;
            shop.Authcode = RijndaelCrypt.EncryptTo(viewEntity.AuthCode);
            shop.Remark = viewEntity.Remark;
            shop.Isdelete = 0;
            shop.Modifydate = System.DateTime.Now;
            _dao.InsertOrUpdateShop(shop);
        }
    }
}
