using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.DbEntity;

using System.Collections;

namespace Renrafen.ToolBox.Tool
{
    public interface IProductData
    {

        #region    尺码组

        /// <summary>
        /// 根据产品类型代码获取尺码组类型对象
        /// </summary>
        /// <param name="typeCode">产品类型代码</param>
        /// <param name="sysId">系统ID</param>
        /// <returns>尺码组类型对象</returns>
        Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);

        /// <summary>
        /// 根据产品类型代码获取尺码组列表
        /// </summary>
        /// <param name="typeCode">产品类型代码</param>
        /// <returns>尺码组列表</returns>
        IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);

        /// <summary>
        /// 根据尺码组在线ID获取尺码组对象
        /// </summary>
        /// <param name="typeCode">产品类型代码</param>
        /// <param name="groupOnlineID">尺码组在线ID</param>
        /// <param name="sysId">系统ID</param>
        /// <returns>尺码组对象</returns>
        Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        /// <summary>
        /// 根据尺码值获取尺码详细对象
        /// </summary>
        /// <param name="typeCode">产品类型代码</param>
        /// <param name="sizeValue">尺码值</param>
        /// <returns>尺码详细对象</returns>
        Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId);

        /// <summary>
        /// 根据尺码组在线ID获取尺码详细列表
        /// </summary>
        /// <param name="typeCode">产品类型代码</param>
        /// <param name="groupOnlineID">尺码组在线ID</param>
        /// <returns>尺码详细列表</returns>
        IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

        /// <summary>
        /// 根据产品类型代码获取尺码详细Dt
        /// </summary>
        /// <param name="typeCode">产品类型代码</param>
        /// <param name="sysId">系统标识</param>
        /// <returns>尺码详细Dt</returns>
        DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);

        #endregion

        #region 淘宝类目(主要是为了中文->ID，并且支持货源和当前不同平台的转换)

        int SelectPrdSortNew(int sysId, int shopId);

        /// <summary>
        /// 获取淘宝类目信息。首先抓最新的，抓取失败则使用本地数据
        /// </summary>
        int SelectPrdSort(int sysId);

        /// <summary>
        /// 获取类目属性的链接地址
        /// </summary>
        string GetSortPropertyUrl(int sortId, PropertyTypeEnum propertyType);
        /// <summary>
        /// 保存单个用户的属性名关联关系
        /// </summary>
        /// <param name="dicUserPropertyNameRel"></param>
        void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel);

        /// <summary>
        /// 根据淘宝类目ID获得对应的类目信息
        /// </summary>
        Sys_sysSort GetSortById(int sortId);
        /// <summary>
        /// 根据淘宝类目关键字获得对应的类目信息
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="sortKeys">类目:名称1>名称2>名称3.....</param>
        Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys);

        /// <summary>
        /// 获得某个淘宝类目的下一级类目列表
        /// </summary>
        IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);

        /// <summary>
        /// 把当前系统的类目转换为其他类目列表
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName);
        /// <summary>
        /// 把当前系统的类目转换为其他类目列表--适应多店铺对应情形
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId);

        #endregion

        #region  淘宝类目属性

        /// <summary>
        /// 根据淘宝类目Id获得属性列表
        /// </summary>
        IList<Sys_sysProperty> GetPropertyBySortId(int sortId);

        /// <summary>
        /// 根据类目ID和属性值获取属性ID
        /// </summary>
        /// <param name="sortId">类目ID</param>
        /// <param name="value">属性值</param>
        /// <returns>属性ID</returns>
        int GetPropertyIdByProValue(string sortId, string value);

        /// <summary>
        /// 根据类目ID和属性值获取属性ID,加一个属性关键字
        /// </summary>
        int GetPropertyIdByProKeys(string sortId, string value, string keys);

        /// <summary>
        /// 根据类目ID和属性值获取属性ID--prop_父值_Value
        /// </summary>
        int GetPropertyIdByParentProValue(string sortId, string value,string keys,string parentPropertValue);

        #region 某些特定的数据和界面展示的绑定

        /// <summary>
        /// 根据系统Id获得类目table--供DataGridView绑定
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        DataTable GetSortDtBySysId(int sysId, string fieldNames);

        /// <summary>
        /// 获得类目属性表格--供DataGridView绑定
        /// </summary>
        DataTable GetPropertyDtBySortId(int sortId);

        /// <summary>
        /// 获取类目属性值表格--供DataGridView绑定
        /// </summary>
        DataTable GetPropertyValueDtBySortId(int sortId);

        /// <summary>
        /// 根据类目Id获取对应属性信息
        /// </summary>
        DataTable GetPropertyDtWithHasChildProperty(int sortId);

        #endregion

        /// <summary>
        /// 根据类目Id获取销售属性--转换属性值为小写穿
        /// </summary>
        IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId);

        /// <summary>
        /// 根据类目Id获得基本属性--转换属性值为小写穿
        /// </summary>
        IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId);

        /// <summary>
        /// 根据类目Id获得基本属性--转换属性值为小写穿--只获取属性Id为1的节点
        /// </summary>
        IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId);

        /// <summary>
        /// 预先获得级联属性的数据库缓存
        /// </summary>
        IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue);

        /// <summary>
        /// 转换属性 
        /// </summary>
        /// <param name="curPropertyId">当前属性ID</param>
        /// <param name="proValueList">当前本地选择并设置的值</param>
        /// <param name="otherSortId">其他平台的类目ID</param>
        /// <param name="otherProParentId">其他平台属性的父ID</param>
        /// <param name="otherProParentValue">其他平台属性的父值</param>
        IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId,string otherProParentValue);

        /// <summary>
        /// 转换属性按属性名称
        /// </summary>
        IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

        #endregion

        #region 淘宝类目属性值

        /// <summary>
        /// 根据Id获得对应的属性信息
        /// </summary>
        Sys_sysProperty GetPropertyById(int propertyId);

        /// <summary>
        /// 根据属性Id获得属性值列表
        /// </summary>
        IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId);

        /// <summary>
        /// 根据属性值Id获得属性对象
        /// </summary>
        Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);

        /// <summary>
        /// 根据属性Id和属性值获得属性对象
        /// </summary>
        Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue);

        /// <summary>
        /// 把某个属性对应的属性值进行转换
        /// </summary>
        /// <param name="curPropertyValueName">当前需要转换的属性名称</param>
        /// <param name="curPropertyValue">当前指定的值</param>
        /// <param name="otherPropertyId">其他平台匹配上的属性id</param>
        /// <param name="defaultValueEntity">其他平台未匹配上属性使用的默认属性</param>
        IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, string curPropertyValue, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity);

        #endregion


        /// <summary>
        /// 根据属性ID和属性值获取对应的类目属性默认值信息,属性值支持ValueId转换而来。
        /// </summary>
        Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue);


        /// <summary>
        /// 根据 属性ID和属性值获取对应的自定义属性  --属性值或者为属性ID，或者为属性值ID
        /// </summary>
        Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);



        /// <summary>
        /// 转换类目为其他平台
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName">当前商品名称</param>
        /// <returns></returns>
        IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName,out int defaultSortId);

        /// <summary>
        /// 需要转换为其他平台并需要考虑类目名称的匹配
        /// </summary>
        IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName,string curSortPath, string curItemName, int otherSysId);

        /// <summary>
        /// 重新下载指定类目的属性数据
        /// </summary>
        void ReDownloadSortProperty(int sortId);
    }

    public enum PropertyTypeEnum
    {
        BaseProperty = 0,
        SellProperty = 1
    }
}
