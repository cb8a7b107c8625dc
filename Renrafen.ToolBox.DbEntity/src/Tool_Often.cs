/*
 * Maps one row of the tool_Often table onto typed properties, each reading and writing a single
 * EntityCustom store by column name. Getters convert the stored object through DataConvert into
 * int, string, DateTime or bool. TransDataTableToEntityList turns each DataTable row into a new
 * entity by copying every column into its store. Clone copies the store, and ConnectValuesWithChar
 * passes the stores of a list of entities to ValuesConnectUtil to join one column's values.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Tool_Often : BaseEntity
    {
        /// <summary>
        /// The only data of the entity. The constructor creates it, and Clone replaces it on the
        /// copy, so it cannot be readonly.
        /// </summary>
        EntityCustom entityCus;


        public Tool_Often()
        {
            // Gives every instance its own store for the "tool_Often" name, so rows loaded in a
            // loop stay separate.
            entityCus = new EntityCustom("tool_Often");
        }

        /// <summary>
        /// Returns the same store the properties use. Writing through it with SetValue, as
        /// TransDataTableToEntityList does, changes what the properties read.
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
        /// 编号
        /// </summary>
        public int Id
        {
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：toolcode
        /// 原表字段说明：工具编号，唯一确定某一个工具
        /// </summary>
        public string Toolcode
        {
            set { entityCus["toolcode"] = value; }
            // The value is read through DataConvert.ToString instead of a cast, so a raw DataTable
            // cell stored by TransDataTableToEntityList still reaches the converter.
            get { return DataConvert.ToString(entityCus["toolcode"]); }
        }
        /// <summary>
        /// 原表字段名：indexnum
        /// 原表字段说明：排序数字，用于最常使用时进行排序
        /// </summary>
        public int Indexnum
        {
            set { entityCus["indexnum"] = value; }
            // An int read through DataConvert.ToInt. This class never reorders entities by it, so
            // any sorting happens elsewhere.
            get { return DataConvert.ToInt(entityCus["indexnum"]); }
        }
        /// <summary>
        /// 原表字段名：modifytime
        /// 原表字段说明：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }
        /// <summary>
        /// 原表字段名：setbyuser
        /// 原表字段说明：是否手动设置
        /// </summary>
        public bool Setbyuser
        {
            set { entityCus["setbyuser"] = value; }
            // The setter stores a bool, but a row loaded from a DataTable may hold a different
            // cell type. The getter passes either to DataConvert.ToBoolean.
            get { return DataConvert.ToBoolean(entityCus["setbyuser"]); }
        }
        /// <summary>
        /// 原表字段名：sszgusername
        /// 原表字段说明：最常使用的用户
        /// </summary>
        public string Sszgusername
        {
            set { entityCus["sszgusername"] = value; }
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Tool_Often Clone()
        {
            // The constructor's fresh store is replaced by entityCus.Clone(). Whether original and
            // copy then share anything depends on EntityCustom.Clone.
            Tool_Often tool_Oft = new Tool_Often();
            tool_Oft.entityCus = this.entityCus.Clone();
            return tool_Oft;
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
        public static string ConnectValuesWithChar(IList<Tool_Often> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for null or empty input without calling ValuesConnectUtil, so callers
            // must check for null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Collects the entities' stores in list order, so the first entity's value comes
                // first in whatever the util joins.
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
        public static string ConnectValuesWithChar(IList<Tool_Often> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',' and keeps every other behaviour of the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion

        #region 把数据库表转换为Tool_Often实体类
        /// <summary>
        /// 把数据库表转换为Tool_Often实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Tool_Often类，对应数据库表的一行</returns>
        public static IList<Tool_Often> TransDataTableToEntityList(DataTable dt)
        {
            // Starts empty and is returned as is for a table with no rows. A null dt throws
            // NullReferenceException when dt.Rows is read.
            IList<Tool_Often> tool_OftList = new List<Tool_Often>();
            Tool_Often tool_Oft = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tool_Oft = new Tool_Often();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by ColumnName, including ones without a property here.
                    // Properties whose column is missing stay unset.
                    tool_Oft.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                tool_OftList.Add(tool_Oft);
            }
            return tool_OftList;
        }
        #endregion
    }
}
