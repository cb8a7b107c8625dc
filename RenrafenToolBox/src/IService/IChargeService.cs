/*
 * Charge service contract: builds a shop's order URL, and checks whether a function code needs a
 * higher version, returning that version's name through an out parameter. It also answers a
 * white-list check.
 */
using Renrafen.ToolBox.Common;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.IService
{
    interface IChargeService : IServiceBase
    {
        string GetOrderUrl(int shopId);

        /// <summary>
        /// 当前所需功能是否需要升级高版本
        /// 添加其它功能：
        /// 1、在CheckFunCode类中添加功能码；
        /// 2、在ChargeService中ToCheckFunCode方法中添加转换code；
        /// 3、重新生成包含CheckFunCode的DLL，并替换原有DLL
        /// </summary>
        /// <param name="funCode">CheckFunCode中响应功能编码</param>
        /// <param name="needVerName">获返回功能最低要求版本名称</param>
        /// <returns></returns>
        bool NeedOrderHighVer(string funCode, out string needVerName);

        bool InWhiteList();
    }
}
