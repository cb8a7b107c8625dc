/*
 * Holds one shop's default settings as an EntityCustom store named sys_ShopDefault, with typed
 * properties that read and write it under fixed lower-case or camel-case keys and convert on read
 * through DataConvert. Lists of these rows are built from a DataTable by column name, copied with
 * Clone, and joined on one field with ConnectValuesWithChar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class Sys_ShopDefault : BaseEntity
    {
        private EntityCustom entityCus;

        public Sys_ShopDefault()
        {
            entityCus = new EntityCustom("sys_ShopDefault");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性成员

        /// <summary>
        /// ID号
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 商城ID号
        /// </summary>
        public int Shopid
        {
            // The key shopid matches Sp_pddItem's key for its shop id, not the shopId spelling in
            // Sp_pddQueryRecord.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 商城名
        /// </summary>
        public string Shopname
        {
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }

        /// <summary>
        /// Stored as an integer id, not as address text.
        /// </summary>
        public int deliveryAddressId
        {
            get { return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
            set { entityCus["deliveryAddressId"] = value; }
        }

        public string Peopleinfo
        {
            get { return DataConvert.ToString(entityCus["peopleinfo"]); }
            set { entityCus["peopleinfo"] = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime Modifytime
        {
            // The key modifytime is all lower case, unlike modifyTime in Sp_pddQueryRecord and
            // Sp_pddCategory.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        #endregion


        /// <summary>
        /// Replaces the empty store made by the constructor with a clone of this one.
        /// </summary>
        public Sys_ShopDefault Clone()
        {
            Sys_ShopDefault obj = new Sys_ShopDefault();
            obj.entityCus = entityCus.Clone();
            return obj;
        }

        /// <summary>
        /// Null or empty input returns null, not an empty string. Otherwise the stores are passed
        /// in list order to ValuesConnectUtil, which joins the named field with connectChar.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> objList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                objList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(objList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Uses a comma as separator and keeps the null result for an empty list.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Makes one object per row in row order and copies every column by its name. An empty
        /// table gives an empty list, and a null table throws at dt.Rows.
        /// </summary>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sys_ShopDefault> objList = new List<Sys_ShopDefault>();
            Sys_ShopDefault item = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new Sys_ShopDefault();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    item.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                objList.Add(item);
            }
            return objList;
        }
    }
}
