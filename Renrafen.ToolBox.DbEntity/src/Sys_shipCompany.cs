/*
 * Represents sys_shipCompany rows. Each instance keeps its values in one EntityCustom, and Name
 * maps onto the "name" key. A static converter turns a whole DataTable into a list of these
 * instances, one instance per row.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_shipCompany
    /// </summary>
    public class Sys_shipCompany : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_shipCompany()
        {
            entityCus = new EntityCustom("sys_shipCompany");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_shipCompany> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_shipCompany> entityList = new List<Sys_shipCompany>();
            Sys_shipCompany entity = null;
            // Builds one new entity for each row, in row order, and copies every column into it by
            // column name. A table with no rows gives an empty list, not null, and dt must not be
            // null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_shipCompany();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
