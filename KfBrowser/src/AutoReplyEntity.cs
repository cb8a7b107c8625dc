/*
 * Wraps a string-keyed EntityCustom bag as a typed auto-reply record: each property reads or
 * writes one key in that bag, and values are converted through DataConvert on read. DataTable rows
 * are copied column by column into new instances. A list of instances can be joined into one
 * delimited string of a single field by handing their bags to ValuesConnectUtil.
 */
namespace KfBrowser
{
    using Renrafen.CommonUtil;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class AutoReplyEntity : BaseEntity
    {
        /// <summary>
        /// Backing bag for every property. A DataTable column only shows through a property when
        /// its name matches that property's key ("id", "isUse", "keyWord", "message", "userId").
        /// </summary>
        private EntityCustom entityCus;

        public AutoReplyEntity()
        {
            this.entityCus = new EntityCustom("dd_AutoReply");
        }

        /// <summary>
        /// The copy holds whatever EntityCustom.Clone returns, so how much it shares with this
        /// instance depends on that method.
        /// </summary>
        public AutoReplyEntity Clone()
        {
            return new AutoReplyEntity { entityCus = this.entityCus.Clone() };
        }

        public static string ConnectValuesWithChar(IList<AutoReplyEntity> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null, not an empty string, so callers must test for
            // null.
            if ((list == null) || (list.Count <= 0))
            {
                return null;
            }
            // ValuesConnectUtil works on bags rather than on this type, so each entity is
            // unwrapped in list order.
            IList<EntityCustom> list2 = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list2.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(list2, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<AutoReplyEntity> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma overload, so with two entities their values come out separated by ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<AutoReplyEntity> TransDataTableToEntityList(DataTable dt)
        {
            IList<AutoReplyEntity> list = new List<AutoReplyEntity>();
            AutoReplyEntity item = null;
            // dt is dereferenced without a check, so it must not be null. A table with zero rows
            // gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new AutoReplyEntity();
                // Every column is copied under its own name, including columns no property reads.
                foreach (DataColumn column in dt.Columns)
                {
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

        public string KeyWord
        {
            get
            {
                return DataConvert.ToString(this.entityCus["keyWord"]);
            }
            set
            {
                this.entityCus["keyWord"] = value;
            }
        }

        public string Message
        {
            get
            {
                return DataConvert.ToString(this.entityCus["message"]);
            }
            set
            {
                this.entityCus["message"] = value;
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
