using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.IDao.ToolServer
{
    interface IDownloadOrUpdatePropertyDao:IDaoBase
    {
        /// <summary>
        /// 获取工具下载类目及属性的配置
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sortId,int type);
        /// <summary>
        /// 保存工具下载类目及属性的配置
        /// </summary>
        /// <param name="downloadPropertyInfo"></param>
        void SaveDownloadPropertyInfo(Sys_downloadPropertyInfo downloadPropertyInfo);

        /// <summary>
        /// 插入或更新属性
        /// </summary>
        /// <param name="property"></param>
        void InsertOrUpdateProperty(Sys_sysProperty property);
        /// <summary>
        /// 删除属性及所有属性值
        /// </summary>
        /// <param name="sortId"></param>
        void DeletePropertyAndValue(int sortId);
        /// <summary>
        /// 插入或更新类目日志表
        /// </summary>
        /// <param name="sysSortLog"></param>
        void InsertOrUpdateSysSortLog(Sp_sysSortLog sysSortLog);

        /// <summary>
        /// 插入或更新属性的字类名称
        /// </summary>
        /// <param name="customProperty"></param>
        void InsertOrUpdateCustomProperty(Sys_customProperty customProperty);

        /// <summary>
        /// 插入或更新属性值
        /// </summary>
        /// <param name="propertyValue"></param>
        void InsertOrUpdatePropertyValue(Sys_sysPropertyValue propertyValue);

        void DeleteDataBySql(IList<string> sqlList);

        void InsertOrUpdatePropertyRel(Sys_prdPropertyRel propertyRel);

        void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue propertyDefValue);

        string DominName { get; }
    }
}
