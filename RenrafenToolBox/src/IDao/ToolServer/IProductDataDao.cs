using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    interface IProductDataDao : IDaoBase
    {

        #region 尺寸数据
        /// <summary>
        /// 尺寸组类型
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);
        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);
        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);
        #endregion

        /// <summary>
        /// 根据ID，取商品类目数据
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        Sys_sysSort GetSortById(int sortId);

        /// <summary>
        /// 根据系统ID和ResSortKeys取Sys_sysSort实体
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortKeys"></param>
        /// <returns></returns>
        Sys_sysSort GetSortBySysIdAndKeys(int sysId,string sortKeys);

        /// <summary>
        /// 根据父类Id，取商品列表
        /// 
        /// </summary>
        /// <param name="parentSortId"></param>
        /// <returns></returns>
        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        /// <summary>
        /// 数据同步：取得指定系统与当前类目对应的类目
        /// 先取ResSortKeys存在的类目数据，如果没有取到对应的
        /// 数据，取parentId存在且SortName相同的数据
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId,int otherSysId);

        /// <summary>
        /// 取得用户自定义类目（数据库无数据--条件已固定：userId=0 and shopId=0 and IsCleared=0 ）
        /// 返回值为userSortId和sortName的字典
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Dictionary<int, string> GetUserSortOfShop(int shopId);

        /// <summary>
        /// 获取类目表
        /// </summary>
        /// <returns></returns>
        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        /// <summary>
        /// 获取属性绑定关系表
        /// </summary>
        /// <returns></returns>
        DataTable GetRelProperty(int curPropertyId, int otherSortId);

        /// <summary>
        /// 获取属性(只获取有子属性的记录)
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyDtWithHasChildProperty(int sortId);

         /// <summary>
        /// 获取属性
        /// </summary>
        /// <returns></returns>
        Sys_sysProperty GetPropertyById(int propertyId);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <returns></returns>
        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        /// <summary>
        /// 根据属性ID和属性值获取属性值
        /// </summary>
        /// <returns></returns>
        Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue);

        /// <summary>
        /// 获取产品默认值记录
        /// </summary>
        /// <param name="proId"></param>
        /// <param name="proValue"></param>
        /// <returns></returns>
        Sys_productDefaultValue GetProductDefaultValue(int proId,string proValue);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyValueDtBySortId(int sortId);

        /// <summary>
        /// 获取属性表
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyDtBySortId(int sortId);

        /// <summary>
        /// 取得属性值字表所有记录
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyValueChildNameDt();


        /// <summary>
        /// 取得属性值自定义名称表所有记录
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyValueKeyNameDt();

         /// <summary>
        /// 取得属性字类自定义名称绑定关系表所有记录
        /// </summary>
        /// <returns></returns>
        DataTable GetUserPropertyNameRelDt();
        /// <summary>
        /// 取得属性父类自定义名称表所有记录
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyKeyNameDt();

        /// <summary>
        /// 取得属性值字表所有记录
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyChildNameDt();

        /// <summary>
        /// 根据属性值取得属性ID
        /// </summary>
        /// <returns></returns>
        int GetPropertyIdByProValue(string sortId, string value);
        /// <summary>
        /// 根据属性值取得属性ID(带keys)
        /// </summary>
        /// <returns></returns>
        int GetPropertyIdByProKeys(string sortId, string value, string keys);
        /// <summary>
        /// 根据属性值取得属性ID(带keys和父属性值)
        /// </summary>
        /// <returns></returns>
        int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

        /// <summary>
        /// 初始化：属性默认值记录修改状态为修改
        /// </summary>
        /// <returns></returns>
        void InitialPropertyHtmlUpdateState();
        /// <summary>
        /// 获取类目Html记录
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        Sys_sortHtml GetSortHtml(int sortId,int propertyType);

        void InsertOrUpdateSortHtml(int sortId, int propertyType);

        /// <summary>
        /// 获取属性服务器URL
        /// </summary>
        /// <returns></returns>
        string GetPropertyServiceUrl();

        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

        /// <summary>
        /// 数据转换获取商品类目路径
        /// 顺便返回父类目列表，防止转换有性能下降的风险
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentSortList"></param>
        /// <returns></returns>
        IList<Sys_sysSort> GetSysSortListBySysId(int sysId, out IList<Sys_sysSort> parentSortList);

        
        /// <summary>
        /// 根据父类目路径获取子类目列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentPath"></param>
        /// <returns></returns>
        IList<Sys_sysSort> GetChildSysSortListByParentPath(int sysId, string parentPath);

        void SaveUserPropertyNameRel(IList<Sys_userPropertyNameRel> properyNameRelList);

        int GetMaxUploadNumFromUserSortRel(int ordiSortId, int desSortId);
    }
}
