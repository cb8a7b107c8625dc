/*
 * Maps product properties and property values from one category onto the properties and values of
 * another category. It works from DataTables of the target category's properties and values, plus
 * four lookup tables and a name-relation dictionary handed to the constructor. Property conversion
 * tries candidate row sets in a fixed order (parent-scoped rows, then top-level rows). Within each
 * set it uses four sources: cascading name matching in GetMatchRow, the user name-relation
 * dictionary, keyword/child-name tables, and matching on the property's value names;
 * FilterPropertys and IsRightProperty then check the candidates against the source values, and the
 * survivors are ordered. Value conversion runs the same GetMatchRow cascade over the target
 * property's value rows, falls back to keyword child-value lookup, or builds a new value for
 * input-type properties. The lookup tables are only read; the only outside calls are the
 * default-value refresh and query made for standard-product values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 参数转换
    /// </summary>
    class PropertyConvert
    {
        /// <summary>
        /// Child-name table: each row maps a childName to a proKeyName. GetPropertyKeyName reads it
        /// by exact property name, and GetPropertyChildName reads it by keyword.
        /// </summary>
        private DataTable _propertyChildNameDt = null;//参数子名
        /// <summary>
        /// Key-name table: its keyName column is scanned for substrings of a property name when no
        /// exact child-name row exists.
        /// </summary>
        private DataTable _propertyKeyNameDt = null;//参数主名
        /// <summary>
        /// Value key-name table: rows with id, proKeyName and valueKeyName that group value names
        /// under a property keyword.
        /// </summary>
        private DataTable _propertyValueKeyNameDt = null;//参数值主名
        /// <summary>
        /// Value child-name table: rows whose valueChildName links to a value key-name row through
        /// proValueKeyNameId.
        /// </summary>
        private DataTable _propertyValueChildNameDt = null;//参数值子名
        /// <summary>
        /// Maps a source property name to the target property names it may become; it is looked up
        /// only by exact key, and a null dictionary is tolerated by its single reader.
        /// </summary>
        private Dictionary<string, IList<string>> _userPropertyNameRelDic = null;//自定义参数名关系
        /// <summary>
        /// Called before every default-value query so the category's defaults are downloaded or
        /// updated first.
        /// </summary>
        private IDownloadOrUpdatePropertyService _downloadOrUpdatePropertyService = null;
        private IProductDataDao _productDataDao = null;

        #region 构造函数
        /// <summary>
        /// Stores the references as given, without checks; the objects stay shared with the caller.
        /// The four tables are later filtered with Select, so each must be non-null once a lookup
        /// reaches it.
        /// </summary>
        public PropertyConvert(DataTable propertyKeyNameDt, DataTable propertyChildNameDt,
        DataTable propertyValueKeyNameDt, DataTable propertyValueChildNameDt,
        Dictionary<string, IList<string>> userPropertyNameRelDic,IDownloadOrUpdatePropertyService downloadOrUpdatePropertyService,IProductDataDao productDataDao)
        {
            _propertyKeyNameDt = propertyKeyNameDt;
            _propertyChildNameDt = propertyChildNameDt;
            _propertyValueKeyNameDt = propertyValueKeyNameDt;
            _propertyValueChildNameDt = propertyValueChildNameDt;
            _userPropertyNameRelDic = userPropertyNameRelDic;//自定义参数名关系

            _downloadOrUpdatePropertyService = downloadOrUpdatePropertyService;
            _productDataDao = productDataDao;
        }
        #endregion

        /// <summary>
        /// 参数值转换到其他参数
        /// </summary>
        /// <param name="curPropertyValueName">当前参数值</param>
        /// <param name="otherProperty">其他参数</param>
        /// <param name="otherSortPropDt">其他类目参数Datatable</param>
        /// <param name="otherSortProValueDt">其他类目参数值Datatable</param>
        /// <returns>符合要求的其他平参数值列表</returns>
        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName,
            Sys_sysProperty otherProperty, DataTable otherSortPropDt, DataTable otherSortProValueDt, out Sys_productDefaultValue defaultValueEntity)
        {
            // Cleared first so every early return leaves the out parameter null; it is set only
            // when a matched value row is flagged as a standard product.
            defaultValueEntity = null;
            if (null == otherProperty)
            {
                return new List<Sys_sysPropertyValue>();
            }

            int otherProId = otherProperty.Id;
            bool isOther = false;
            //返回的值列表
            IList<Sys_sysPropertyValue> resultValue = new List<Sys_sysPropertyValue>();
            // Valuetype 0 or 1 means the value must be picked from otherSortProValueDt; any larger
            // type is treated as free input and handled after this block.
            if (otherProperty.Valuetype <= 1)
            {
                if (null == otherSortProValueDt || otherSortProValueDt.Rows.Count <= 0)
                {
                    return new List<Sys_sysPropertyValue>();
                }

                // Candidates are the undeleted value rows of this property, with hasChildProperty
                // rows first. GetMatchRow takes the first qualifying row at several steps, so this
                // order decides ties and which 其他-style row is kept.
                DataRow[] sourceDataRows = otherSortProValueDt.Select("propertyId=" + otherProId + " and del=0", "hasChildProperty desc");
                //当类目是销售属性类且未在找到对应值时，找其他属性值
                bool allowReturnOther = !otherProperty.Issellpro;
                //查找完全匹配值
                DataRow matchRow = GetMatchRow(sourceDataRows, "name",
                    curPropertyValueName, false, allowReturnOther, out isOther);
                if (null != matchRow)
                {
                    //对是标准产品的参数值设置默认值
                    if (DataConvert.ToInt(matchRow["isStandardProduct"]) == 1)
                    {
                        // Only a positive property id and a non-empty value text trigger the
                        // refresh-then-query in GetProductDefaultValue; otherwise the out value
                        // stays null.
                        defaultValueEntity = GetProductDefaultValue(otherProperty.Sortid, otherProId, 
                            DataConvert.ToString(matchRow["value"]));
                    }

                    IList<Sys_sysPropertyValue> tmpResultValue = Sys_sysPropertyValue.TransDataRowToEntityList(otherSortProValueDt, matchRow);
                    // isOther is set only when GetMatchRow fell back to an 其他/其它/自定义 row. The
                    // original text is then also carried as a value of the input-type child
                    // property hanging off that row, if the target has one. Example: input 'X'
                    // finds no named row but the category has a 其他 value with an input child
                    // property P; the result is the 其他 value followed by a new value 'X' on P.
                    if (isOther && tmpResultValue.Count > 0)
                    {
                        Sys_sysPropertyValue tmpProVz = ConvertPropertyValueToOther(curPropertyValueName,
                            tmpResultValue[0], otherSortPropDt);
                        if (null != tmpProVz)
                        {
                            tmpResultValue.Add(tmpProVz);
                        }
                    }

                    return tmpResultValue;
                }

                // No name match: derive keywords from the target property's name and collect the
                // value rows that are the input value's key value or its sibling child values.
                sourceDataRows = GetPropValueRowsByProKeySearch(sourceDataRows, otherProperty.Name,
                    curPropertyValueName);
                if (null != sourceDataRows && sourceDataRows.Length > 0)
                {
                    // Every keyword-derived row is converted, so one input value can yield several
                    // target values.
                    return Sys_sysPropertyValue.TransDataRowsToEntityList(otherSortProValueDt, sourceDataRows);
                }

                return new List<Sys_sysPropertyValue>();
            }

            //参数值是输入型创建一个参数值返回
            resultValue = new List<Sys_sysPropertyValue>();
            // Input-type property: the source text itself becomes Name and Value, and Propertyid,
            // Sysid and Sortid come from the target property; Id is not assigned here.
            Sys_sysPropertyValue tmpProV = new Sys_sysPropertyValue();
            tmpProV.Name = curPropertyValueName;
            tmpProV.Value = curPropertyValueName;
            // For targets with Sysid 1, every 其 in the text is replaced with 棋 in both Name and
            // Value. The IsNullOrEmpty check keeps a null input away from IndexOf and Replace.
            if (otherProperty.Sysid == 1 && !string.IsNullOrEmpty(curPropertyValueName)
                && curPropertyValueName.IndexOf("其") >= 0)
            {
                tmpProV.Name = tmpProV.Name.Replace("其", "棋");
                tmpProV.Value = tmpProV.Value.Replace("其", "棋");
            }
            tmpProV.Propertyid = otherProperty.Id;
            tmpProV.Sysid = otherProperty.Sysid;
            tmpProV.Sortid = otherProperty.Sortid;
            resultValue.Add(tmpProV);
            return resultValue;
        }

        /// <summary>
        /// 转换一个参数到其他类目属性
        /// </summary>
        /// <param name="curProperty">当前属性</param>
        /// <param name="proValueList">当前属性的有效参数值列表</param>
        /// <param name="otherSortId">其他类目Id</param>
        /// <param name="otherProParentId">其他属性父Id</param>
        /// <param name="otherProParentValue">其他属性父值</param>
        /// <param name="otherSortPropDt">其他类目参数Datatable</param>
        /// <param name="otherSortProValueDt">其他类目参数值Datatable</param>
        /// <returns>符合条件的其他类目参数列表</returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(
            Sys_sysProperty curProperty, IList<string> proValueList, int otherSortId, int otherProParentId,
            string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt)
        {
            // A null source property yields an empty list. Otherwise the first stage producing a
            // non-empty list wins and later stages are not run; a stage returning nothing falls
            // through to the empty list at the end.
            if (null == curProperty)
            {
                return new List<Sys_sysProperty>();
            }

            IList<Sys_sysProperty> matchProList = null;

            DataRow[] otherPropRows = null;

            //当前属性的层级小于等于1则从子属性找匹配属性
            if (curProperty.Levels <= 1)
            {
                //首先转换销售属性
                int sortKind = 0;
                // sortKind is the sysId of the first target property row, or 0 when the table has
                // no rows; otherSortPropDt itself must be non-null here.
                if (otherSortPropDt.Rows.Count > 0)
                {
                    sortKind = DataConvert.ToInt(otherSortPropDt.Rows[0]["sysId"]);
                }
                bool onlyConvertCommnaPro = false;
                // Set when the source property's Sysid is one of 1, 2, 7, 9 and the target's sysId
                // is not; the isSellPro filter below is then dropped. Example: source Sysid 2 and
                // target sysId 5 search all top-level rows; source 2 and target 7 search only
                // top-level rows with the same isSellPro flag; source 3 and any target search all
                // top-level rows.
                if ((curProperty.Sysid == 1 || curProperty.Sysid == 2 || curProperty.Sysid == 7 || curProperty.Sysid == 9) && (sortKind != 1 && sortKind != 2 && sortKind != 7 && sortKind != 9))//主类目是服饰服饰配件首饰时不用找共通的
                {
                    onlyConvertCommnaPro = true;
                }

                if (!onlyConvertCommnaPro && (curProperty.Sysid == 1 || curProperty.Sysid == 2 || curProperty.Sysid == 7 || curProperty.Sysid == 9))
                {
                    int curIsSellProInt = curProperty.Issellpro ? 1 : 0;
                    // Both sides are in the listed set: only undeleted top-level rows whose
                    // isSellPro equals the source flag, written as 1 or 0, are candidates.
                    otherPropRows = otherSortPropDt.Select("parentid=0 and del=0 and isSellPro=" + curIsSellProInt);
                }
                else
                {
                    otherPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                }
                if (otherPropRows.Length > 0)
                {
                    // Top-level properties are matched with onlyEqual true, so GetMatchRow's last
                    // fallback is a similarity above 0.9. There is no looser retry for properties
                    // at level 1 or below.
                    matchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                    otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                    otherPropRows, true);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }
            }
            else
            {
                //从父类中找匹配属性//目前的设计还是假设一个属性不会超过2层
                if (otherProParentId > 0)
                {
                    // Target child properties are those whose parentid is the target parent
                    // property and whose parentPropertyValue equals the parent's chosen value. The
                    // value passes through DbUtil.OerateSpecialChar before it enters the filter
                    // text. Unlike the top-level queries, del is not filtered here.
                    otherPropRows = otherSortPropDt.Select("parentid=" + otherProParentId +
                         " and parentPropertyValue='" + DataUtil.DbUtil.OerateSpecialChar(otherProParentValue) + "'");
                }
                else
                {
                    // Without a positive parent id only parentid is compared, so an id of 0
                    // selects every top-level row, deleted ones included.
                    otherPropRows = otherSortPropDt.Select("parentid=" + otherProParentId);
                }

                if (otherPropRows.Length > 0)
                {
                    // Stage 1: strict matching among the parent-scoped rows.
                    matchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                        otherPropRows, true);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }

                //先搜素共同参数

                DataRow[] commonRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (commonRows.Length > 0)
                {
                    // Stage 2: strict matching among the undeleted top-level properties, tried
                    // before relaxing the parent-scoped search.
                    matchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                        commonRows, true);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }

                //最后在父类属性中放宽条件找匹配属性

                if (otherPropRows.Length > 0)
                {
                    // Stage 3: the same parent-scoped rows with onlyEqual false. GetMatchRow may
                    // then return an 其他-style row, a part-word match or a row with similarity
                    // above 0.6.
                    matchProList = ConvertPropertyToOtherSortByProName(curProperty, curProperty.Name, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                        otherPropRows, false);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }
            }
            return new List<Sys_sysProperty>();
        }

        /// <summary>
        /// 通过参数名称和参数值转换参数
        /// </summary>
        /// <param name="curPropertyName">参数名称</param>
        /// <param name="proValueList">参数值列表</param>
        /// <param name="otherSortId">其他类目Id</param>
        /// <param name="otherProParentId">其他属性父Id</param>
        /// <param name="otherProParentValue">其他属性父值</param>
        /// <param name="otherSortPropDt">其他类目参数Datatable</param>
        /// <param name="otherSortProValueDt">其他类目参数值Datatable</param>
        /// <returns>符合条件的其并类目参数列表</returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(
            string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId,
            string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt)
        {
            // Requires a property name, a positive target category id and a non-empty target
            // property table; otherwise returns an empty list. No source property object is passed
            // on, so the sell-property preference in the private overload never applies here.
            if (string.IsNullOrEmpty(curPropertyName) || otherSortId <= 0 || null == otherSortPropDt
                || otherSortPropDt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }

            IList<Sys_sysProperty> matchProList = null;

            DataRow[] otherPropRows = null;
            if (otherProParentId <= 0)//从共通参数中找匹配属性
            {
                // With no parent, only undeleted top-level properties are searched, and strictly.
                otherPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (otherPropRows.Length > 0)
                {
                    matchProList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                        otherPropRows, true);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }
            }
            else
            {
                //先从父类中找匹配参数//目前的设计还是假设一个属性不会超过2层
                otherPropRows = otherSortPropDt.Select("parentid=" + otherProParentId +
                    " and parentPropertyValue='" + DataUtil.DbUtil.OerateSpecialChar(otherProParentValue) + "'");
                if (otherPropRows.Length > 0)
                {
                    // A child property under a parent is searched loosely first (onlyEqual false).
                    // This is the reverse of ConvertPropertyToOtherSort, which tries the
                    // parent-scoped rows strictly before loosely.
                    matchProList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                        otherPropRows, false);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }

                //搜素共同参数
                otherPropRows = otherSortPropDt.Select("parentid=0 and del=0");
                if (otherPropRows.Length > 0)
                {
                    // Fallback: strict match among undeleted top-level properties.
                    matchProList = ConvertPropertyToOtherSortByProName(null, curPropertyName, proValueList,
                        otherSortId, otherProParentId, otherProParentValue, otherSortPropDt, otherSortProValueDt,
                        otherPropRows, true);
                    if (null != matchProList && matchProList.Count > 0)
                    {
                        return matchProList;
                    }
                }
            }
            return new List<Sys_sysProperty>();
        }

        //查询目标参数
        private IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(Sys_sysProperty curSysPro, string curPropertyName,
            IList<string> proValueList, int otherSortId, int otherProParentId,
            string otherProParentValue, DataTable otherSortPropDt, DataTable otherSortProValueDt, DataRow[] otherSortPropRows,
            bool onlyEqual)
        {
            //key为参数ID，value为对应的参数
            Dictionary<int, Sys_sysProperty> exactDic = new Dictionary<int, Sys_sysProperty>();
            //key为参数ID，value为对应的参数
            Dictionary<int, Sys_sysProperty> notMatchValueDic = new Dictionary<int, Sys_sysProperty>();
            // exactDic holds properties that passed the value check in FilterPropertys or were
            // found by value matching; notMatchValueDic holds those whose name matched but whose
            // values did not. The first entry placed in exactDic for an id is kept, and at that
            // moment the id is removed from notMatchValueDic.
            IList<Sys_sysProperty> tmpSysProList = null;

            //先找完全匹配
            bool canFind = false;
            DataRow tmpQueRow = null;
            // Source 1: the single best name match from GetMatchRow, with the caller's onlyEqual
            // deciding how loose that cascade may go.
            tmpQueRow = GetMatchRow(otherSortPropRows, "name", curPropertyName, onlyEqual, true, out canFind);
            if (null != tmpQueRow)
            {
                // FilterPropertys returns the strict value matches or, failing those, the loose
                // ones. It adds rejected properties to notMatchValueDic only when no strict match
                // exists.
                tmpSysProList = FilterPropertys(Sys_sysProperty.TransDataRowToEntityList(otherSortPropDt, tmpQueRow),
                    otherSortProValueDt, proValueList, notMatchValueDic);
                if (tmpSysProList.Count > 0)
                {
                    int id = 0;
                    for (int i = 0; i < tmpSysProList.Count; i++)
                    {
                        id = tmpSysProList[i].Id;
                        if (!exactDic.ContainsKey(id))
                        {
                            exactDic[id] = tmpSysProList[i];
                            if (notMatchValueDic.ContainsKey(id))
                            {
                                notMatchValueDic.Remove(id);
                            }
                        }
                    }
                }
            }

            //在先从用户参数名关系中找
            DataRow[] queRows = GetPropRowsFromUserPropertyNameRel(otherSortPropRows, curPropertyName);
            // Source 2: rows named in the user name-relation dictionary for this exact name, plus
            // the row bearing the name itself.
            if (null != queRows && queRows.Length > 0)
            {
                tmpSysProList = FilterPropertys(Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt,
               queRows), otherSortProValueDt, proValueList, notMatchValueDic);
                if (tmpSysProList.Count > 0)
                {
                    int id = 0;
                    for (int i = 0; i < tmpSysProList.Count; i++)
                    {
                        id = tmpSysProList[i].Id;
                        if (!exactDic.ContainsKey(id))
                        {
                            exactDic[id] = tmpSysProList[i];
                            if (notMatchValueDic.ContainsKey(id))
                            {
                                notMatchValueDic.Remove(id);
                            }
                        }
                    }
                }
            }

            //先找关健词搜索匹配
            queRows = GetPropRowsByProKeySearch(otherSortPropRows, curPropertyName);
            // Source 3: rows reached through the keyword and child-name tables.
            if (null != queRows && queRows.Length > 0)
            {
                tmpSysProList = FilterPropertys(Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt,
               queRows), otherSortProValueDt, proValueList, notMatchValueDic);
                if (tmpSysProList.Count > 0)
                {
                    int id = 0;
                    for (int i = 0; i < tmpSysProList.Count; i++)
                    {
                        id = tmpSysProList[i].Id;
                        if (!exactDic.ContainsKey(id))
                        {
                            exactDic[id] = tmpSysProList[i];
                            if (notMatchValueDic.ContainsKey(id))
                            {
                                notMatchValueDic.Remove(id);
                            }
                        }
                    }
                }
            }

                        //最后从参数值判断
            tmpSysProList = ConvertPropertyFromProValueList(otherSortId, otherSortPropDt, otherSortPropRows,
                    otherSortProValueDt, proValueList);
            // Source 4: the first candidate property owning a value equal to one of the source
            // values or, for values without non-Chinese characters, mutually containing one. The
            // name plays no part here, and no value filter or notMatch bookkeeping applies.
            if (tmpSysProList.Count > 0)
            {
                int id = 0;
                for (int i = 0; i < tmpSysProList.Count; i++)
                {
                    id = tmpSysProList[i].Id;
                    if (!exactDic.ContainsKey(id))
                    {
                        exactDic[id] = tmpSysProList[i];
                        if (notMatchValueDic.ContainsKey(id))
                        {
                            notMatchValueDic.Remove(id);
                        }
                    }
                }
            }


            // Result order: preferred groups first, then the rest of exactDic, then
            // notMatchValueDic; the Contains checks skip entries already added.
            IList<Sys_sysProperty> resultSysProList = new List<Sys_sysProperty>();
            //先进行销售属性，输入型处理
            if (null != proValueList)
            {
                // When the source is a sell property, sell properties among all candidates go
                // first, those from exactDic before non-matching ones.
                if (null != curSysPro && curSysPro.Issellpro)
                {
                    foreach (var item in exactDic)
                    {
                        if (null != item.Value && item.Value.Issellpro)
                        {
                            if (!resultSysProList.Contains(item.Value))
                            {
                                resultSysProList.Add(item.Value);
                            }
                        }
                    }
                    foreach (var item in notMatchValueDic)
                    {
                        if (null != item.Value && item.Value.Issellpro)
                        {
                            if (!resultSysProList.Contains(item.Value))
                            {
                                resultSysProList.Add(item.Value);
                            }
                        }
                    }
                }

                // One source value puts Valuetype 0 properties next; several values put Valuetype
                // 1 properties next; an empty list adds neither. Example: two source names, with
                // candidates A (Valuetype 0) and B (Valuetype 1) both in exactDic, give [B, A].
                if (proValueList.Count == 1)
                {
                    foreach (var item in exactDic)
                    {
                        if (null != item.Value && item.Value.Valuetype == 0)
                        {
                            if (!resultSysProList.Contains(item.Value))
                            {
                                resultSysProList.Add(item.Value);
                            }
                        }
                    }
                    foreach (var item in notMatchValueDic)
                    {
                        if (null != item.Value && item.Value.Valuetype == 0)
                        {
                            if (!resultSysProList.Contains(item.Value))
                            {
                                resultSysProList.Add(item.Value);
                            }
                        }
                    }
                }
                else if (proValueList.Count > 1)
                {
                    foreach (var item in exactDic)
                    {
                        if (null != item.Value && item.Value.Valuetype == 1)
                        {
                            if (!resultSysProList.Contains(item.Value))
                            {
                                resultSysProList.Add(item.Value);
                            }
                        }
                    }
                    foreach (var item in notMatchValueDic)
                    {
                        if (null != item.Value && item.Value.Valuetype == 1)
                        {
                            if (!resultSysProList.Contains(item.Value))
                            {
                                resultSysProList.Add(item.Value);
                            }
                        }
                    }
                }
            }

            //然后exactDic的属性
            if (exactDic.Count > 0)
            {
                foreach (var item in exactDic)
                {
                    if (!resultSysProList.Contains(item.Value))
                    {
                        resultSysProList.Add(item.Value);
                    }
                }
            }

            //最后notMatchValueDic的属性
            if (notMatchValueDic.Count > 0)
            {
                // Properties whose values did not match are still returned, only after every
                // property from exactDic.
                foreach (var item in notMatchValueDic)
                {
                    if (!resultSysProList.Contains(item.Value))
                    {
                        resultSysProList.Add(item.Value);
                    }
                }
            }

            return resultSysProList;
        }

        /// <summary>
        /// 参数值关健词取子值
        /// </summary>
        /// <param name="dicProValueNameToRow">参数值名称映射参数值DataRow字典</param>
        /// <param name="proKeyName">参数关键词</param>
        /// <param name="fromProValueName">参数值名称</param>
        /// <returns>符合条件的参数值</returns>
        private IList<DataRow> GetPropValueRowsByOneProKey(Dictionary<string, DataRow> dicProValueNameToRow,
            string proKeyName, string fromProValueName)
        {
            // Looks up each name from GetPropertyValueChildName (the key value name, then its
            // child names) in the name-to-row map. Names without a row are skipped, and the result
            // keeps the order of that name list.
            IList<DataRow> resultRows = new List<DataRow>();
            if (null == dicProValueNameToRow || dicProValueNameToRow.Count <= 0
                || string.IsNullOrEmpty(proKeyName))
            {
                return resultRows;
            }

            IList<string> childName = GetPropertyValueChildName(proKeyName, fromProValueName);
            if (null != childName && childName.Count > 0)
            {
                for (int i = 0; i < childName.Count; i++)
                {
                    if (dicProValueNameToRow.ContainsKey(childName[i]))
                    {
                        resultRows.Add(dicProValueNameToRow[childName[i]]);
                    }
                }
            }
            return resultRows;
        }

        /// <summary>
        /// 参数值关健词取子值
        /// </summary>
        /// <param name="sourcePropValueRows">供搜索的参数值集合</param>
        /// <param name="fromPropertyName">来源参数名称</param>
        /// <param name="fromProValueName">来源参数值名称</param>
        /// <returns>搜索结果集合</returns>
        private DataRow[] GetPropValueRowsByProKeySearch(DataRow[] sourcePropValueRows,
            string fromPropertyName, string fromProValueName)
        {
            // Returns null, not an empty array, for missing inputs or when nothing matches; the
            // caller tests for null and for length.
            if (null == sourcePropValueRows || sourcePropValueRows.Length <= 0 || string.IsNullOrEmpty(fromPropertyName)
                || string.IsNullOrEmpty(fromProValueName))
            {
                return null;
            }

            // Keywords come from the target property's name, not from the value.
            IList<string> propKeyName = GetPropertyKeyName(fromPropertyName);
            if (propKeyName.Count <= 0)
            {
                return null;
            }

            // Value names are trimmed for the map key; when two rows share a trimmed name, the
            // later row replaces the earlier.
            Dictionary<string, DataRow> tmpDic = new Dictionary<string, DataRow>();
            string tmpProValueName = string.Empty;
            foreach (var item in sourcePropValueRows)
            {
                tmpProValueName = DataConvert.ToString(item["name"]).Trim();
                tmpDic[tmpProValueName] = item;
            }
            IList<DataRow> resultList = new List<DataRow>();
            IList<DataRow> childValue = null;
            // Rows found for several keywords are merged without duplicates, in keyword order.
            for (int i = 0; i < propKeyName.Count; i++)
            {
                childValue = GetPropValueRowsByOneProKey(tmpDic, propKeyName[i], fromProValueName);
                //childValue中可能包含参数值本身
                for (int j = 0; j < childValue.Count; j++)
                {
                    if (!resultList.Contains(childValue[j]))
                    {
                        resultList.Add(childValue[j]);
                    }
                }
            }

            if (resultList.Count > 0)
            {
                DataRow[] resultRows = new DataRow[resultList.Count];
                resultList.CopyTo(resultRows, 0);
                return resultRows;
            }

            return null;
        }

        /// <summary>
        /// 获取参数值父子名对应的参数值
        /// </summary>
        /// <param name="proKeyName">参数名</param>
        /// <param name="fromProValueName">参数值名称</param>
        /// <returns>参数值子名称列表</returns>
        private IList<string> GetPropertyValueChildName(string proKeyName, string fromProValueName)
        {
            IList<string> resultList = new List<string>();
            if (string.IsNullOrEmpty(proKeyName))
            {
                return resultList;
            }

            int proValueKeyNameId = 0;
            string curValueKeyName = string.Empty;
            DataTable proVChildDt = GetPropertyValueChildNameDt();
            DataRow[] childNameRows = null;
            DataTable proValueKeyNameDt = GetPropertyValueKeyNameDt();
            // First try the value as a key value name under this exact keyword.
            DataRow[] valueKeyNameRows = proValueKeyNameDt.Select("proKeyName='"
                + DataUtil.DbUtil.OerateSpecialChar(proKeyName)
                + "' and valueKeyName='"
                + DataUtil.DbUtil.OerateSpecialChar(fromProValueName) + "'");
            if (valueKeyNameRows.Length > 0)
            {
                proValueKeyNameId = DataConvert.ToInt(valueKeyNameRows[0]["id"]);
                curValueKeyName = DataConvert.ToString(valueKeyNameRows[0]["valueKeyName"]).Trim();
            }
            else
            {
                // Otherwise treat the value as a child name. Among the key rows listing it as a
                // child, take the first whose proKeyName equals the keyword; that comparison is
                // case-sensitive and untrimmed.
                childNameRows = proVChildDt.Select("valueChildName='"
                    + DataUtil.DbUtil.OerateSpecialChar(fromProValueName) + "'");
                if (childNameRows.Length > 0)
                {
                    for (int i = 0; i < childNameRows.Length; i++)
                    {
                        valueKeyNameRows = proValueKeyNameDt.Select("id="
                            + DataConvert.ToInt(childNameRows[i]["proValueKeyNameId"]));
                        if (valueKeyNameRows.Length > 0)
                        {
                            if (DataConvert.ToString(valueKeyNameRows[0]["proKeyName"]) == proKeyName)
                            {
                                proValueKeyNameId = DataConvert.ToInt(valueKeyNameRows[0]["id"]);
                                curValueKeyName = DataConvert.ToString(valueKeyNameRows[0]["valueKeyName"]).Trim();
                                break;
                            }
                        }
                    }
                }
            }

            // Result: the key value name first, then each child name of that group once. Example:
            // key row id 5 with keyword K and valueKeyName 'A' has children 'A1' and 'A2'; input
            // 'A1' misses the first query, finds row 5 through its child row, and gives ['A',
            // 'A1', 'A2']. No group found gives an empty list.
            if (!string.IsNullOrEmpty(curValueKeyName))
            {
                resultList.Add(curValueKeyName);
            }

            if (proValueKeyNameId > 0)
            {
                string childName = string.Empty;
                childNameRows = proVChildDt.Select("proValueKeyNameId=" + proValueKeyNameId);
                for (int i = 0; i < childNameRows.Length; i++)
                {
                    childName = DataConvert.ToString(childNameRows[i]["valueChildName"]).Trim();
                    if (!resultList.Contains(childName))
                    {
                        resultList.Add(childName);
                    }
                }
            }
            return resultList;
        }

        //参数值子名
        private DataTable GetPropertyValueChildNameDt()
        {
            return _propertyValueChildNameDt;
        }

        //参数值主名
        private DataTable GetPropertyValueKeyNameDt()
        {
            return _propertyValueKeyNameDt;
        }

        //把一个参数值转换成另一个参数值的子参数值
        private Sys_sysPropertyValue ConvertPropertyValueToOther(string ordiProValueName,
            Sys_sysPropertyValue desParentPro, DataTable otherSortPropDt)
        {
            // Needs the target property table; desParentPro must be non-null because its Id is
            // read without a check.
            if (null == otherSortPropDt || otherSortPropDt.Rows.Count <= 0)
            {
                return null;
            }

            // Looks for a property whose parentProValueId is the matched value's Id and whose
            // valueType is 2; only the first such row is used.
            DataRow[] funkRows = otherSortPropDt.Select("parentProValueId=" + desParentPro.Id + " and valueType=2");
            if (funkRows.Length > 0)
            {
                //此种转换认为是一种最模糊的转换，不会根据实际情况造属性，宝贝发布也许卖家会修改
                Sys_sysPropertyValue resultPro = new Sys_sysPropertyValue();
                // The new value belongs to that child property and carries the original text as
                // both Name and Value. Sortid and Sysid are copied from the parent value, and Del
                // is set to 0.
                resultPro.Propertyid = DataConvert.ToInt(funkRows[0]["id"]);
                resultPro.Sortid = desParentPro.Sortid;
                resultPro.Name = ordiProValueName;
                resultPro.Value = ordiProValueName;
                resultPro.Sysid = desParentPro.Sysid;
                resultPro.Del = 0;
                return resultPro;
            }
            return null;
        }

        private Sys_productDefaultValue GetProductDefaultValue(int sortId, int proId, string proValue)
        {
            Sys_productDefaultValue result = null;
            // Nothing is fetched for a non-positive property id or an empty value, and null is
            // returned. The service call for the category runs before the DAO read.
            if (proId > 0 && !string.IsNullOrEmpty(proValue))
            {
                _downloadOrUpdatePropertyService.DownloadOrUpdatePropertyDefaultValue(sortId);
                result = _productDataDao.GetProductDefaultValue(proId, proValue);
            }
            return result;
        }

        /// <summary>
        /// Returns the entity built from the first row whose id matches, or null when the table is
        /// empty, the id is not positive, or no row matches.
        /// </summary>
        private Sys_sysProperty GetPropertyById(DataTable otherSortPropDt, int propertyId)
        {
            Sys_sysProperty result = null;
            if (null == otherSortPropDt || otherSortPropDt.Rows.Count <= 0 || propertyId <= 0)
            {
                return result;
            }

            DataRow[] queRow = otherSortPropDt.Select("id=" + propertyId);
            if (queRow.Length <= 0)
            {
                return result;
            }

            IList<Sys_sysProperty> tmpPList = Sys_sysProperty.TransDataRowsToEntityList(otherSortPropDt, queRow);
            if (null == tmpPList || tmpPList.Count <= 0)
            {
                return result;
            }
            return tmpPList[0];
        }

        /// <summary>
        /// 从参数值属性值匹配参数
        /// </summary>
        /// <param name="toSortId">目标类目Id</param>
        /// <param name="proDt">属性Datatable</param>
        /// <param name="toSortPropRows">供查询的属性集合</param>
        /// <param name="proValueDt">属性对应的属性值Datatable</param>
        /// <param name="proValueList">供匹配的参数值</param>
        /// <returns>符合条件的参数集合</returns>
        private IList<Sys_sysProperty> ConvertPropertyFromProValueList(int toSortId, DataTable proDt, DataRow[] toSortPropRows, DataTable proValueDt,
            IList<string> proValueList)
        {
            // Any missing input gives an empty list. Otherwise the first hit returns a
            // one-property list at once, so the order of toSortPropRows and of their value rows
            // decides the winner.
            IList<Sys_sysProperty> matchs = new List<Sys_sysProperty>();
            if (toSortId <= 0 || null == toSortPropRows || toSortPropRows.Length <= 0 || null == proValueList
                || proValueList.Count <= 0 || null == proValueDt || proValueDt.Rows.Count <= 0)
            {
                return matchs;
            }

            DataRow[] proVRows = null;
            int proId = 0;
            for (int i = 0; i < toSortPropRows.Length; i++)
            {
                proId = DataConvert.ToInt(toSortPropRows[i]["id"]);
                // Every value row of the property is considered; del is not filtered.
                proVRows = proValueDt.Select("propertyId=" + proId);
                if (proVRows.Length > 0)
                {


                    string proVCell = string.Empty;
                    string proVEnglish = string.Empty;
                    for (int j = 0; j < proVRows.Length; j++)
                    {
                        // Compared trimmed and lower-cased. The 'English' part is whatever remains
                        // after removing Chinese characters and some brackets, slashes and spaces,
                        // so digits count too.
                        proVCell = DataConvert.ToString(proVRows[j]["name"]).Trim().ToLower();
                        proVEnglish = GetEnglishStr(proVCell);
                        // Values carrying a 其他, 其它 or 自定义 marker never cause a match.
                        if (IsOtherValue(proVCell))//如果是其他则不再转换
                        {
                            continue;
                        }
                        string onlyProV = string.Empty;
                        for (int n = 0; n < proValueList.Count; n++)
                        {
                            onlyProV = proValueList[n].Trim().ToLower();
                            if (onlyProV == proVCell)
                            {
                                return Sys_sysProperty.TransDataRowToEntityList(proDt, toSortPropRows[i]);
                            }

                            // Containment is tried only when the value has no characters besides
                            // Chinese ones and the stripped punctuation, and both strings are
                            // longer than one character. Example: value '纯棉' with input '纯棉布'
                            // matches; value 'l码' does not, because its non-Chinese part 'l' is
                            // non-empty.
                            if (proVEnglish.Length <= 0 && proVCell.Length > 1 && onlyProV.Length > 1)//没有英文的情况下，匹配互包含
                            {
                                if (onlyProV.IndexOf(proVCell) >= 0 || proVCell.IndexOf(onlyProV) >= 0)
                                {
                                    return Sys_sysProperty.TransDataRowToEntityList(proDt, toSortPropRows[i]);
                                }
                            }
                        }
                    }
                }
            }
            return matchs;
        }

        /// <summary>
        /// 从参数名配置文件匹配参数
        /// </summary>
        /// <param name="sourcePropRows">供查询的属性集合</param>
        /// <param name="fromPropertyName">属性名称</param>
        /// <returns>符合条件的参数集合</returns>
        private DataRow[] GetPropRowsFromUserPropertyNameRel(DataRow[] sourcePropRows, string fromPropertyName)
        {
            // Null is returned for missing input, for a null dictionary or a name absent from it,
            // and when no candidate row matches.
            if (null == sourcePropRows || sourcePropRows.Length <= 0 || string.IsNullOrEmpty(fromPropertyName))
            {
                return null;
            }

            Dictionary<string, IList<string>> userPropNameRelDic = GetUserPropertyNameRelDic();
            if (null != userPropNameRelDic && userPropNameRelDic.ContainsKey(fromPropertyName))
            {
                IList<string> toPropNameList = userPropNameRelDic[fromPropertyName];
                IList<DataRow> resultList = new List<DataRow>();
                string curPropName = string.Empty;
                foreach (var item in sourcePropRows)
                {
                    curPropName = DataConvert.ToString(item["name"]);
                    // Row names are compared untrimmed and case-sensitively; the row with the
                    // source name itself is kept along with the mapped names.
                    if (curPropName == fromPropertyName || toPropNameList.Contains(curPropName))
                    {
                        resultList.Add(item);
                    }
                }
                if (resultList.Count > 0)
                {
                    DataRow[] resultRows = new DataRow[resultList.Count];
                    resultList.CopyTo(resultRows, 0);
                    return resultRows;
                }
            }
            return null;
        }

        //用户参数名关系配置文件
        private Dictionary<string, IList<string>> GetUserPropertyNameRelDic()
        {
            return _userPropertyNameRelDic;
        }


        //获取参数的子名
        private IList<string> GetPropertyChildName(string proKeyName)
        {
            IList<string> resultList = new List<string>();
            if (string.IsNullOrEmpty(proKeyName))
            {
                return resultList;
            }
            // Returns the childName of every row for this keyword as stored, untrimmed and with
            // duplicates kept; an unknown keyword gives an empty list.
            DataTable tmpDt = GetPropertyChildNameDt();
            DataRow[] tmpRows = tmpDt.Select("proKeyName='" + DataUtil.DbUtil.OerateSpecialChar(proKeyName) + "'");
            if (tmpRows.Length <= 0)
            {
                return resultList;
            }
            for (int i = 0; i < tmpRows.Length; i++)
            {
                resultList.Add(DataConvert.ToString(tmpRows[i]["childName"]));
            }
            return resultList;
        }

        //参数关键词
        private DataTable GetPropertyKeyNameDt()
        {
            return _propertyKeyNameDt;
        }

        //参数子名
        private DataTable GetPropertyChildNameDt()
        {
            return _propertyChildNameDt;
        }

        //获取供搜索的参数关键词，方法是参数关键词包含在输入参数中且从配置表读取
        private IList<string> GetPropertyKeyName(string fromSysPropertyName)
        {
            IList<string> resultList = new List<string>();
            if (string.IsNullOrEmpty(fromSysPropertyName))
            {
                return resultList;
            }
            DataTable tmpDt = GetPropertyChildNameDt();
            //完全匹配
            DataRow[] queRows = tmpDt.Select("childName='" + DataUtil.DbUtil.OerateSpecialChar(fromSysPropertyName) + "'");
            if (queRows.Length == 1)
            {
                resultList.Add(DataConvert.ToString(queRows[0]["proKeyName"]).Trim());
                return resultList;
            }
            else if (queRows.Length > 1)
            {
                // Several keywords: those appearing inside the property name, ignoring case, come
                // first and the others follow, so every one is returned. Example: name 'Main
                // Color' listed under keywords 'shade' and 'color' gives ['color', 'shade'].
                string tmpKeyName = string.Empty;
                IList<string> noMatchList = new List<string>();
                for (int i = 0; i < queRows.Length; i++)
                {
                    tmpKeyName = DataConvert.ToString(queRows[i]["proKeyName"]).Trim();
                    if (fromSysPropertyName.IndexOf(tmpKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        resultList.Add(tmpKeyName);
                    }
                    else
                    {
                        noMatchList.Add(tmpKeyName);
                    }
                }
                for (int i = 0; i < noMatchList.Count; i++)
                {
                    resultList.Add(noMatchList[i]);
                }
                return resultList;
            }

            //模糊匹配
            string curKeyName = string.Empty;
            // Fuzzy step: every keyName from the key-name table contained in the property name,
            // ignoring case, in table order. Example: 'Body Color' with keyName 'color' gives
            // ['color'].
            DataTable proKeyDt = GetPropertyKeyNameDt();
            for (int i = 0; i < proKeyDt.Rows.Count; i++)
            {
                curKeyName = DataConvert.ToString(proKeyDt.Rows[i]["keyName"]).Trim();
                if (fromSysPropertyName.IndexOf(curKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    resultList.Add(curKeyName);
                }
            }
            return resultList;
        }

        /// <summary>
        /// 参数关健词取子参数
        /// </summary>
        /// <param name="dicProNameToRow">参数名称映射DataRow字典</param>
        /// <param name="proKeyName">参数关键词</param>
        /// <returns>符合条件的参数</returns>
        private IList<DataRow> GetPropRowsByOneProKey(Dictionary<string, DataRow> dicProNameToRow,
            string proKeyName)
        {
            IList<DataRow> resultRows = new List<DataRow>();
            if (null == dicProNameToRow || dicProNameToRow.Count <= 0 || string.IsNullOrEmpty(proKeyName))
            {
                return resultRows;
            }

            // Child names of the keyword are looked up in the name map.
            IList<string> childName = GetPropertyChildName(proKeyName);
            if (null != childName && childName.Count > 0)
            {
                for (int i = 0; i < childName.Count; i++)
                {
                    if (dicProNameToRow.ContainsKey(childName[i]))
                    {
                        resultRows.Add(dicProNameToRow[childName[i]]);
                    }
                }
            }
            // When no child name has a row, fall back to the first map key containing the keyword,
            // ignoring case; only that one row is taken.
            if (resultRows.Count <= 0)
            {
                string[] allKeys = new string[dicProNameToRow.Keys.Count];
                dicProNameToRow.Keys.CopyTo(allKeys, 0);
                foreach (var item in allKeys)
                {
                    if (item.IndexOf(proKeyName, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        resultRows.Add(dicProNameToRow[item]);
                        break;
                    }
                }
            }
            return resultRows;
        }

        /// <summary>
        /// 参数关健词取子参数
        /// </summary>
        /// <param name="sourcePropRows">供搜索的参数集合</param>
        /// <param name="fromPropertyName">来源参数名称</param>
        /// <returns>搜索结果集合</returns>
        private DataRow[] GetPropRowsByProKeySearch(DataRow[] sourcePropRows,
            string fromPropertyName)
        {
            if (null == sourcePropRows || sourcePropRows.Length <= 0 || string.IsNullOrEmpty(fromPropertyName))
            {
                return null;
            }

            IList<string> propKeyName = GetPropertyKeyName(fromPropertyName);
            if (propKeyName.Count <= 0)
            {
                return null;
            }

            // Same structure as GetPropValueRowsByProKeySearch, but on property rows and property
            // child names; the later row wins on a duplicate trimmed name.
            Dictionary<string, DataRow> tmpDic = new Dictionary<string, DataRow>();
            string tmpProName = string.Empty;
            foreach (var item in sourcePropRows)
            {
                tmpProName = DataConvert.ToString(item["name"]).Trim();
                tmpDic[tmpProName] = item;
            }
            IList<DataRow> resultList = new List<DataRow>();
            IList<DataRow> childValue = null;
            for (int i = 0; i < propKeyName.Count; i++)
            {
                childValue = GetPropRowsByOneProKey(tmpDic, propKeyName[i]);
                if (null != childValue && childValue.Count > 0)//childValue中可能包含参数本身
                {
                    for (int j = 0; j < childValue.Count; j++)
                    {
                        if (!resultList.Contains(childValue[j]))
                        {
                            resultList.Add(childValue[j]);
                        }
                    }
                }
            }

            if (resultList.Count > 0)
            {
                DataRow[] resultRows = new DataRow[resultList.Count];
                resultList.CopyTo(resultRows, 0);
                return resultRows;
            }

            return null;
        }

        //判断一个属性是否匹配参数值
        private bool IsRightProperty(Sys_sysProperty sysPro, DataTable proValueDt, IList<string> proValueList, bool onlyEqual)
        {
            if (null == sysPro)
            {
                return false;
            }
            // Acceptance rules, in order: input-type properties, missing source values or value
            // table, and Sysid 9 sell properties all pass without looking at values; a selectable
            // property with no value rows fails.
            if (sysPro.Valuetype > 1)//参数值是输入型时相当于也匹配
            {
                return true;
            }
            if (null == proValueList || proValueList.Count <= 0 || null == proValueDt || proValueDt.Rows.Count <= 0)
            {
                return true;
            }
            if (sysPro.Sysid == 9 && sysPro.Issellpro)
            {
                return true;
            }

            // Value rows are matched by propertyId without a del filter.
            DataRow[] proVRows = proValueDt.Select("propertyId=" + sysPro.Id);
            if (proVRows.Length <= 0)
            {
                return false;
            }
            string proVCell = string.Empty;
            for (int i = 0; i < proVRows.Length; i++)
            {
                proVCell = DataConvert.ToString(proVRows[i]["name"]).Trim();
                // Strict: a trimmed source value equals a value name exactly, case included.
                // Loose: either string contains the other, ignoring case. Example: source 'Dark
                // Red' against value 'red' fails strictly and passes loosely.
                if (onlyEqual)
                {
                    for (int j = 0; j < proValueList.Count; j++)
                    {
                        if (proValueList[j].Trim() == proVCell)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < proValueList.Count; j++)
                    {
                        if (proValueList[j].Trim().IndexOf(proVCell, StringComparison.OrdinalIgnoreCase) >= 0 ||
                            proVCell.IndexOf(proValueList[j].Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        //筛选符合参数值的属性
        private IList<Sys_sysProperty> FilterPropertys(IList<Sys_sysProperty> sysProList,
            DataTable proValueDt, IList<string> proValueList, Dictionary<int, Sys_sysProperty> dicNotMatchValuePro)
        {
            IList<Sys_sysProperty> resultList = new List<Sys_sysProperty>();
            if (null == sysProList || sysProList.Count <= 0)
            {
                return resultList;
            }
            Sys_sysProperty sysPro = null;
            //优先找完全匹配
            for (int i = 0; i < sysProList.Count; i++)
            {
                sysPro = sysProList[i];
                if (IsRightProperty(sysPro, proValueDt, proValueList, true))
                {
                    resultList.Add(sysPro);
                }
            }
            // Any strict match ends the filter: only strict matches are returned, and
            // dicNotMatchValuePro is left untouched.
            if (resultList.Count > 0)
            {
                return resultList;
            }
            //完全匹配没有查到再找包含匹配
            for (int i = 0; i < sysProList.Count; i++)
            {
                sysPro = sysProList[i];
                if (IsRightProperty(sysPro, proValueDt, proValueList, false))
                {
                    resultList.Add(sysPro);
                }
                else
                {
                    // Rejects are recorded only in the loose pass, keyed by Id, so a later reject
                    // with the same Id replaces the entry.
                    dicNotMatchValuePro[sysPro.Id] = sysPro;
                }
            }
            return resultList;
        }

        /// <summary>
        /// 比较两个字符串的相似度
        /// </summary>
        /// <param name="str1">字符串1</param>
        /// <param name="str2">字符串2</param>
        /// <param name="isCaseSensitive">是否大小写敏感</param>
        /// <returns>返回指数,范围0-1</returns>
        private double GetSimilarScore(string str1, string str2, bool isCaseSensitive)
        {
            // Returns the mean of the scores written by LCS.GetLCS and
            // StringSimilar.DamerauLevenshteinDistance; GetMatchRow compares this mean with 0.9
            // and 0.6.
            double resultDouble = 0;
            LCS likeTest = new LCS();
            likeTest.GetLCS(str1, str2, out resultDouble, isCaseSensitive);
            double resultDouble1 = 0;
            StringSimilar.DamerauLevenshteinDistance(str1, str2, out resultDouble1, isCaseSensitive);
            return (resultDouble + resultDouble1) / 2;
        }

        /// <summary>
        /// 获取一个字符串和其他表里最相似的字符串的行
        /// </summary>
        /// <param name="dtRows">数据源</param>
        /// <param name="inputStr">待匹配字段</param>
        /// <returns>匹配到的行</returns>
        private DataRow GetMatchRow(DataRow[] dtRows, string columnName,
            string inputStr, bool onlyEqual, bool allowReturnOther, out bool isOther)
        {
            // isOther becomes true only when the 其他-style row is returned. Empty input or no rows
            // gives null; after that the method runs a cascade of ever looser comparisons and
            // returns at the first decisive hit.
            isOther = false;
            if (string.IsNullOrEmpty(inputStr))
            {
                return null;
            }

            if (null == dtRows || dtRows.Length <= 0)
            {
                return null;
            }

            // otherRow is the first row whose trimmed cell contains 其他, 其它 or 自定义. While one
            // exists, the single-containment shortcuts below are disabled, so an ambiguous input
            // falls through toward it.
            DataRow otherRow = null;
            string tmpCell = string.Empty;
            for (int i = 0; i < dtRows.Length; i++)
            {
                DataRow tmpRow = dtRows[i];
                tmpCell = DataConvert.ToString(tmpRow[columnName]).Trim();
                if (IsOtherValue(tmpCell))
                {
                    otherRow = tmpRow;
                    break;
                }
            }

            // Input and cells are compared trimmed, without spaces and lower-cased; ToLower uses
            // the current culture.
            inputStr = inputStr.Trim().Replace(" ", "").ToLower();
            Dictionary<string, DataRow> exactDic = new Dictionary<string, DataRow>();
            DataRow otherDictMatch = null;
            double tmpScore, otherDictScore = 0;
            //先找完全相等的和模糊匹配的
            for (int i = 0; i < dtRows.Length; i++)
            {
                tmpCell = DataConvert.ToString(dtRows[i][columnName]).Trim().Replace(" ", "").ToLower();
                if (string.IsNullOrEmpty(tmpCell))
                {
                    continue;
                }
                //优先返回完全匹配
                if (tmpCell == inputStr)
                {
                    // An exact normalized match returns at once, so an earlier row wins over a
                    // later equal one.
                    return dtRows[i];
                }

                // exactDic keeps each normalized non-empty cell once, with the later row winning,
                // for the containment rounds that follow; it holds all cells, not only exact
                // matches.
                exactDic[tmpCell] = dtRows[i];
                // Tracks the row with the highest similarity. A strict greater-than keeps the
                // first of equal scores, and a score of 0 never selects a row.
                tmpScore = GetSimilarScore(tmpCell, inputStr, false);
                if (tmpScore > otherDictScore)
                {
                    otherDictScore = tmpScore;
                    otherDictMatch = dtRows[i];
                }
            }

            //完全匹配没有找到则找包含匹配的，只有一个时返回
            IList<DataRow> matchRows = new List<DataRow>();
            string curStr = string.Empty;
            foreach (var item in exactDic)
            {
                curStr = item.Key;
                // Mutual containment; a unique hit is accepted only when there is no 其他-style row.
                // Example: input 'cotton' against cells 'pure cotton' and 'silk' gives one hit,
                // 'purecotton'.
                if (inputStr.IndexOf(curStr) >= 0 || curStr.IndexOf(inputStr) >= 0)
                {
                    matchRows.Add(item.Value);
                }
            }
            if (matchRows.Count == 1 && otherRow == null)
            {
                return matchRows[0];
            }
            //排除特殊字符
            string tmpName = inputStr.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("：", "")
                .Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "").
                Replace("（", "").Replace("）", "").Replace("【", "").Replace("】", "").Replace("[", "")
                .Replace("]", "");
            // Second round: repeats the exact and containment checks after stripping slashes,
            // backslashes, colons of both widths, bars, and parentheses and brackets of both
            // widths from the input and the keys.
            string tmpTspName = string.Empty;
            //在第一次匹配的基础上再进行排除特殊字符的匹配
            Dictionary<string, DataRow> exactSpecDic = new Dictionary<string, DataRow>();
            foreach (var item in exactDic)
            {
                tmpTspName = item.Key.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("：", "")
                .Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "").
                Replace("（", "").Replace("）", "").Replace("【", "").Replace("】", "").Replace("[", "")
                .Replace("]", "");
                if (string.IsNullOrEmpty(tmpTspName))
                {
                    continue;
                }
                //优先返回完全匹配
                if (tmpName == tmpTspName)
                {
                    return item.Value;
                }
                // Keys that become empty after stripping are dropped from later rounds.
                exactSpecDic[tmpTspName] = item.Value;
            }
            matchRows = new List<DataRow>();
            curStr = string.Empty;
            foreach (var item in exactSpecDic)
            {
                curStr = item.Key;
                if (tmpName.IndexOf(curStr) >= 0 || curStr.IndexOf(tmpName) >= 0)
                {
                    matchRows.Add(item.Value);
                }
            }
            if (matchRows.Count == 1 && otherRow == null)
            {
                return matchRows[0];
            }

            // Third round: compare the non-Chinese part followed by the Chinese part, so the order
            // of the two kinds of characters stops mattering. Example: 'L码' and '码L', lower-cased
            // to 'l码' and '码l', both become 'l码' and match.
            string chineseStr = GetChineseStr(tmpName);
            string englishStr = GetEnglishStr(tmpName);
            //先用英文匹配，再用中文匹配
            string englishChinese = englishStr + chineseStr;//如L码

            string tmpSpecKeyWithEngChina = string.Empty;
            Dictionary<string, DataRow> exactSpecEngChinaDic = new Dictionary<string, DataRow>();
            foreach (var item in exactSpecDic)
            {
                tmpSpecKeyWithEngChina = GetEnglishStr(item.Key) + GetChineseStr(item.Key);
                //优先返回完全匹配
                if (string.IsNullOrEmpty(tmpSpecKeyWithEngChina))
                {
                    continue;
                }
                if (englishChinese == tmpSpecKeyWithEngChina)
                {
                    return item.Value;
                }
                exactSpecEngChinaDic[tmpSpecKeyWithEngChina] = item.Value;
            }

            matchRows = new List<DataRow>();
            foreach (var item in exactSpecEngChinaDic)//找互包含
            {
                curStr = item.Key;
                if (englishChinese.IndexOf(curStr) >= 0 || curStr.IndexOf(englishChinese) >= 0)
                {
                    matchRows.Add(item.Value);
                }
            }
            if (matchRows.Count == 1 && otherRow == null)
            {
                return matchRows[0];
            }

            string otherChineseStr = string.Empty;
            // Fourth round: equal Chinese parts alone decide, returning the first such key in
            // dictionary order and ignoring letters and digits. Example: 'l码' against key 'm码'
            // fails the third round but matches here on '码'.
            foreach (var item in exactSpecEngChinaDic)//只找完全匹配
            {
                otherChineseStr = GetChineseStr(item.Key);
                if (string.IsNullOrEmpty(otherChineseStr))
                {
                    continue;
                }
                if (chineseStr == otherChineseStr)
                {
                    return item.Value;
                }
            }

            // With onlyEqual, only a similarity above 0.9 can still produce a row; the 其他-style
            // row and part matching are not used.
            if (onlyEqual)//只找完全匹配
            {
                if (otherDictScore > 0.9)
                {
                    return otherDictMatch;
                }
                return null;
            }
            // Loose mode prefers the 其他-style row over part-word and similarity matching, and
            // reports it through isOther.
            if (null != otherRow)
            {
                isOther = true;
                return otherRow;
            }

            //用空格，然后是部分词进行匹配
            string[] splitVs = inputStr.Split(new char[] { ' ', '/', '\\', ':', '(', ')', '-', '（', '）', '：', '、', '【', '】', '[', ']' }
                , StringSplitOptions.RemoveEmptyEntries);
            // Splits the normalized input (spaces already removed) on the listed separators. With
            // at least two parts, the first part that is contained in, or contains, a stripped key
            // (ignoring case) returns that key's row. Example: input 'red/blue' with keys 'red'
            // and 'blue' hits both keys in every earlier round; here the first part 'red' returns
            // the 'red' row.
            if (null != splitVs && splitVs.Length > 1)
            {
                for (int j = 0; j < splitVs.Length; j++)
                {
                    foreach (var item in exactSpecDic)
                    {
                        curStr = item.Key;
                        if (curStr.IndexOf(splitVs[j], StringComparison.OrdinalIgnoreCase) >= 0 || splitVs[j].IndexOf(curStr, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return item.Value;
                        }
                    }
                }
            }

            // Last resort: the most similar row when its score is above 0.6, else null.
            if (otherDictScore > 0.6)
            {
                return otherDictMatch;
            }
            return null;
        }

        //提取出里边的英文
        private string GetEnglishStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Keeps every character that is not a Chinese character, minus slashes, bars, spaces
            // and half- and full-width parentheses. Example: 'L码(大)' becomes 'L'.
            return GetNoChineseStr(str).Replace("/", "").Replace("|", "").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("（", "").Replace("）", "");
        }

        //提取出非汉字的字符
        private string GetNoChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Removes only characters in U+4E00 to U+9FA5; other CJK ranges and all punctuation
            // are kept. A new Regex is built on each call.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");
            return regex.Replace(str, "");
        }

        //提取出里边的汉字
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");
            // Concatenates every run of characters in U+4E00 to U+9FA5, in order. Example: 'L码(大)'
            // becomes '码大'.
            System.Text.RegularExpressions.MatchCollection matchs = regex.Matches(str);
            if (matchs.Count <= 0)
            {
                return string.Empty;
            }
            string result = string.Empty;
            for (int i = 0; i < matchs.Count; i++)
            {
                result += matchs[i].Value;
            }
            return result;
        }

        //判断是否是其他值
        private bool IsOtherValue(string valueStr)
        {
            if (string.IsNullOrEmpty(valueStr))
            {
                return false;
            }
            // Substring test on the markers 其他, 其它 and 自定义, so any text containing one of them
            // counts; null or empty is never such a value.
            if (valueStr.IndexOf("其他") >= 0 || valueStr.IndexOf("其它") >= 0 || valueStr.IndexOf("自定义") >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
