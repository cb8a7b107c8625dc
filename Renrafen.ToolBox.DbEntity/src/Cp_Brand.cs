/*
 * Wraps one row of the cp_Brand table: each typed property reads or writes one column value held
 * in a single EntityCustom, converting it with DataConvert on read. The static helpers take a list
 * of these entities, collect each one's EntityCustom in list order and hand the set to
 * ValuesConnectUtil to join one named field; the shorter overload only fixes the separator to a
 * comma.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Cp_Brand
    /// </summary>
    public class Cp_Brand : BaseEntity
    {
        /// <summary>
        /// Holds every column value of this entity; it is created once in the constructor and never
        /// replaced, so all properties share it.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cp_Brand()
        {
            entityCus = new EntityCustom("cp_Brand");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        /// <summary>
        /// The getter and setter of each property must use the same key string, or a value written
        /// would not be the one read back.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        public string BrandCode
        {
            get { return DataConvert.ToString(entityCus["brandCode"]); }
            set { entityCus["brandCode"] = value; }
        }

        public string CategoryCode
        {
            get { return DataConvert.ToString(entityCus["categoryCode"]); }
            set { entityCus["categoryCode"] = value; }
        }

        public string Pid
        {
            get { return DataConvert.ToString(entityCus["pid"]); }
            set { entityCus["pid"] = value; }
        }

        public string Vid
        {
            get { return DataConvert.ToString(entityCus["vid"]); }
            set { entityCus["vid"] = value; }
        }

        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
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
        public static string ConnectValuesWithChar(IList<Cp_Brand> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null rather than an empty string, so callers must check
            // for null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityValuesList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityValuesList.Add(list[i].EntityCustom);
            }
            // Joining is left entirely to ValuesConnectUtil; with three brands it receives three
            // EntityCustom objects in the list's order.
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
        public static string ConnectValuesWithChar(IList<Cp_Brand> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload with ',' as the separator, so a null or empty list still
            // gives null.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        #endregion
    }
}
