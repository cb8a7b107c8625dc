/*
 * Holds one category row in an EntityCustom store named Sp_pddCategory, with typed properties that
 * read and write it under fixed keys and convert on read through DataConvert. Each row carries its
 * own keys and id values plus parentKey, parentId and levels numbers, so parent links are stored
 * as plain values on each row rather than as object references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class Sp_pddCategory : BaseEntity
    {
        private EntityCustom entityCus;

        public Sp_pddCategory()
        {
            entityCus = new EntityCustom("Sp_pddCategory");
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

        /// <summary>
        /// Both keys and id have a parent counterpart (parentKey and parentId), so two link schemes
        /// sit side by side on every row.
        /// </summary>
        public int keys
        {
            get { return DataConvert.ToInt(entityCus["keys"]); }
            set { entityCus["keys"] = value;}
        }

        public string name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value;}
        }

        public int parentKey
        {
            get { return DataConvert.ToInt(entityCus["parentKey"]); }
            set { entityCus["parentKey"] = value;}
        }

        public int parentId
        {
            get { return DataConvert.ToInt(entityCus["parentId"]); }
            set { entityCus["parentId"] = value;}
        }

        public int levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value;}
        }

        public int index
        {
            get { return DataConvert.ToInt(entityCus["index"]); }
            set { entityCus["index"] = value;}
        }

        public string remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value;}
        }

        public DateTime modifyTime
        {
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value;}
        }

        /// <summary>
        /// Gives a new instance a clone of this store in place of the empty one its constructor
        /// created.
        /// </summary>
        public Sp_pddCategory Clone()
        {
            Sp_pddCategory obj = new Sp_pddCategory();
            obj.entityCus = entityCus.Clone();
            return obj;
        }

        /// <summary>
        /// Yields null for a null or empty list. Otherwise it passes each category's store in order
        /// to ValuesConnectUtil, which reads fieldName from each and joins the values with
        /// connectChar.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddCategory> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        /// The comma-separated form of the join above, with the same null result for an empty list.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddCategory> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one category per row by copying every column under its column name. An empty
        /// table yields an empty list rather than null, and a null table throws when dt.Rows is
        /// read.
        /// </summary>
        public static IList<Sp_pddCategory> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sp_pddCategory> objList = new List<Sp_pddCategory>();
            Sp_pddCategory item = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new Sp_pddCategory();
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
