/*
 * Login service: fills a LoginViewEntity from the last user, performs a login that returns a bool,
 * gives the website URL, and lists the shops for a sysId.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService
{
    interface ILoginService : IServiceBase
    {
        void InitialViewEntityUseLastUser(LoginViewEntity loginViewEntity);

        bool Login(LoginViewEntity viewEntity);

        string GetWebSiteUrl();

        //获取店铺列表
        IList<Sys_shop> GetShopListBySysId(int sysId);
    }
}
