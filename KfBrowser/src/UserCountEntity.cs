/*
 * Wraps a keyed EntityCustom store so the id, userId and count properties read and write through
 * it, converting values with DataConvert on read. Entities come from the constructor, from Clone,
 * or from TransDataTableToEntityList, which fills one per DataTable row. The static
 * ConnectValuesWithChar helpers unwrap entity lists into their stores for ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace KfBrowser
{
	public class UserCountEntity : BaseEntity
	{
		private EntityCustom entityCus;

		
		public UserCountEntity() {
			entityCus = new EntityCustom("userCount");
		}
		
		public override EntityCustom EntityCustom { 
			get{
				return entityCus;
			}	
		}
		
		public int Id
		{
			get {
				return DataConvert.ToInt(entityCus[ "id" ]);
			}
			set {
				entityCus[ "id" ] = value;
			}	
		}
		public string UserId
		{
			get {
				return DataConvert.ToString(entityCus[ "userId" ]);
			}
			set {
				entityCus[ "userId" ] = value;
			}	
		}
		public int Count
		{
			get {
				return DataConvert.ToInt(entityCus[ "count" ]);
			}
			set {
				entityCus[ "count" ] = value;
			}	
		}
		/// <summary>
		/// The clone's own constructor builds a store, which is then replaced by whatever
		/// EntityCustom.Clone returns.
		/// </summary>
		public UserCountEntity Clone(){
			UserCountEntity o = new UserCountEntity();
			o.entityCus = this.entityCus.Clone();
			return o;
		}
		public static string ConnectValuesWithChar(IList<UserCountEntity> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim){
			// A null or empty list yields null without calling ValuesConnectUtil.
			if(list == null || list.Count <= 0){
				return null;
			}
			IList<EntityCustom> listEntity = new List<EntityCustom>();
			for(int i=0; i<list.Count; i++){
				listEntity.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(listEntity, fieldName, connectChar, wrapCharType, trim);
		}
		/// <summary>
		/// Passes a comma as the separator.
		/// </summary>
		public static string ConnectValuesWithChar(IList<UserCountEntity> list, string fieldName, WrapCharType wrapCharType, bool trim){
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}
		public static IList<UserCountEntity> TransDataTableToEntityList(System.Data.DataTable dt) {
			IList<UserCountEntity> list = new List<UserCountEntity>();
			UserCountEntity entity = null;
			// Each row becomes one entity keyed by the column names as the table gives them, so an
			// empty table yields an empty list.
			for(int i=0; i<dt.Rows.Count; i++){
				entity = new UserCountEntity();
				foreach(System.Data.DataColumn column in dt.Columns){
					entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][ column ]);
				}
				list.Add(entity);
			}
			return list;
		}

	}
}
