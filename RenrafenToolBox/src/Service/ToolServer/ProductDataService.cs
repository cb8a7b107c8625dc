/*
 * Serves product category (sort) and property data to the rest of the tool, reading through an
 * injected data-access object and a download/update service that refreshes local data for a sort
 * before that sort's tables are read. Per-sort property and property-value tables are kept in
 * small in-memory lists capped at 50 entries, while name-mapping tables, size detail tables and
 * user property-name relations are loaded once and then reused by this instance. Converting
 * categories and properties into another system or sort is handed to SortConvertNew and
 * PropertyConvert, which receive the cached tables. It also produces local HTML files for a sort's
 * property page, downloading them when the stored copy is not current. User property-name pairs
 * are saved locally first and then uploaded on a background thread.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Request.Sort;
using Renrafen.ApiClient.Response.Sort;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using System.IO;
using System.Threading;
using System;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// Instance state is the set of caches below. The property and value lookups fill their cache
    /// on the first miss, so a sort's tables stay as first read until ReDownloadSortProperty
    /// replaces them.
    /// </summary>
    internal class ProductDataService : IProductDataService, IServiceBase
    {
        #region 属性

        /// <summary>
        /// 属性缓存
        /// </summary>
        private IList<CacheData> _cacheForPropertyWithHasChildPro = null;

        /// <summary>
        /// Entry in a keyed cache list. Key is a sort id, UseNumber counts hits since the entry was
        /// last set, and Time is the latest hit or set; both feed the eviction choice in
        /// RemoveOnePropertyFromCache.
        /// </summary>
        private class CacheData
        {
            /// <summary>
            /// 缓存Key
            /// </summary>
            public int Key;
            /// <summary>
            /// 缓存数据
            /// </summary>
            public DataTable Data;
            /// <summary>
            /// 缓存时间
            /// </summary>
            public DateTime Time;
            /// <summary>
            /// 使用次数
            /// </summary>
            public int UseNumber;
        }

        /// <summary>
        /// 是否已经初始化过分类属性有更新
        /// </summary>
        private bool _hasInitialSortUpdateState = false;

        /// <summary>
        /// Per-sort property tables and property-value tables, each kept to at most 50 entries by
        /// SetCacheData.
        /// </summary>
        private IList<CacheData> _cacheForProperty = null;
        private IList<CacheData> _cacheForPropertyValue = null;

        /// <summary>
        /// Called before each cache miss to bring local property data for a sort up to date, and
        /// also handed on to each PropertyConvert.
        /// </summary>
        private IDownloadOrUpdatePropertyService _downloadOrUpdatePropertyService = null;
        /// <summary>
        /// Data-access object that fills each cache in this class and answers the pass-through
        /// lookups.
        /// </summary>
        private IProductDataDao _productDataDao = null;
        /// <summary>
        /// Created on first use by GetSortConvertNew and reused for every category conversion
        /// afterwards.
        /// </summary>
        private SortConvertNew _sortConvertNew = null;

        /// <summary>
        /// Name-mapping tables for properties and values, each read from storage on first need and
        /// passed to every new PropertyConvert.
        /// </summary>
        private DataTable _propertyKeyNameDt = null;
        private DataTable _propertyChildNameDt = null;
        private DataTable _propertyValueKeyNameDt = null;
        private DataTable _propertyValueChildNameDt = null;
        /// <summary>
        /// Property-name pairs stored in both directions (A lists B and B lists A); stays null
        /// until InitialUserPropertyNameRelDic builds it.
        /// </summary>
        private Dictionary<string, IList<string>> _userPropertyNameRelDic = null;
        /// <summary>
        /// Size detail tables keyed as sysId|typeCode; a null table read from storage is kept as
        /// well, so that key is not queried again.
        /// </summary>
        private Dictionary<string, DataTable> _sizeDetailDataCache = null;
        /// <summary>
        /// Login domain, read lazily from configuration by UploadUserPropertyRel and then kept.
        /// </summary>
        private string _dominName = string.Empty;
        #endregion

        #region 构造方法
        public ProductDataService(IProductDataDao productDataDao, IDownloadOrUpdatePropertyService
            downloadOrUpdatePropertyService)
        {
            // Only the property, value and size caches are created here; the relation dictionary
            // and the name tables start null and are filled lazily.
            _productDataDao = productDataDao;
            _downloadOrUpdatePropertyService = downloadOrUpdatePropertyService;
            _cacheForProperty = new List<CacheData>();
            _cacheForPropertyValue = new List<CacheData>();
            _sizeDetailDataCache = new Dictionary<string, DataTable>();
        }
        #endregion


        #region 缓存操作方法

        /// <summary>
        /// Stores or replaces the table for a key. An existing entry is overwritten and its use
        /// count reset to 0; a new key first evicts one entry when the list already holds 50. A
        /// null list makes this a no-op.
        /// </summary>
        private void SetCacheData(int key, DataTable data, IList<CacheData> cacheDataList)
        {
            if (cacheDataList == null)
            {
                return;
            }

            // The lookup also bumps UseNumber and Time, but both are reset just below because the
            // data is new.
            CacheData cacheData = GetCacheDataByKey(key, cacheDataList);
            if (cacheData != null)
            {
                cacheData.Data = data;
                cacheData.UseNumber = 0;
                cacheData.Time = DateTime.Now;
            }
            else
            {
                // Evicting before the add keeps the count at most 50: with 50 entries, one is
                // removed and the new one brings it back to 50.
                if (cacheDataList.Count >= 50)
                {
                    RemoveOnePropertyFromCache(cacheDataList);
                }
                cacheData = new CacheData();
                cacheData.Key = key;
                cacheData.Time = DateTime.Now;
                cacheData.UseNumber = 0;
                cacheData.Data = data;
                cacheDataList.Add(cacheData);
            }
        }

        /// <summary>
        /// Linear scan for the first entry with a matching key, skipping null slots. A hit counts
        /// as a use: UseNumber goes up by one and Time becomes now, which makes the entry less
        /// likely to be chosen for eviction. Returns null on a miss or a null list.
        /// </summary>
        private CacheData GetCacheDataByKey(int key, IList<CacheData> cacheDataList)
        {
            if (cacheDataList == null)
            {
                return null;
            }

            for (int i = 0; i < cacheDataList.Count; i++)
            {
                CacheData cacheData = cacheDataList[i];
                if (cacheData == null)
                {
                    continue;
                }

                if (cacheData.Key == key)
                {
                    cacheData.UseNumber = cacheData.UseNumber + 1;
                    cacheData.Time = DateTime.Now;
                    return cacheData;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks one entry to drop by scanning in order and switching the candidate whenever the
        /// current entry has fewer uses or an older time. Example: A (3 uses, 10:00) starts as
        /// candidate, B (5 uses, 09:00) replaces it because its time is older, then C (1 use,
        /// 11:00) replaces B because it has fewer uses, so C is removed.
        /// </summary>
        private void RemoveOnePropertyFromCache(IList<CacheData> cacheDataList)
        {
            if (cacheDataList == null)
            {
                return;
            }

            CacheData needRemoveCache = null;
            for (int i = 0; i < cacheDataList.Count; i++)
            {
                CacheData curCache = cacheDataList[i];
                if (needRemoveCache == null)
                {
                    needRemoveCache = curCache;
                    continue;
                }

                if (curCache.UseNumber < needRemoveCache.UseNumber ||
                    curCache.Time < needRemoveCache.Time)
                {
                    needRemoveCache = curCache;
                }
            }
            if (needRemoveCache != null)
            {
                // Remove drops the entry by reference, so only the chosen instance goes.
                cacheDataList.Remove(needRemoveCache);
            }
        }

        /// <summary>
        /// The cache readers return the stored table or null on a miss; the matching setters go
        /// through SetCacheData and its 50-entry limit.
        /// </summary>
        private DataTable GetPropertyWithHasChildProFromCache(int sortId)
        {
            CacheData cacheData = GetCacheDataByKey(sortId, _cacheForPropertyWithHasChildPro);
            if (cacheData == null)
            {
                return null;
            }
            return cacheData.Data;
        }

        private void SetPropertyWithHasChildProToCache(int sortId, DataTable propertyDt)
        {
            SetCacheData(sortId, propertyDt, _cacheForPropertyWithHasChildPro);
        }

        /// <summary>
        /// Backs GetPropertyDtBySortId; the entry is overwritten by ReDownloadSortProperty.
        /// </summary>
        private DataTable GetPropertyFromCache(int sortId)
        {
            CacheData cacheData = GetCacheDataByKey(sortId, _cacheForProperty);
            if (cacheData == null)
            {
                return null;
            }
            return cacheData.Data;
        }

        private void SetPropertyToCache(int sortId, DataTable propertyDt)
        {
            SetCacheData(sortId, propertyDt, _cacheForProperty);
        }

        /// <summary>
        /// Backs GetPropertyValueDtBySortId; the entry is overwritten by ReDownloadSortProperty.
        /// </summary>
        private DataTable GetPropertyValueFromCache(int sortId)
        {
            CacheData cacheData = GetCacheDataByKey(sortId, _cacheForPropertyValue);
            if (cacheData == null)
            {
                return null;
            }
            return cacheData.Data;
        }

        private void SetPropertyValueToCache(int sortId, DataTable propertyValueDt)
        {
            SetCacheData(sortId, propertyValueDt, _cacheForPropertyValue);

        }
        #endregion

        #region IProductDataService 成员

        /// <summary>
        /// 获取分类下的属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            // Cache-aside read: on a miss the download service refreshes local data for the sort
            // first, so the table then read from storage reflects that refresh, and the result is
            // passed to the cache setter.
            DataTable propertyDt = GetPropertyWithHasChildProFromCache(sortId);
            if (propertyDt == null)
            {
                _downloadOrUpdatePropertyService.DownloadOrUpdateSysProperty(sortId);
                propertyDt = _productDataDao.GetPropertyDtWithHasChildProperty(sortId);
                SetPropertyWithHasChildProToCache(sortId, propertyDt);
            }
            return propertyDt;
        }

        /// <summary>
        /// 获取商品属性的默认值
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue)
        {
            // The property's own sort id is needed so the default values for that sort can be
            // downloaded before the lookup; an unknown property gives null.
            Sys_sysProperty sysPro = _productDataDao.GetPropertyById(propertyId);
            if (sysPro == null)
            {
                return null;
            }
            return GetProductDefaultValue(sysPro.Sortid, propertyId, propertyValue);
        }

        /// <summary>
        /// 获取自定义属性
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            return _productDataDao.GetCustomProperty(propertyId, propertyValue);
        }

        /// <summary>
        /// 通过分类ID获取类别信息
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return _productDataDao.GetSortById(sortId);
        }

        /// <summary>
        /// 通过分类Id和Keys获取类别信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortKeys"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            return _productDataDao.GetSortBySysIdAndKeys(sysId, sortKeys);
        }

        /// <summary>
        /// 通过分类父ID获取类别列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentSortId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            return _productDataDao.GetSortsByParentId(sysId, parentSortId);
        }

        /// <summary>
        /// 转换分类到其他系统
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName)
        {
            // Uses shop id 0; ConvertSortToOtherSysNew makes the same call with a caller-given
            // shop id.
            SortConvertNew convertSort = GetSortConvertNew();
            IList<Sys_sysSort> child = convertSort.Convert(curSortId, otherSysId, curItemName, 0);
            return child;
        }

        /// <summary>
        /// 转换分类到其他系统
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId)
        {
            SortConvertNew convertSort = GetSortConvertNew();
            IList<Sys_sysSort> child = convertSort.Convert(curSortId, otherSysId, curItemName, shopId);
            return child;
        }

        /// <summary>
        /// 通过分类Id获取该分类下的属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetPropertyBySortId(int sortId)
        {
            // Goes through the cached property table, so repeated calls for one sort read storage
            // once.
            DataTable dt = GetPropertyDtBySortId(sortId);
            return Sys_sysProperty.TransDataTableToEntityList(dt);
        }

        /// <summary>
        /// 通过分类Id获取该分类下的销售属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId)
        {
            DataTable dt = GetPropertyDtBySortId(sortId);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // DataTable.Select filter for sell properties (isSellPro=1); no table, no rows or no
            // match each give an empty list rather than null.
            DataRow[] drs = dt.Select("isSellPro=1");
            if (drs.Length <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, drs);
        }

        /// <summary>
        /// 通过分类Id获取该分类下的基本属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId)
        {
            DataTable dt = GetPropertyDtBySortId(sortId);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // Basic properties are the rows with isSellPro=0; the empty cases match
            // GetSellPropertyBySortId.
            DataRow[] drs = dt.Select("isSellPro=0");
            if (drs.Length <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, drs);
        }

        /// <summary>
        /// 通过分类Id获取该分类下的基本属性列表(只获取第一级的属性,忽略具有父属性的属性)
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId)
        {
            DataTable dt = GetPropertyDtBySortId(sortId);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // Adding parentId=0 keeps only basic properties that have no parent property.
            DataRow[] drs = dt.Select("isSellPro=0 and parentId=0");
            if (drs.Length <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, drs);
        }

        /// <summary>
        /// 获取某属性的子属性列表
        /// </summary>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Child properties sit in the same sort table as their parent, so the parent is loaded
            // first to learn its sort id; an unknown parent gives an empty list.
            Sys_sysProperty sysPro = GetPropertyById(parentPropertyId);
            if (sysPro == null)
            {
                return new List<Sys_sysProperty>();
            }
            DataTable dt = GetPropertyDtBySortId(sysPro.Sortid);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // The value is escaped for the quoted filter literal, e.g. O'Neil becomes 'O''Neil',
            // so a quote inside the value cannot end the literal early.
            DataRow[] drs = dt.Select("parentId=" + parentPropertyId + " and parentPropertyValue='" + EscapeFilterValue(parentPropertyValue) + "'");
            if (drs.Length <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, drs);
        }


        /// <summary>
        /// 转换属性到其他分类下
        /// </summary>
        /// <param name="curPropertyName"></param>
        /// <param name="proValueList"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName,
                                                                             IList<string> proValueList,
                                                                             int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // An empty name returns an empty list before any table is loaded. Otherwise the target
            // sort's property and value tables come from the caches, and the converted list is
            // narrowed by FilterProList.
            if (string.IsNullOrEmpty(curPropertyName))
            {
                return new List<Sys_sysProperty>();
            }

            DataTable otherProTable = GetPropertyDtBySortId(otherSortId);
            DataTable otherValueTable = GetPropertyValueDtBySortId(otherSortId);
            PropertyConvert propertyConvert = GetConvertProperty();
            IList<Sys_sysProperty> desProList = propertyConvert.ConvertPropertyToOtherSortByProName(curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue, otherProTable, otherValueTable);

            return FilterProList(curPropertyName, desProList);
        }

        /// <summary>
        /// 转换属性到其他分类下
        /// </summary>
        /// <param name="curPropertyId"></param>
        /// <param name="proValueList"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList,
            int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // Non-positive ids or an unknown source property give an empty list; otherwise it
            // follows the same steps as the by-name overload, with the source property's Name used
            // for filtering.
            if (otherSortId <= 0 || curPropertyId <= 0)
            {
                return new List<Sys_sysProperty>();
            }            
            Sys_sysProperty curProperty = _productDataDao.GetPropertyById(curPropertyId);
            if (curProperty == null)
            {
                return new List<Sys_sysProperty>();
            }

            DataTable otherProTable = GetPropertyDtBySortId(otherSortId);
            DataTable otherValueTable = GetPropertyValueDtBySortId(otherSortId);
            PropertyConvert propertyConvert = GetConvertProperty();
            IList<Sys_sysProperty> desProList = propertyConvert.ConvertPropertyToOtherSort(curProperty, proValueList,
                 otherSortId,  otherProParentId,  otherProParentValue,
                otherProTable, otherValueTable);
            return FilterProList(curProperty, desProList);
        }

        /// <summary>
        /// A null source property skips filtering and returns the list as given.
        /// </summary>
        private IList<Sys_sysProperty> FilterProList(Sys_sysProperty curPro, IList<Sys_sysProperty> desProList)
        {
            if (curPro == null)
            {
                return desProList;
            }
            return FilterProList(curPro.Name, desProList);
        }

        /// <summary>
        /// Keeps only candidates whose brand flag matches the source name's, editing desProList in
        /// place and returning it. Example: source 品牌 with candidates 品牌, 颜色, 子品牌 leaves 品牌 and
        /// 子品牌; a source of 颜色 would leave only 颜色.
        /// </summary>
        private IList<Sys_sysProperty> FilterProList(string curProName, IList<Sys_sysProperty> desProList)
        {
            /* 目前先实现按照是否是品牌属性的键值来区分是否自动转换 
             */
            if (string.IsNullOrEmpty(curProName) || desProList == null || desProList.Count <= 0)
            {
                return desProList;
            }

            bool isCurProPinPai = IsPinPai(curProName);
            bool isCompareProPinPai = false;
            for (int i = 0; i < desProList.Count; i++)
            {
                isCompareProPinPai = IsPinPai(desProList[i].Name);
                // True exactly when the two brand flags differ.
                if ((isCurProPinPai && !isCompareProPinPai) || (!isCurProPinPai && isCompareProPinPai))
                {
                    desProList.RemoveAt(i);
                    // Stepping i back after RemoveAt makes the loop examine the element that moved
                    // into slot i.
                    i--;
                }
            }
            return desProList;
        }

        /// <summary>
        /// A name counts as a brand property when it contains 品牌 anywhere; null or empty never
        /// does.
        /// </summary>
        private bool IsPinPai(string proName)
        {
            if (string.IsNullOrEmpty(proName))
            {
                return false;
            }
            if (proName.IndexOf("品牌") >= 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 通过属性主键获取属性信息
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            return _productDataDao.GetPropertyById(propertyId);
        }

        /// <summary>
        /// 根据分类及属性值获取属性Id
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int GetPropertyIdByProValue(string sortId, string value)
        {
            return _productDataDao.GetPropertyIdByProValue(sortId, value);
        }

        /// <summary>
        /// 根据分类，属性值，属性Keys获取属性Id
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            return _productDataDao.GetPropertyIdByProKeys(sortId, value, keys);
        }

        /// <summary>
        /// 根据分类，属性值，父属性值获取属性Id
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <param name="parentPropertValue"></param>
        /// <returns></returns>
        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            return _productDataDao.GetPropertyIdByParentProValue(sortId, value, keys, parentPropertValue);
        }

        /// <summary>
        /// 通过属性值主键获取属性值信息
        /// </summary>
        /// <param name="propertyValueId"></param>
        /// <returns></returns>
        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return _productDataDao.GetPropertyValueById(propertyValueId);
        }

        /// <summary>
        /// 通过属性Id获取属性值列表
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId)
        {
            // An unknown property gives an empty list; otherwise its values are picked by
            // propertyId from the cached value table of the property's own sort.
            Sys_sysProperty curProperty = _productDataDao.GetPropertyById(propertyId);
            if (curProperty == null)
            {
                return new List<Sys_sysPropertyValue>();
            }

            DataTable propertyValueDt = GetPropertyValueDtBySortId(curProperty.Sortid);
            DataRow[] drs = propertyValueDt.Select("propertyId=" + propertyId);

            return Sys_sysPropertyValue.TransDataRowsToEntityList(propertyValueDt, drs);
        }

        /// <summary>
        /// 转换属性值到其他属性下
        /// </summary>
        /// <param name="curPropertyValueName"></param>
        /// <param name="otherPropertyId"></param>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, int otherPropertyId,
            out Sys_productDefaultValue defaultValueEntity)
        {
            // Setting the out value first gives it a value on every return path, including the
            // early return for an unknown target property.
            defaultValueEntity = null; //转换的属性值无法获取对应的默认属性值

            Sys_sysProperty otherPro = _productDataDao.GetPropertyById(otherPropertyId);
            if (otherPro == null)
            {
                return new List<Sys_sysPropertyValue>();
            }
            int sortId = otherPro.Sortid;

            // The tables come from the target property's sort, since the value is being matched
            // into that sort.
            DataTable otherProTable = GetPropertyDtBySortId(sortId);
            DataTable otherValueTable = GetPropertyValueDtBySortId(sortId);

            PropertyConvert propertyConvert = GetConvertProperty();
            return propertyConvert.ConvertPropertyValueToOtherProperty(curPropertyValueName, otherPro, otherProTable, otherValueTable, out defaultValueEntity);
        }

        /// <summary>
        /// 转换分类到其他系统
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId)
        {
            // defaultSortId becomes the Id of the first converted sort, or stays 0 when nothing
            // converted; shop id 0 is used as in ConvertSortToOtherSys.
            defaultSortId = 0;
            SortConvertNew convertSort = GetSortConvertNew();
            IList<Sys_sysSort> child = convertSort.Convert(curSortId, otherSysId, curItemName, 0);
            if (child.Count > 0)
            {
                defaultSortId = child[0].Id;
            }
            return child;
        }

        /// <summary>
        /// 重新下载分类属性
        /// </summary>
        /// <param name="sortId"></param>
        public void ReDownloadSortProperty(int sortId)
        {
            // Only when the re-download reports success are the cached tables for the sort
            // replaced, reading straight from storage instead of through the cache readers so the
            // old entries are overwritten; on failure the caches stay as they were.
            bool flag = _downloadOrUpdatePropertyService.ReDownloadSortProperty(sortId);
            if (flag)
            {
                //强制更新
                DataTable dt = _productDataDao.GetPropertyDtBySortId(sortId);
                SetPropertyToCache(sortId, dt);
                SetPropertyValueToCache(sortId, _productDataDao.GetPropertyValueDtBySortId(sortId));
                SetPropertyWithHasChildProToCache(sortId, _productDataDao.GetPropertyDtWithHasChildProperty(sortId));
            }
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 获取类目转化类
        /// </summary>
        /// <returns></returns>
        private SortConvertNew GetSortConvertNew()
        {
            // Single lazy instance: later calls get the same SortConvertNew.
            if (_sortConvertNew != null)
            {
                return _sortConvertNew;
            }
            _sortConvertNew = new SortConvertNew(_productDataDao);
            return _sortConvertNew;
        }

        /// <summary>
        /// 获取属性转换
        /// </summary>
        /// <returns></returns>
        private PropertyConvert GetConvertProperty()
        {
            // A new PropertyConvert is built on every call, but the four name tables and the
            // relation dictionary are each read from storage once and then shared by all of them.
            DataTable propertyKeyNameDt = GetPropertyKeyNameDt();
            DataTable propertyChildNameDt = GetPropertyChildNameDt();
            DataTable propertyValueKeyNameDt = GetPropertyValueKeyNameDt();
            DataTable propertyValueChildNameDt = GetPropertyValueChildNameDt();
            Dictionary<string, IList<string>> dicUserPropertyNameRel = GetUserPropertyNameRelDic();
            PropertyConvert propertyConvert = new PropertyConvert(propertyKeyNameDt, propertyChildNameDt,
                 propertyValueKeyNameDt, propertyValueChildNameDt, dicUserPropertyNameRel, _downloadOrUpdatePropertyService, _productDataDao);

            return propertyConvert;
        }

        /// <summary>
        /// 获取属性默认值信息
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="proId"></param>
        /// <param name="proValue"></param>
        /// <returns></returns>
        private Sys_productDefaultValue GetProductDefaultValue(int sortId, int proId, string proValue)
        {
            // A positive id and a non-empty value are both required; otherwise null comes back
            // without touching the download service or storage. The download for the sort runs
            // before the query so the lookup sees current defaults.
            Sys_productDefaultValue defaultValue = null;
            if (proId > 0 && !string.IsNullOrEmpty(proValue))
            {
                _downloadOrUpdatePropertyService.DownloadOrUpdatePropertyDefaultValue(sortId);
                defaultValue = _productDataDao.GetProductDefaultValue(proId, proValue);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取属性值表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            // Same cache-aside order as GetPropertyDtBySortId: refresh through the download
            // service, read from storage, then store for later calls.
            DataTable propertyValueDt = GetPropertyValueFromCache(sortId);
            if (propertyValueDt == null)
            {
                _downloadOrUpdatePropertyService.DownloadOrUpdateSysProperty(sortId);
                propertyValueDt = _productDataDao.GetPropertyValueDtBySortId(sortId);
                SetPropertyValueToCache(sortId, propertyValueDt);
            }
            return propertyValueDt;
        }

        /// <summary>
        /// Loaded once; if storage returns null the field stays null, so the next call queries
        /// again. The three readers below follow the same pattern.
        /// </summary>
        private DataTable GetPropertyKeyNameDt()
        {
            if (_propertyKeyNameDt == null)
            {
                _propertyKeyNameDt = _productDataDao.GetPropertyKeyNameDt();
            }
            return _propertyKeyNameDt;
        }

        private DataTable GetPropertyChildNameDt()
        {
            if (_propertyChildNameDt == null)
            {
                _propertyChildNameDt = _productDataDao.GetPropertyChildNameDt();
            }
            return _propertyChildNameDt;
        }

        private DataTable GetPropertyValueChildNameDt()
        {
            if (_propertyValueChildNameDt == null)
            {
                _propertyValueChildNameDt = _productDataDao.GetPropertyValueChildNameDt();
            }
            return _propertyValueChildNameDt;
        }

        private DataTable GetPropertyValueKeyNameDt()
        {
            if (_propertyValueKeyNameDt == null)
            {
                _propertyValueKeyNameDt = _productDataDao.GetPropertyValueKeyNameDt();
            }

            return _propertyValueKeyNameDt;
        }

        /// <summary>
        /// 通过分类Id获取该分类下的属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyDtBySortId(int sortId)
        {
            // Central property-table reader behind most property lookups here. The download runs
            // before the storage read so the table put in the cache is the one after the update.
            DataTable dt = GetPropertyFromCache(sortId);
            if (dt == null)
            {
                _downloadOrUpdatePropertyService.DownloadOrUpdateSysProperty(sortId);
                dt = _productDataDao.GetPropertyDtBySortId(sortId);
                SetPropertyToCache(sortId, dt);
            }
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable.Select literal,
        /// e.g. a'b becomes a''b; null passes through as null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        #endregion

        /// <summary>
        /// 根据宝贝分类路径转换分类
        /// </summary>
        /// <param name="curSortPath"></param>
        /// <param name="curSortName"></param>
        /// <param name="curItemName"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            // Delegates to the shared SortConvertNew, converting by category name and path instead
            // of by id.
            SortConvertNew convertSort = GetSortConvertNew();
            return convertSort.ConvertSortToOtherSysBySortName( curSortName,  curSortPath,  curItemName,  otherSysId);
        }



        /// <summary>
        /// 根据属性Id和属性值获取属性值实体
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue)
        {
            return _productDataDao.GetPropertyValueByPropertyIdAndValue(propertyId, propertyValue);
        }

        /// <summary>
        /// 获取分类属性页
        /// </summary>
        /// <param name="sysSortId">分类Id</param>
        /// <param name="propertyType">传"0"为基本属性页，传"1"为销售属性页</param>
        /// <returns></returns>
        public string GetSortPropertyUrl(int sysSortId, int propertyType)
        {
            // A non-positive sort id gets about:blank without any storage, file or network work.
            if (sysSortId <= 0)
            {
                return "about:blank";
            }

            // The storage call that sets up page update states runs only on this instance's first
            // valid request, guarded by the flag.
            if (!_hasInitialSortUpdateState)
            {
                _hasInitialSortUpdateState = true;
                //初始化所有分类的属性更新状态
                _productDataDao.InitialPropertyHtmlUpdateState();
            }


            string fileName = null;
            string htmlFileName = GetSortHtmlFileName(sysSortId, propertyType);

            // A stored page is reused only when its record has update state 1, was modified today
            // or later, and the file is still on disk; any other case falls through to a download.
            Sys_sortHtml html = _productDataDao.GetSortHtml(sysSortId, propertyType);
            if (html != null && html.Updatestate == 1 && html.Modifytime >= DateTime.Today)
            {
                if (File.Exists(htmlFileName))
                {
                    fileName = htmlFileName;
                }
            }

            //重新下载分类HTML页面
            if (string.IsNullOrEmpty(fileName))
            {
                Sys_sysSort sysSort = _productDataDao.GetSortById(sysSortId);
                if (sysSort != null)
                {
                    // The page URL is the configured service address plus query parameters, e.g.
                    // ?sortId=15&pageType=1 for a sell page; nothing is downloaded when the sort
                    // itself is unknown.
                    string propertyUrl = _productDataDao.GetPropertyServiceUrl() + "?sortId=" + sysSortId + "&pageType=" + propertyType;
                    HttpFileDownloader.DownloadFile(propertyUrl, htmlFileName);
                    if (File.Exists(htmlFileName))
                    {
                        // The record is written only after the file is confirmed on disk, so a
                        // failed download leaves the page to be fetched again on the next request.
                        _productDataDao.InsertOrUpdateSortHtml(sysSortId, propertyType);
                        fileName = htmlFileName;
                    }
                }
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                // A freshly named copy of the page is returned rather than the stored file itself.
                return GetNewFileName(sysSortId, fileName);
            }

            // Fallback page when no file could be reused or downloaded.
            return AppConfig.CurrentDomainDirectory + @"Html\Sort\blank.html";
        }

        /// <summary>
        /// Builds the path under the app directory's Html\Sort folder: type 0 gives &lt;id&gt;.html
        /// and any other type gives &lt;id&gt;_sell.html, e.g. sort 15 gives 15.html or
        /// 15_sell.html.
        /// </summary>
        private string GetSortHtmlFileName(int sysSortId, int propertyType)
        {
            string directory = AppConfig.CurrentDomainDirectory + @"Html\Sort\";
            string fileName = directory + sysSortId;
            if (propertyType == 0)
            {
                fileName += ".html";
            }
            else
            {
                fileName += "_sell.html";
            }
            return fileName;
        }

        /// <summary>
        /// Copies the page to a new name made of the base name, the time as HHmmss and a random
        /// number, e.g. 15.html copied at 14:25:30 becomes 15142530 followed by the number and
        /// .html, and returns that path. A failure is logged, and the original path is returned
        /// when the copy does not exist.
        /// </summary>
        private string GetNewFileName(int sortId, string fileName)
        {
            string desFileName = fileName;
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                string name = fileInfo.Name;
                // The extension is cut only when .html appears after the first character of the
                // name.
                if (name.LastIndexOf(".html") > 0)
                {
                    name = name.Substring(0, name.LastIndexOf(".html"));
                }

                Random rand = new Random(10);
                name = name + System.DateTime.Now.ToString("HHmmss") + rand.Next().ToString() + ".html";
                desFileName = fileInfo.DirectoryName + "\\" + name;
                System.IO.File.Copy(fileName, desFileName, true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (System.IO.File.Exists(desFileName))
            {
                return desFileName;
            }
            return fileName;
        }

        /// <summary>
        /// 保存属性对应关系到内存
        /// </summary>
        /// <param name="proName1"></param>
        /// <param name="proName2"></param>
        private void SaveUserPropertyNameRelToCache(string proName1, string proName2)
        {
            // Records the pair in both directions without duplicates, so a lookup from either name
            // finds the other; the dictionary must already exist. Example: (A, B) adds B under A
            // and A under B, while (A, A) adds A under A once and stops.
            IList<string> relPropertyNameList = null;
            if (_userPropertyNameRelDic.ContainsKey(proName1))
            {
                relPropertyNameList = _userPropertyNameRelDic[proName1];
            }
            else
            {
                relPropertyNameList = new List<string>();
                _userPropertyNameRelDic[proName1] = relPropertyNameList;
            }
            if (!relPropertyNameList.Contains(proName2))
            {
                relPropertyNameList.Add(proName2);
            }

            //如果是属性自身的关系直接返回
            if (proName1 == proName2)
            {
                return;
            }

            IList<string> relPropertyNameList2 = null;
            if (_userPropertyNameRelDic.ContainsKey(proName2))
            {
                relPropertyNameList2 = _userPropertyNameRelDic[proName2];
            }
            else
            {
                relPropertyNameList2 = new List<string>();
                _userPropertyNameRelDic[proName2] = relPropertyNameList2;
            }
            if (!relPropertyNameList2.Contains(proName1))
            {
                relPropertyNameList2.Add(proName1);
            }
        }

        private void InitialUserPropertyNameRelDic()
        {
            if (_userPropertyNameRelDic != null)
            {
                return;
            }
            // The field is assigned before the loop because SaveUserPropertyNameRelToCache writes
            // straight into it; once set, later calls return at once.
            _userPropertyNameRelDic = new Dictionary<string, IList<string>>();
            DataTable propertyRelDt = _productDataDao.GetUserPropertyNameRelDt();
            string proName1 = string.Empty;
            string proName2 = string.Empty;
            for (int i = 0; i < propertyRelDt.Rows.Count; i++)
            {
                // DataConvert turns each cell into a string before the pair is stored.
                proName1 = DataConvert.ToString(propertyRelDt.Rows[i]["proName1"]);
                proName2 = DataConvert.ToString(propertyRelDt.Rows[i]["proName2"]);
                SaveUserPropertyNameRelToCache(proName1, proName2);
            }
        }

        private Dictionary<string, IList<string>> GetUserPropertyNameRelDic()
        {
            // Makes sure the dictionary is loaded before handing it out.
            InitialUserPropertyNameRelDic();
            return _userPropertyNameRelDic;
        }

        /// <summary>
        /// 根据分类Id获取用户自定义的分类数据表 销售属性有一部分自己建立的分类值的情况
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetSortDtBySysId(int sysId,string fieldNames)
        {
            return _productDataDao.GetSortDtBySysId(sysId, fieldNames);            
        }

        /// <summary>
        /// 保存属性对应关系
        /// </summary>
        /// <param name="dicUserPropertyNameRel"></param>
        public void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel)
        {
            // Each non-empty name pair becomes one record marked not uploaded (Isupload 0) with
            // the current user as uploader, and is also added to the in-memory dictionary. Empty
            // keys, empty lists and empty values are skipped.
            if (dicUserPropertyNameRel == null || dicUserPropertyNameRel.Count <= 0)
            {
                return;
            }
            IList<Sys_userPropertyNameRel> propertyNameRelList = new List<Sys_userPropertyNameRel>();
            foreach (KeyValuePair<string, IList<string>> entity in dicUserPropertyNameRel)
            {
                if (string.IsNullOrEmpty(entity.Key) || entity.Value == null || entity.Value.Count <= 0)
                {
                    continue;
                }
                for (int i = 0; i < entity.Value.Count; i++)
                {
                    if (string.IsNullOrEmpty(entity.Value[i]))
                    {
                        continue;
                    }
                    Sys_userPropertyNameRel rel = new Sys_userPropertyNameRel();
                    rel.Checkstate = 0;
                    rel.Del = 0;
                    rel.Isupload = 0;
                    rel.Modifytime = DateTime.Now;
                    rel.Proname1 = entity.Key;
                    rel.Proname2 = entity.Value[i];
                    rel.Uploaduser = CurrentLoginUser.UserName;
                    propertyNameRelList.Add(rel);
                    // The in-memory dictionary must already exist here; it is built by
                    // GetUserPropertyNameRelDic when a property conversion runs.
                    SaveUserPropertyNameRelToCache(rel.Proname1, rel.Proname2);
                }
            }
            if (propertyNameRelList.Count > 0)
            {
                // Records are saved locally first. The upload then runs on a background thread so
                // the caller does not wait on the network, and a failure to start that thread is
                // swallowed.
                _productDataDao.SaveUserPropertyNameRel(propertyNameRelList);

                //开启线程上传对应关系
                try
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(BeginUploadUseOtherThread));
                    thread.IsBackground = true;
                    thread.Start(propertyNameRelList);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 在线程中上传数据
        /// </summary>
        /// <param name="parm"></param>
        private void BeginUploadUseOtherThread(object parm)
        {
            // Uploads each pair in turn, setting Isupload to 1 only on success and logging the
            // error otherwise, stamps each record with the current time, then saves the whole list
            // again so the upload states are stored. Exceptions are logged rather than passed on.
            try
            {
                IList<Sys_userPropertyNameRel> propertyNameRelList = parm as IList<Sys_userPropertyNameRel>;
                if (propertyNameRelList == null || propertyNameRelList.Count <= 0)
                {
                    return;
                }
                for (int i = 0; i < propertyNameRelList.Count; i++)
                {
                    UploadUserPropertyNameRelResponse response = UploadUserPropertyRel(propertyNameRelList[i].Proname1, propertyNameRelList[i].Proname2);
                    if (!response.IsError)
                    {
                        propertyNameRelList[i].Isupload = 1;
                    }
                    else
                    {
                        Log.WriteLog("上传属性对应关系出错1," + response.ErrorMessage + response.ErrorCode);
                    }
                    propertyNameRelList[i].Modifytime = DateTime.Now;
                }
                _productDataDao.SaveUserPropertyNameRel(propertyNameRelList);
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传属性对应关系出错", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 上传属性对应关系
        /// </summary>
        /// <param name="propertyName1"></param>
        /// <param name="propertyName2"></param>
        private UploadUserPropertyNameRelResponse UploadUserPropertyRel(string propertyName1, string propertyName2)
        {
            // The domain is read from configuration on first use and kept in the field for later
            // uploads.
            if (string.IsNullOrEmpty(_dominName))
            {
                _dominName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            UploadUserPropertyNameRelRequest req = new UploadUserPropertyNameRelRequest(_dominName);
            req.PropertyName1 = propertyName1;
            req.PropertyName2 = propertyName2;
            // The request carries the current login user's sequence along with the two names.
            req.Sequence = CurrentLoginUser.Sequence;
            UploadUserPropertyNameRelResponse response = req.GetResponse();
            return response;
        }

        /// <summary>
        /// 通过分类类型编码 获取规格组类型实体
        /// </summary>
       
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode,int sysId)
        {
            return _productDataDao.GetSizeGroupTypeByTypeCode(typeCode,sysId);
        }

        /// <summary>
        /// 通过分类类型编码 获取规格组列表
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode,int sysId)
        {
            return _productDataDao.GetSizeGroupListByTypeCode(typeCode, sysId);
        }

        /// <summary>
        /// 通过规格组线上ID和规格组分类类型编码获取规格组实体信息
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="groupOnlineID"></param>
        /// <returns></returns>
        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode,string groupOnlineID,int sysId)
        {
            return _productDataDao.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }

        /// <summary>
        /// 通过规格值和分类类型编码获取规格明细实体信息(根据规格值)
        /// </summary>
        /// <param name="sizeValue"></param>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId)
        {
            // Matches on SizeValue in the cached size table for sysId and typeCode and builds an
            // entity from the first matching row, copying every column by name. No table, no rows,
            // no columns or no match give null.
            DataTable dt = GetSizeDetailTableByTypeCode(typeCode,sysId);
            if (dt == null || dt.Rows.Count <= 0 || dt.Columns.Count <= 0)
            {
                return null;
            }


            // The value goes through DbUtil.OerateSpecialChar before it is placed inside the
            // quoted filter literal.
            DataRow[] drs = dt.Select("SizeValue='" + DbUtil.OerateSpecialChar(sizeValue) + "'");
            if (drs == null || drs.Length <= 0)
            {
                return null;
            }
            Sys_sizeDetail entity = new Sys_sizeDetail();
            foreach (DataColumn dc in dt.Columns)
            {
                entity.EntityCustom.SetValue(dc.ColumnName, drs[0][dc]);
            }
            return entity;
        }

        /// <summary>
        /// 通过规格组线上ID和分类类型编码获取规格明细实体信息列表(根据规格组线上ID)
        /// </summary>
        /// <param name="groupOnlineID"></param>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID,int sysId)
        {
            // Returns null, not an empty list, when there is no table or no match; otherwise one
            // entity per matching row, with every column copied by name.
            DataTable dt = GetSizeDetailTableByTypeCode(typeCode, sysId);
            if (dt == null || dt.Rows.Count <= 0 || dt.Columns.Count <= 0)
            {
                return null;
            }
            // The group id is escaped for the quoted literal in the same way as in
            // GetChildProperty.
            DataRow[] drs = dt.Select("GroupOnlineID='" + EscapeFilterValue(groupOnlineID) + "'");
            if (drs == null || drs.Length <= 0)
            {
                return null;
            }
            IList<Sys_sizeDetail> entityList = new List<Sys_sizeDetail>();
            Sys_sizeDetail entity = null;
            for (int i = 0; i < drs.Length; i++)
            {
                entity = new Sys_sizeDetail();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, drs[i][dc]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
        
        /// <summary>
        /// 通过规格组分类类型编码获取规格明细表
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetSizeDetailTableByTypeCode(string typeCode,int sysId)
        {
            // The cache key joins sysId and typeCode with a bar, e.g. 3 and shoe give 3|shoe. Once
            // a key is present, even with a null table, storage is not asked again.
            string cacheKey = sysId + "|" + typeCode;
            if (_sizeDetailDataCache.ContainsKey(cacheKey))
            {
                return _sizeDetailDataCache[cacheKey];
            }
            DataTable dt = _productDataDao.GetSizeDetailTableByTypeCode(typeCode,sysId);
            _sizeDetailDataCache[cacheKey] = dt;
            return _sizeDetailDataCache[cacheKey];
        }
    }
}
