/*
 * Represents sys_sysAddress rows with no typed properties, so values live only in the
 * EntityCustom. A static converter fills one new instance per DataTable row.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysAddress
    /// </summary>
    public class Sys_sysAddress : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sysAddress()
        {
            entityCus = new EntityCustom("sys_sysAddress");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 工具方法

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysAddress> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysAddress> entityList = new List<Sys_sysAddress>();
            // Declared outside the loop but reassigned for each row, so every list element is a
            // distinct instance.
            Sys_sysAddress entity = null;
            // Copies every column of every row by column name through SetValue and keeps row
            // order. A table with no rows gives an empty list, and dt must not be null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_sysAddress();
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
