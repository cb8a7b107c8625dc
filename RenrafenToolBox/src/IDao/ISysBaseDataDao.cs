/*
 * Declares base-data storage. A last update time is read and written per SysBaseDataTypeEnum
 * value. Generic upsert and delete-by-flag calls accept any CommonUtil.BaseEntity, and the delete
 * takes the flag column name. Other calls update user shops, picture directories, and tool sort,
 * relation and system rows for a code list. The remaining calls delete flagged tool products and
 * sorts and save publish-scope users.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface ISysBaseDataDao : IDaoBase
    {
        DateTime GetLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum);
        string GetLoginDomainName();
        void InsertOrUpdateEntity<T>(T entity) where T : CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : CommonUtil.BaseEntity;
        void UpdateUserShop(IList<Sys_shop> shopList);
        void UpdateUserPicDirectory(IList<Pic_directory> directoryList);
        void UpdateLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum, DateTime lastUpdateTime);
        void UpdateToolProductSort(IList<Tool_productSort> dbPrdSortList, IList<string> codeList);
        void UpdateToolRel(IList<Tool_rel> dbRelList, IList<string> codeList);
        void UpdateToolSys(IList<Tool_SysInfo> sysList, IList<string> codeList);
        void DeleteToolProductWhichHasDel();
        void DeleteToolSortWhichHasDel();
        void SaveTool_pubScopUser(Renrafen.ApiClient.Upgrade.Tool_pubScopUser[] pubScopUsers);
    }
}
