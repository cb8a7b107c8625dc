/*
 * Declares read-only lookups of the partner platforms: the full list, the list as image beans, and
 * one platform by id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// GetSysInfoById takes the same kind of sysId that the IProductData methods take.
    /// </summary>
    public interface ISysData
    {
        /// <summary>
        /// 获得系统列表的BeanWithImg
        /// </summary>
        IList<BeanWithImg> GetSysInfoBeanImgs();

        /// <summary>
        /// 获得所有合作平台列表
        /// </summary>
        IList<Sys_sysInfo> GetSysInfos();

        /// <summary>
        /// 根据Id获得对应的合作平台
        /// </summary>
        Sys_sysInfo GetSysInfoById(int sysId);
    }
}
