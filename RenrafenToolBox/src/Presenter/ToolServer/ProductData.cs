/*
 * Implements the tool-side product data interface as a thin adapter. Nearly every call is
 * forwarded unchanged to the IProductDataService given to the constructor, and the service's
 * entity, list, DataTable or id is returned as is. The two sort-selection calls go instead to a
 * sort-selection presenter looked up through ObjectGetter. Only two members change their
 * arguments: the property-value conversion fills in a missing value name, and the property URL
 * lookup turns its enum into an int. The only state is the service reference, set once at
 * construction.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Common;
using System.Data;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class ProductData : Tool.IProductData
    {
        #region 私有字段
        /// <summary>
        /// Set only by the constructor and never replaced. Every member except the two
        /// sort-selection calls dereferences it, so passing a null service makes those calls throw
        /// NullReferenceException.
        /// </summary>
        private IProductDataService _service = null;
        #endregion
        #region 构造函数
        /// <summary>
        /// 初始化一个新的实例。
        /// </summary>
        public ProductData(IProductDataService service)
        {
            _service = service;
        }
        #endregion

        #region 私有属性
        /// <summary>
        /// Not cached: every read asks ObjectGetter again, so each SelectPrdSort or
        /// SelectPrdSortNew call uses whatever presenter ObjectGetter returns at that moment.
        /// </summary>
        private ISelectPrdSortPresenter SelectPrdSortPresenter
        {
            get
            {
                return Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<ISelectPrdSortPresenter>();
            }
        }
        #endregion

        #region IProductData 成员

        /// <summary>
        /// Goes through the sort-selection presenter rather than _service, passing both the system
        /// id and the shop id. The presenter's int result is returned unchanged.
        /// </summary>
        public int SelectPrdSortNew(int sysId, int shopId)
        {
            return SelectPrdSortPresenter.SelectPrdSortNew(sysId, shopId);
        }

        /// <summary>
        /// Takes the same route as SelectPrdSortNew but has no shop id, so it calls the presenter's
        /// single-argument method.
        /// </summary>
        public int SelectPrdSort(int sysId)
        {
            return SelectPrdSortPresenter.SelectPrdSort(sysId);
        }

        public ToolBox.DbEntity.Sys_sysSort GetSortById(int sortId)
        {
            return _service.GetSortById(sortId);
        }

        public IList<ToolBox.DbEntity.Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            return _service.GetSortsByParentId(sysId, parentSortId);
        }

        /// <summary>
        /// This method and ConvertSortToOtherSysNew differ only in that the latter also forwards a
        /// shop id. Whatever list the service returns, empty or null included, reaches the caller
        /// untouched.
        /// </summary>
        public IList<ToolBox.DbEntity.Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName)
        {
            return _service.ConvertSortToOtherSys(curSortId, otherSysId, curItemName);
        }

        public IList<ToolBox.DbEntity.Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId)
        {
            return _service.ConvertSortToOtherSysNew(curSortId, otherSysId, curItemName, shopId);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> GetPropertyBySortId(int sortId)
        {
            return _service.GetPropertyBySortId(sortId);
        }

        public ToolBox.DbEntity.Sys_sysProperty GetPropertyById(int propertyId)
        {
            return _service.GetPropertyById(propertyId);
        }

        public IList<ToolBox.DbEntity.Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId)
        {
            return _service.GetPropertyValuesByPropertyId(propertyId);
        }

        public ToolBox.DbEntity.Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            return _service.GetSortBySysIdAndKeys(sysId, sortKeys);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            return _service.ConvertPropertyToOtherSort(curPropertyId, proValueList, otherSortId, otherProParentId, otherProParentValue);
        }

        /// <summary>
        /// The service takes a single name, so when curPropertyValueName is null or empty the raw
        /// curPropertyValue is used in its place. For example, a name of "" with a value of "Red"
        /// sends "Red" to the service. If both are empty, the empty value is forwarded. In all
        /// other cases curPropertyValue is ignored.
        /// </summary>
        public IList<ToolBox.DbEntity.Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, string curPropertyValue, int otherPropertyId, out ToolBox.DbEntity.Sys_productDefaultValue defaultValueEntity)
        {
            if (string.IsNullOrEmpty(curPropertyValueName))
            {
                curPropertyValueName = curPropertyValue;
            }
            // defaultValueEntity is assigned only through the service's out parameter, so the
            // caller receives whatever entity, or null, the service sets.
            return _service.ConvertPropertyValueToOtherProperty(curPropertyValueName, otherPropertyId, out defaultValueEntity);
        }

        public ToolBox.DbEntity.Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue)
        {
            return _service.GetDefaultValue(propertyId, propertyValue);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> GetSellPropertyBySortId(int sortId)
        {
            return _service.GetSellPropertyBySortId(sortId);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> GetBasicPropertyBySortId(int sortId)
        {
            return _service.GetBasicPropertyBySortId(sortId);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId)
        {
            return _service.GetBasicPropertyBySortIdOnlyTopLevel(sortId);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            return _service.GetChildProperty(parentPropertyId, parentPropertyValue);
        }

        public DataTable GetPropertyDtBySortId(int sortId)
        {
            return _service.GetPropertyDtBySortId(sortId);
        }

        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            return _service.GetPropertyValueDtBySortId(sortId);
        }

        /// <summary>
        /// Here and in the two neighbouring lookups the sort id arrives as a string, unlike the int
        /// ids used elsewhere, and it is passed on without parsing or checking.
        /// </summary>
        public int GetPropertyIdByProValue(string sortId, string value)
        {
            return _service.GetPropertyIdByProValue(sortId, value);
        }

        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            return _service.GetPropertyIdByProKeys(sortId, value, keys);
        }

        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            return _service.GetPropertyIdByParentProValue(sortId, value, keys, parentPropertValue);
        }

        public ToolBox.DbEntity.Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return _service.GetPropertyValueById(propertyValueId);
        }

        public ToolBox.DbEntity.Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue)
        {
            return _service.GetPropertyValueByPropertyIdAndValue(propertyId, propertyValue);
        }

        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            return _service.GetPropertyDtWithHasChildProperty(sortId);
        }

        public IList<ToolBox.DbEntity.Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            return _service.ConvertPropertyToOtherSortByProName(curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue);
        }

        /// <summary>
        /// The enum is cast to its underlying int before it reaches the service, so the service
        /// sees only the number. Renumbering Tool.PropertyTypeEnum members changes which property
        /// type is requested.
        /// </summary>
        public string GetSortPropertyUrl(int sortId, Tool.PropertyTypeEnum propertyType)
        {
            return _service.GetSortPropertyUrl(sortId, (int)propertyType);
        }

        public ToolBox.DbEntity.Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            return _service.GetCustomProperty(propertyId, propertyValue);
        }

        /// <summary>
        /// defaultSortId is set only by the service call; this method does nothing before or after
        /// it.
        /// </summary>
        public IList<ToolBox.DbEntity.Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId)
        {
            return _service.TryConvertSortToOtherSys(curSortId, otherSysId, curItemName, out defaultSortId);
        }

        /// <summary>
        /// No result is returned, so a failure reaches the caller only as an exception thrown by
        /// the service.
        /// </summary>
        public void ReDownloadSortProperty(int sortId)
        {
            _service.ReDownloadSortProperty(sortId);
        }

        /// <summary>
        /// fieldNames is forwarded as given; the service decides which columns appear in the
        /// returned DataTable.
        /// </summary>
        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            return _service.GetSortDtBySysId(sysId, fieldNames);
        }

        /// <summary>
        /// The dictionary is passed on without inspection; an empty or null dictionary reaches the
        /// service as is.
        /// </summary>
        public void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel)
        {
            _service.SaveUserPropertyNameRel(dicUserPropertyNameRel);
        }

        public IList<ToolBox.DbEntity.Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            return _service.ConvertSortToOtherSysBySortName(curSortName,curSortPath, curItemName, otherSysId);
        }

        /// <summary>
        /// The size lookups from here on all take a type code and a system id, some also take a
        /// group online id or a size value, and all forward these unchanged.
        /// </summary>
        public ToolBox.DbEntity.Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            return _service.GetSizeGroupTypeByTypeCode(typeCode, sysId);
        }

        public IList<ToolBox.DbEntity.Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            return _service.GetSizeGroupListByTypeCode(typeCode, sysId);
        }

        public ToolBox.DbEntity.Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            return _service.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        public ToolBox.DbEntity.Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId)
        {
            return _service.GetSizeDetailBySizeValue(sizeValue, typeCode, sysId);
        }

        public IList<ToolBox.DbEntity.Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID,
            int sysId)
        {            
            return _service.GetSizeDetailListByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }


        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            return _service.GetSizeDetailTableByTypeCode(typeCode, sysId);
        }

        #endregion
    }
}
