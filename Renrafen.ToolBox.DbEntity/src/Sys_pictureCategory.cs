/*
 * Wraps one row of the sys_pictureCategory table: Id, Shopid, Categoryid and Modifytime each read
 * and write one column in a shared EntityCustom, converted on read through DataConvert. The static
 * helpers gather the EntityCustom of every entity in a list, keeping order, and pass them to
 * ValuesConnectUtil to join one field; the comma overload only fixes the separator.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_pictureCategory
    /// </summary>
    public class Sys_pictureCategory : BaseEntity
    {
        /// <summary>
        /// Every property below goes through this one object; it is created in the constructor and
        /// never reassigned.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_pictureCategory()
        {
            entityCus = new EntityCustom("sys_pictureCategory");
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

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// Categoryid is a string, not an int like Id and Shopid, so its values pass through
        /// DataConvert.ToString.
        /// </summary>
        public string Categoryid
        {
            get { return DataConvert.ToString(entityCus["categoryid"]); }
            set { entityCus["categoryid"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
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
        public static string ConnectValuesWithChar(IList<Sys_pictureCategory> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, so callers must check for null before using the
            // joined string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // With three categories, the helper is handed three EntityCustom objects, first list
            // item first.
            IList<EntityCustom> entityValuesList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityValuesList.Add(list[i].EntityCustom);
            }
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
        public static string ConnectValuesWithChar(IList<Sys_pictureCategory> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Passes ',' as the separator to the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        #endregion
    }
}
