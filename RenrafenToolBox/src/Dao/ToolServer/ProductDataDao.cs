/*
 * Reads and writes the product-data tables through the inherited Session: categories, properties
 * and their values, size groups, name mappings and the category page state. Conditions use {n}
 * markers that Session fills from the trailing arguments. Most queries add del=0 to skip
 * soft-deleted rows, while key lookups, the relation tables and the sort-page state do not. Single
 * entities may come back null (ConvertSortToOtherSys and InsertOrUpdateSortHtml test for that).
 * Lists come back as IList or DataTable, and single numbers come through GetFirstInt, where 0
 * means no row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 商品数据Dao：平台类目、属性、属性值、尺寸和属性名称对应
    /// </summary>
    class ProductDataDao : BaseDao, IProductDataDao
    {
        #region 尺寸数据

        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            // Takes the first non-deleted type row for this code on this platform, or null when
            // there is none.
            return Session.GetFristEntityByWhere<Sys_sizeGroupType>("typecode={0} and sysid={1} and del=0", typeCode, sysId);
        }

        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            return Session.GetEntityListByWhere<Sys_sizeGroup>("typecode={0} and sysid={1} and del=0", typeCode, sysId);
        }

        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            // A size group is identified by type code, online group id and platform together.
            return Session.GetFristEntityByWhere<Sys_sizeGroup>("typecode={0} and grouponlineid={1} and sysid={2} and del=0", typeCode, groupOnlineID, sysId);
        }

        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            // Returns the detail rows as a DataTable of the Sys_sizeDetail table, not as entities.
            return Session.GetDataTable<Sys_sizeDetail>("typecode={0} and sysid={1} and del=0", typeCode, sysId);
        }

        #endregion

        #region 类目

        public Sys_sysSort GetSortById(int sortId)
        {
            // A key lookup with no del filter, so a soft-deleted category is still returned.
            return Session.GetEntityByKey<Sys_sysSort>(sortId);
        }

        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            // Finds a category by its keys value within one platform.
            return Session.GetFristEntityByWhere<Sys_sysSort>("sysid={0} and keys={1} and del=0", sysId, sortKeys);
        }

        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            return Session.GetEntityListByWhere<Sys_sysSort>("sysid={0} and parentid={1} and del=0", sysId, parentSortId);
        }

        /// <summary>
        /// 用户确认过的类目对应（sys_userSortRel）中，指定平台的对应类目
        /// </summary>
        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId)
        {
            // A relation row may store the pair in either direction. The first half takes sortid2
            // when the current category is sortid1, the second half takes sortid1 when it is
            // sortid2, and union drops duplicate ids. With a row (sortid1 10, sysid1 1, sortid2
            // 55, sysid2 7), the call (10, 7) yields 55 and the call (55, 1) yields 10.
            DataTable dt = Session.GetDataTable("select sortid2 from sys_userSortRel where sortid1={0} and sysid2={1} union select sortid1 from sys_userSortRel where sortid2={0} and sysid1={1}", curSortId, otherSysId);
            IList<Sys_sysSort> sortList = new List<Sys_sysSort>();
            foreach (DataRow row in dt.Rows)
            {
                // Each related id is loaded with its own key query. Ids with no category row are
                // dropped, while soft-deleted ones are kept.
                Sys_sysSort sort = GetSortById(DataConvert.ToInt(row[0]));
                if (sort != null)
                {
                    sortList.Add(sort);
                }
            }
            return sortList;
        }

        public Dictionary<int, string> GetUserSortOfShop(int shopId)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (DataRow row in Session.GetDataTable("select sortId, sortName from user_sort where shopId={0}", shopId).Rows)
            {
                // Indexer assignment means a repeated sortId keeps the last name instead of
                // throwing.
                dic[DataConvert.ToInt(row[0])] = DataConvert.ToString(row[1]);
            }
            return dic;
        }

        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            // fieldNames is placed into the SQL text as written, so it must be a valid column list
            // such as "id, name".
            return Session.GetDataTable("select " + fieldNames + " from sys_sysSort where sysid={0} and del=0", sysId);
        }

        public IList<Sys_sysSort> GetSysSortListBySysId(int sysId, out IList<Sys_sysSort> parentSortList)
        {
            // parentSortList holds the platform's non-deleted categories that some category row
            // names as its parentid; that inner row may itself be deleted. The second query
            // returns every non-deleted category, parents included.
            parentSortList = Session.GetEntityListByWhere<Sys_sysSort>("sysid={0} and del=0 and id in (select parentid from sys_sysSort where sysid={0})", sysId);
            return Session.GetEntityListByWhere<Sys_sysSort>("sysid={0} and del=0", sysId);
        }

        public IList<Sys_sysSort> GetChildSysSortListByParentPath(int sysId, string parentPath)
        {
            // A prefix match returns every descendant at any depth, and also a row whose path
            // equals parentPath. A % or _ inside parentPath also acts as a wildcard.
            return Session.GetEntityListByWhere<Sys_sysSort>("sysid={0} and path like {1} and del=0", sysId, parentPath + "%");
        }

        #endregion

        #region 属性

        /// <summary>
        /// 另一类目下与指定属性对应同一商品属性（sys_prdPropertyRel）的属性
        /// </summary>
        public DataTable GetRelProperty(int curPropertyId, int otherSortId)
        {
            // r1 links the given property to its product property, r2 finds every platform
            // property linked to that same product property, and p keeps the ones in otherSortId.
            // If property 12 and property 40 of sort 8 both link to product property 3, then the
            // call (12, 8) returns property 40; several rows are possible.
            return Session.GetDataTable(@"select p.* from sys_sysProperty p
                inner join sys_prdPropertyRel r2 on r2.sysproid = p.id
                inner join sys_prdPropertyRel r1 on r1.prdproid = r2.prdproid
                where r1.sysproid={0} and p.sortid={1} and p.del=0", curPropertyId, otherSortId);
        }

        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            // hasChildProperty is a count, not a flag. It is non-zero when any value row of the
            // property has hasChildProperty = 1, and the subquery counts deleted values too.
            return Session.GetDataTable(@"select p.*, (select count(*) from sys_sysPropertyValue v where v.propertyid = p.id and v.hasChildProperty = 1) as hasChildProperty
                from sys_sysProperty p where p.sortid={0} and p.del=0", sortId);
        }

        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            return Session.GetEntityByKey<Sys_sysProperty>(propertyId);
        }

        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return Session.GetEntityByKey<Sys_sysPropertyValue>(propertyValueId);
        }

        public Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue)
        {
            // The value must equal the value column exactly; the name column is not tried here.
            return Session.GetFristEntityByWhere<Sys_sysPropertyValue>("propertyid={0} and value={1} and del=0", propertyId, propertyValue);
        }

        public Sys_productDefaultValue GetProductDefaultValue(int proId, string proValue)
        {
            return Session.GetFristEntityByWhere<Sys_productDefaultValue>("propertyid={0} and propertyvalue={1} and del=0", proId, proValue);
        }

        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            return Session.GetDataTable<Sys_sysPropertyValue>("sortid={0} and del=0", sortId);
        }

        public DataTable GetPropertyDtBySortId(int sortId)
        {
            return Session.GetDataTable<Sys_sysProperty>("sortid={0} and del=0", sortId);
        }

        public DataTable GetPropertyValueChildNameDt()
        {
            // The name and key-name tables are loaded whole, apart from deleted rows.
            return Session.GetDataTable<Sys_propertyValueChildName>("del=0");
        }

        public DataTable GetPropertyValueKeyNameDt()
        {
            return Session.GetDataTable<Sys_propertyValueKeyName>("del=0");
        }

        public DataTable GetUserPropertyNameRelDt()
        {
            return Session.GetDataTable<Sys_userPropertyNameRel>("del=0");
        }

        public DataTable GetPropertyKeyNameDt()
        {
            return Session.GetDataTable<Sys_propertyKeyName>("del=0");
        }

        public DataTable GetPropertyChildNameDt()
        {
            return Session.GetDataTable<Sys_propertyChildName>("del=0");
        }

        public int GetPropertyIdByProValue(string sortId, string value)
        {
            // The value may match either the value or the name column. The first row's property id
            // is returned, or 0.
            return GetFirstInt("select propertyid from sys_sysPropertyValue where sortid={0} and (value={1} or name={1}) and del=0", sortId, value);
        }

        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            // The same lookup, narrowed to properties whose keys equal the given keys.
            return GetFirstInt(@"select v.propertyid from sys_sysPropertyValue v inner join sys_sysProperty p on p.id = v.propertyid
                where v.sortid={0} and (v.value={1} or v.name={1}) and p.keys={2} and v.del=0", sortId, value, keys);
        }

        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            // Further narrowed by the property's parentpropertyvalue, for properties that depend
            // on a parent value.
            return GetFirstInt(@"select v.propertyid from sys_sysPropertyValue v inner join sys_sysProperty p on p.id = v.propertyid
                where v.sortid={0} and (v.value={1} or v.name={1}) and p.keys={2} and p.parentpropertyvalue={3} and v.del=0", sortId, value, keys, parentPropertValue);
        }

        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            return Session.GetFristEntityByWhere<Sys_customProperty>("syspropertyid={0} and propertyvalue={1} and del=0", propertyId, propertyValue);
        }

        public void SaveUserPropertyNameRel(IList<Sys_userPropertyNameRel> properyNameRelList)
        {
            foreach (Sys_userPropertyNameRel rel in properyNameRelList)
            {
                // Each relation is written separately in list order; an empty list writes nothing.
                Session.InsertOrUpdateByKey(rel);
            }
        }

        public int GetMaxUploadNumFromUserSortRel(int ordiSortId, int desSortId)
        {
            // Only the sortid1 → sortid2 direction is read, unlike ConvertSortToOtherSys. With no
            // matching rows, max yields a single NULL row, so the result is whatever
            // DataConvert.ToInt gives for DBNull.
            return GetFirstInt("select max(uploadNum) from sys_userSortRel where sortid1={0} and sortid2={1}", ordiSortId, desSortId);
        }

        #endregion

        #region 属性页面

        /// <summary>
        /// 类目属性页面都标为需要重新取
        /// </summary>
        public void InitialPropertyHtmlUpdateState()
        {
            // Resets every row to 0. InsertOrUpdateSortHtml sets each refreshed sort and type back
            // to 1, so rows still at 0 afterwards were not refreshed.
            Session.ExecuteNonQuery("update sys_sortHtml set updatestate=0");
        }

        public Sys_sortHtml GetSortHtml(int sortId, int propertyType)
        {
            return Session.GetFristEntityByWhere<Sys_sortHtml>("sortid={0} and propertytype={1}", sortId, propertyType);
        }

        public void InsertOrUpdateSortHtml(int sortId, int propertyType)
        {
            Sys_sortHtml html = GetSortHtml(sortId, propertyType);
            if (html == null)
            {
                html = new Sys_sortHtml();
                // A new row gets its sortid and propertytype through EntityCustom; an existing row
                // keeps its own. Both kinds then get updatestate 1 and the current time.
                html.EntityCustom["sortid"] = sortId;
                html.EntityCustom["propertytype"] = propertyType;
            }
            html.Updatestate = 1;
            html.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey(html);
        }

        public string GetPropertyServiceUrl()
        {
            // Reads the property service address from the application config under AppConfig / Url
            // / PropertyUrl.
            return AppConfig.GetConfig("AppConfig", "Url", "PropertyUrl");
        }

        #endregion

        private int GetFirstInt(string sql, params object[] values)
        {
            DataTable dt = Session.GetDataTable(sql, values);
            // 0 stands both for no row and for a stored 0; only the first column of the first row
            // is read.
            return dt.Rows.Count > 0 ? DataConvert.ToInt(dt.Rows[0][0]) : 0;
        }
    }
}
