/*
 * Maps one row of the tool_latestUse table onto typed properties backed by one EntityCustom store
 * keyed by column name. Getters convert the stored object through DataConvert, and setters store
 * values unchanged. TransDataTableToEntityList builds a new entity for each DataTable row by
 * copying every column into its store. Clone copies the store to a new instance, and
 * ConnectValuesWithChar gives the stores of a list to ValuesConnectUtil to join one column's
 * values.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Tool_latestUse : BaseEntity
    {
        /// <summary>
        /// All column values live here. Clone overwrites it on the copy, so it is a plain,
        /// non-readonly field.
        /// </summary>
        EntityCustom entityCus;


        public Tool_latestUse()
        {
            // A separate store is made per instance for the "tool_latestUse" name, so entities
            // loaded in a loop do not share data.
            entityCus = new EntityCustom("tool_latestUse");
        }

        /// <summary>
        /// Returns the entity's own store. TransDataTableToEntityList fills it through SetValue,
        /// and ConnectValuesWithChar reads it.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        /// <summary>
        /// 原表字段名：id
        /// 原表字段说明：编号
        /// </summary>
        public int Id
        {
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：toolcode
        /// 原表字段说明：具体工具的编号，唯一标识一个工具，且与工具表进行外键关联设置
        /// </summary>
        public string Toolcode
        {
            set { entityCus["toolcode"] = value; }
            // Only the string is held here. No lookup in another table is made from this class.
            get { return DataConvert.ToString(entityCus["toolcode"]); }
        }
        /// <summary>
        /// 原表字段名：latestusetime
        /// 原表字段说明：最近使用的时间
        /// </summary>
        public DateTime Latestusetime
        {
            set { entityCus["latestusetime"] = value; }
            // The stored value is converted by DataConvert.ToDateTime on each read. It is not set
            // automatically when the entity is built or cloned.
            get { return DataConvert.ToDateTime(entityCus["latestusetime"]); }
        }
        /// <summary>
        /// 原表字段名：sszgusername
        /// 原表字段说明：使用该工具的用户
        /// </summary>
        public string Sszgusername
        {
            set { entityCus["sszgusername"] = value; }
            // Read through DataConvert.ToString rather than a cast, so a raw DataTable cell under
            // "sszgusername" still reaches the converter.
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Tool_latestUse Clone()
        {
            // The constructor's store is replaced with entityCus.Clone(). Independence of the copy
            // depends on EntityCustom.Clone.
            Tool_latestUse tool_latestUs = new Tool_latestUse();
            tool_latestUs.entityCus = this.entityCus.Clone();
            return tool_latestUs;
        }

        #region 把实体类的元素中特定字段拼接为一个字符串
        /// <summary>
        /// 把实体类的元素中特定字段拼接为一个字符串
        /// list==null OR list.Count&lt;=0   返回null
        /// list.Count&gt;0  根据connectChar把每个实体类的元素中特定字段拼接为一个字符串
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="fieldName">特定字段名，相当于表的列名</param>
        /// <param name="connectChar">分割列的字符</param>
        /// <param name="wrapCharType">字符串值的包围形式</param>
        /// <param name="trim">是否去掉每个列的两边空格</param>
        /// <returns>返回拼接的字符串</returns>
        public static string ConnectValuesWithChar(IList<Tool_latestUse> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for null or empty lists without calling ValuesConnectUtil.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Passes the stores in input order, so for two entities the util receives the
                // first entity's store first.
                IList<EntityCustom> entityCusList = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    entityCusList.Add(list[i].EntityCustom);
                }
                return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
            }
        }

        /// <summary>
        /// 默认以逗号为分割列的字符拼接字符串
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="fieldName">特定字段名，相当于表的列名</param>
        /// <param name="wrapCharType">字符串值的包围形式</param>
        /// <param name="trim">是否去掉每个列的两边空格</param>
        /// <returns>返回拼接的字符串</returns>
        public static string ConnectValuesWithChar(IList<Tool_latestUse> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',' and otherwise matches the overload above, including null
            // for empty input.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion

        #region 把数据库表转换为Tool_latestUse实体类
        /// <summary>
        /// 把数据库表转换为Tool_latestUse实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Tool_latestUse类，对应数据库表的一行</returns>
        public static IList<Tool_latestUse> TransDataTableToEntityList(DataTable dt)
        {
            // Returned empty, never null, when the table has no rows. A null dt throws
            // NullReferenceException at dt.Rows.
            IList<Tool_latestUse> tool_latestUsList = new List<Tool_latestUse>();
            Tool_latestUse tool_latestUs = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tool_latestUs = new Tool_latestUse();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by ColumnName with its raw cell value, including columns
                    // with no property here.
                    tool_latestUs.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                tool_latestUsList.Add(tool_latestUs);
            }
            return tool_latestUsList;
        }
        #endregion
    }
}
