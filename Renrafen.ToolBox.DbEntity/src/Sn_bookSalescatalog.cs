/*
 * Wraps one row of the sn_bookSalescatalog table with three typed properties over one
 * EntityCustom, plus static helpers that gather the EntityCustom of every entity in a list and
 * pass them to ValuesConnectUtil to join one field's values.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sn_bookSalescatalog
    /// </summary>
    public class Sn_bookSalescatalog : BaseEntity
    {
        /// <summary>
        /// Created once per instance in the constructor; the EntityCustom property returns this
        /// same object, so the helpers see any values set through the properties.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sn_bookSalescatalog()
        {
            entityCus = new EntityCustom("sn_bookSalescatalog");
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

        /// <summary>
        /// The column key here is camel-cased shopId, unlike the lowercase shopid key of other
        /// entities, so keep it as written.
        /// </summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        public string SalesCatalogCode
        {
            get { return DataConvert.ToString(entityCus["salesCatalogCode"]); }
            set { entityCus["salesCatalogCode"] = value; }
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
        public static string ConnectValuesWithChar(IList<Sn_bookSalescatalog> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input short-circuits to null, so ValuesConnectUtil is only reached
            // with at least one entity.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // The loop keeps index order; with two entities the helper gets a two-item list, the
            // first entity's EntityCustom first.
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
        public static string ConnectValuesWithChar(IList<Sn_bookSalescatalog> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma overload: it forwards with ',' and keeps the null-on-empty rule.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        #endregion
    }
}
