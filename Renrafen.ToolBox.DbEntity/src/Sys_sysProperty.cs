/*
 * Represents sys_sysProperty rows with typed accessors over one EntityCustom, plus three static
 * converters from ADO.NET data. TransDataTableToEntityList maps a whole table, and
 * TransDataRowToEntityList maps one row into a one-element list. TransDataRowsToEntityList maps an
 * array of rows by calling the single-row method for each row and taking its first element.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysProperty
    /// </summary>
    public class Sys_sysProperty : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sysProperty()
        {
            entityCus = new EntityCustom("sys_sysProperty");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public int Id
        {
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

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        public int Levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
        }

        /// <summary>
        /// Valuetype and Levels are plain ints, and this class does not limit them to any set of
        /// values.
        /// </summary>
        public int Valuetype
        {
            get { return DataConvert.ToInt(entityCus["valuetype"]); }
            set { entityCus["valuetype"] = value; }
        }

        /// <summary>
        /// The only bool property in these entity classes, read with DataConvert.ToBoolean. The
        /// other flags here are ints.
        /// </summary>
        public bool Issellpro
        {
            get { return DataConvert.ToBoolean(entityCus["issellpro"]); }
            set { entityCus["issellpro"] = value; }
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysProperty> entityList = new List<Sys_sysProperty>();
            Sys_sysProperty entity = null;
            // Makes one new entity per table row, in row order, and copies each column by name. A
            // table with no rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_sysProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        /// <summary>
        /// 将数据行转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static IList<Sys_sysProperty> TransDataRowsToEntityList(DataTable dt, DataRow[] rows)
        {
            IList<Sys_sysProperty> entityList = new List<Sys_sysProperty>();
            // Each call returns a list of exactly one entity, so index 0 is that row's entity. An
            // empty rows array gives an empty list.
            for (int i = 0; i < rows.Length; i++)
            {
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
        public static IList<Sys_sysProperty> TransDataRowToEntityList(DataTable dt, DataRow row)
        {
            IList<Sys_sysProperty> entityList = new List<Sys_sysProperty>();
            Sys_sysProperty entity = new Sys_sysProperty();
            // Columns come from dt, not from row, and values are looked up with dt's own
            // DataColumn objects. So row should belong to dt, for example a row from dt.Select.
            foreach (DataColumn dc in dt.Columns)
            {
                entity.EntityCustom.SetValue(dc.ColumnName, row[dc]);
            }
            // The returned list always holds exactly this one entity.
            entityList.Add(entity);

            return entityList;
        }

        #endregion
    }
}
