/*
 * Wraps one row of the sys_msgRead table with two typed columns, msgid and readtime, stored in one
 * EntityCustom, and offers static helpers that collect the EntityCustom of each entity in a list
 * and let ValuesConnectUtil join a named field.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_msgRead
    /// </summary>
    public class Sys_msgRead : BaseEntity
    {
        /// <summary>
        /// Set once in the constructor; the EntityCustom override returns this instance.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_msgRead()
        {
            entityCus = new EntityCustom("sys_msgRead");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        /// <summary>
        /// No id column is mapped here; Msgid, stored under msgid, is the only int property.
        /// </summary>
        public int Msgid
        {
            get { return DataConvert.ToInt(entityCus["msgid"]); }
            set { entityCus["msgid"] = value; }
        }

        /// <summary>
        /// Read back through DataConvert.ToDateTime; the setter writes the DateTime unchanged.
        /// </summary>
        public DateTime Readtime
        {
            get { return DataConvert.ToDateTime(entityCus["readtime"]); }
            set { entityCus["readtime"] = value; }
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将实体链表的指定字段使用连接符号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_msgRead> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null before the helper is called.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityValuesList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityValuesList.Add(list[i].EntityCustom);
            }
            // All joining, wrapping and trimming is done by ValuesConnectUtil with the given
            // arguments.
            return ValuesConnectUtil.ConnectValuesWithChar(entityValuesList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将实体链表的指定字段使用逗号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_msgRead> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated shortcut to the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        #endregion
    }
}
