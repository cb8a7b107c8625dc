/*
 * Holds one saved result row as a keyed value store (EntityCustom) tagged with the table name
 * given in the constructor. Every typed property reads and writes that store under a fixed string
 * key and converts on read through DataConvert. TransDataTableToEntityList fills the store
 * straight from DataTable columns by name, so a property sees a loaded column only when its key
 * matches the column name. Clone hands a fresh instance a copy of the store, and
 * ConnectValuesWithChar joins one field across many records by passing their stores to
 * ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class Sp_pddQueryRecord : BaseEntity
    {
        /// <summary>
        /// This store is the object's only state: every property and the base-class EntityCustom
        /// accessor go through it, so there is no separate backing field to keep in step.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_pddQueryRecord()
        {
            entityCus = new EntityCustom("Sp_pddQueryRecord");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value;}
        }

        public int goods_id
        {
            get { return DataConvert.ToInt(entityCus["goods_id"]); }
            set { entityCus["goods_id"] = value;}
        }

        public string goods_name
        {
            get { return DataConvert.ToString(entityCus["goods_name"]); }
            set { entityCus["goods_name"] = value;}
        }

        public string ranking
        {
            get { return DataConvert.ToString(entityCus["ranking"]); }
            set { entityCus["ranking"] = value;}
        }

        public int searchType
        {
            get { return DataConvert.ToInt(entityCus["searchType"]); }
            set { entityCus["searchType"] = value;}
        }

        public int sales
        {
            get { return DataConvert.ToInt(entityCus["sales"]); }
            set { entityCus["sales"] = value;}
        }

        public string categoryName
        {
            get { return DataConvert.ToString(entityCus["categoryName"]); }
            set { entityCus["categoryName"] = value;}
        }

        /// <summary>
        /// The three trend values are kept as text, while the matching categorySort1-3 values are
        /// integers, so the two sets cannot be swapped without conversion.
        /// </summary>
        public string categorySortTrend1
        {
            get { return DataConvert.ToString(entityCus["categorySortTrend1"]); }
            set { entityCus["categorySortTrend1"] = value;}
        }

        public string categorySortTrend2
        {
            get { return DataConvert.ToString(entityCus["categorySortTrend2"]); }
            set { entityCus["categorySortTrend2"] = value;}
        }

        public string categorySortTrend3
        {
            get { return DataConvert.ToString(entityCus["categorySortTrend3"]); }
            set { entityCus["categorySortTrend3"] = value;}
        }

        public int categorySort1
        {
            get { return DataConvert.ToInt(entityCus["categorySort1"]); }
            set { entityCus["categorySort1"] = value;}
        }

        public int categorySort2
        {
            get { return DataConvert.ToInt(entityCus["categorySort2"]); }
            set { entityCus["categorySort2"] = value;}
        }

        public int categorySort3
        {
            get { return DataConvert.ToInt(entityCus["categorySort3"]); }
            set { entityCus["categorySort3"] = value;}
        }

        public int categoryId1
        {
            get { return DataConvert.ToInt(entityCus["categoryId1"]); }
            set { entityCus["categoryId1"] = value;}
        }

        public int categoryId2
        {
            get { return DataConvert.ToInt(entityCus["categoryId2"]); }
            set { entityCus["categoryId2"] = value;}
        }

        public int categoryId3
        {
            get { return DataConvert.ToInt(entityCus["categoryId3"]); }
            set { entityCus["categoryId3"] = value;}
        }

        public decimal price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value;}
        }

        public decimal normal_price
        {
            get { return DataConvert.ToDecimal(entityCus["normal_price"]); }
            set { entityCus["normal_price"] = value;}
        }

        public decimal market_price
        {
            get { return DataConvert.ToDecimal(entityCus["market_price"]); }
            set { entityCus["market_price"] = value;}
        }

        public string thumb_url
        {
            get { return DataConvert.ToString(entityCus["thumb_url"]); }
            set { entityCus["thumb_url"] = value;}
        }

        /// <summary>
        /// The key is shopId with a capital I, whereas Sp_pddItem and Sys_ShopDefault use shopid,
        /// so code that moves values between them must use each class's own key spelling.
        /// </summary>
        public int shopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value;}
        }

        public DateTime modifyTime
        {
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value;}
        }

        /// <summary>
        /// Builds a new instance, whose constructor makes an empty store, and swaps that store for
        /// entityCus.Clone(). The new object's private field can be reached because this code is
        /// inside the same class.
        /// </summary>
        public Sp_pddQueryRecord Clone()
        {
            Sp_pddQueryRecord obj = new Sp_pddQueryRecord();
            obj.entityCus = entityCus.Clone();
            return obj;
        }

        /// <summary>
        /// Returns null, not an empty string, for a null or empty list, so callers must check
        /// before using the result. Otherwise it gathers each record's store in list order and lets
        /// ValuesConnectUtil read fieldName from each, join the values with connectChar, and wrap
        /// and trim them as asked.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddQueryRecord> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> objList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                objList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(objList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// The same join with a comma as separator; an empty list still yields null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddQueryRecord> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Turns every row into a new record in row order by copying each column value under its
        /// column name, including columns no property reads. An empty table gives an empty list,
        /// and a null table throws at dt.Rows. For example, a table of 3 rows with columns id and
        /// ranking gives 3 records whose id and ranking properties read those cells.
        /// </summary>
        public static IList<Sp_pddQueryRecord> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sp_pddQueryRecord> objList = new List<Sp_pddQueryRecord>();
            Sp_pddQueryRecord item = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new object per row is needed; reusing one instance would make every list entry
                // the same record, holding the last row's values.
                item = new Sp_pddQueryRecord();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    item.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                objList.Add(item);
            }
            return objList;
        }
    }
}
