/*
 * Same keyed-bag wrapper pattern as the auto-reply record, here constructed with "dd_AutoReplyUse"
 * and exposing only id, isUse and userId. Rows from a DataTable become instances column by column,
 * and a list can be joined on one field through ValuesConnectUtil.
 */
namespace KfBrowser
{
    using Renrafen.CommonUtil;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class AutoReplyUseEntity : BaseEntity
    {
        /// <summary>
        /// Backing store read and written by string key. A column loaded from a DataTable reaches a
        /// property only if its name equals that property's key.
        /// </summary>
        private EntityCustom entityCus;

        public AutoReplyUseEntity()
        {
            this.entityCus = new EntityCustom("dd_AutoReplyUse");
        }

        public AutoReplyUseEntity Clone()
        {
            return new AutoReplyUseEntity { entityCus = this.entityCus.Clone() };
        }

        public static string ConnectValuesWithChar(IList<AutoReplyUseEntity> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // An empty or null list returns null rather than an empty string.
            if ((list == null) || (list.Count <= 0))
            {
                return null;
            }
            // Each entity is unwrapped to its bag in list order because ValuesConnectUtil takes
            // EntityCustom items.
            IList<EntityCustom> list2 = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list2.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(list2, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<AutoReplyUseEntity> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma and passes the other arguments through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<AutoReplyUseEntity> TransDataTableToEntityList(DataTable dt)
        {
            IList<AutoReplyUseEntity> list = new List<AutoReplyUseEntity>();
            AutoReplyUseEntity item = null;
            // dt must not be null. Zero rows produce an empty list, one entity per row otherwise.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new AutoReplyUseEntity();
                foreach (DataColumn column in dt.Columns)
                {
                    // All columns are stored, even ones without a matching property.
                    item.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(item);
            }
            return list;
        }

        public override Renrafen.CommonUtil.EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

        public int Id
        {
            get
            {
                return DataConvert.ToInt(this.entityCus["id"]);
            }
            set
            {
                this.entityCus["id"] = value;
            }
        }

        public bool IsUse
        {
            get
            {
                return DataConvert.ToBoolean(this.entityCus["isUse"]);
            }
            set
            {
                this.entityCus["isUse"] = value;
            }
        }

        public string UserId
        {
            get
            {
                return DataConvert.ToString(this.entityCus["userId"]);
            }
            set
            {
                this.entityCus["userId"] = value;
            }
        }
    }
}
