/*
 * Wraps one row of the "sys_sysPropertyValue" table as a typed object. Every property reads from
 * and writes to a single EntityCustom store keyed by column name, and values are converted on read
 * through DataConvert. Two static helpers build these objects from DataTable rows by copying each
 * column by name.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysPropertyValue
    /// </summary>
    public class Sys_sysPropertyValue : BaseEntity
    {
        /// <summary>
        /// Holds every column value of this row. The EntityCustom override returns this same
        /// instance, so values set through the properties and through the store are shared.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sysPropertyValue()
        {
            entityCus = new EntityCustom("sys_sysPropertyValue");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public int Id
        {
            // Getters convert whatever object the store holds, so a value loaded from a row may be
            // of any type. Setters store the value as given.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        public int Sortid
        {
            get { return DataConvert.ToInt(entityCus["sortid"]); }
            set { entityCus["sortid"] = value; }
        }

        public int Propertyid
        {
            get { return DataConvert.ToInt(entityCus["propertyid"]); }
            set { entityCus["propertyid"] = value; }
        }

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }

        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将数据行转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static IList<Sys_sysPropertyValue> TransDataRowsToEntityList(DataTable dt, DataRow[] rows)
        {
            IList<Sys_sysPropertyValue> entityList = new List<Sys_sysPropertyValue>();
            // Output order follows the rows array. An empty array yields an empty list. A null
            // array throws on rows.Length.
            for (int i = 0; i < rows.Length; i++)
            {
                // TransDataRowToEntityList always returns a list of exactly one entity, so index 0
                // always exists.
                entityList.Add(TransDataRowToEntityList(dt, rows[i])[0]);
            }

            return entityList;
        }

        /// <summary>
        /// 将数据行转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static IList<Sys_sysPropertyValue> TransDataRowToEntityList(DataTable dt, DataRow row)
        {
            IList<Sys_sysPropertyValue> entityList = new List<Sys_sysPropertyValue>();
            Sys_sysPropertyValue entity = new Sys_sysPropertyValue();
            // Columns are taken from dt, not from row.Table, so row is expected to belong to dt
            // because its values are read with dt's column objects.
            foreach (DataColumn dc in dt.Columns)
            {
                // Null database values arrive as DBNull.Value and are passed to SetValue
                // unchanged.
                entity.EntityCustom.SetValue(dc.ColumnName, row[dc]);
            }
            entityList.Add(entity);

            return entityList;
        }

        #endregion
    }
}
