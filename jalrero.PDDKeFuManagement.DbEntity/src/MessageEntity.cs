/*
 * Represents one row of the "message" table as an entity. Its id, text and read flag are kept in
 * an EntityCustom keyed by column name rather than in fields. Getters convert the stored object
 * with DataConvert on each read, and setters write the value back under the same key. Static
 * helpers work on lists: one joins a single field's values across entities, and the other builds
 * one entity per DataTable row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PDDKeFuManagement.DbEntity
{
    /// <summary>
    /// message:Entity
    /// </summary>
	[Serializable]
	public class MessageEntity : BaseEntity
	{
	    public MessageEntity()
		{
            // The table name given here belongs to the store; every property below reads and
            // writes through it.
            entityCus = new EntityCustom("message");
		}

        private EntityCustom entityCus;
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }
        
        /// <summary>
        /// 属性：id
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性：message
        /// </summary>
        public string Message
        {
            get { return DataConvert.ToString(entityCus["message"]); }
            set { entityCus["message"] = value; }
        }

        /// <summary>
        /// 属性：isRead
        /// </summary>
        public bool IsRead
        {
            get { return DataConvert.ToBoolean(entityCus["isRead"]); }
            set { entityCus["isRead"] = value; }
        }
        
        
        public MessageEntity Clone()
        {
            MessageEntity temp = new MessageEntity();
            // Clone builds a fresh entity and swaps in a cloned store, replacing the one the
            // constructor made.
            temp.entityCus = this.entityCus.Clone();
            return temp;
        }
        
        #region 静态方法
        public static string ConnectValuesWithChar(IList<MessageEntity> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null and empty lists both return null, not an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            
            IList <EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<MessageEntity> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<MessageEntity> TransDataTableToEntityList(DataTable dt)
        {
            IList<MessageEntity> list = new List<MessageEntity>();
            MessageEntity obj = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                obj = new MessageEntity();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, even columns no property reads;
                    // an empty table yields an empty list.
                    obj.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(obj);
            }
            
            return list;
        }
        #endregion
	}
}
