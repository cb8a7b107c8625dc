/*
 * Wraps one row of sys_user, whose properties read and write keys of one EntityCustom bag; the
 * same Clone, join and table-loading helpers as the other records work on that bag.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
	public class Sys_user : BaseEntity
	{
		private EntityCustom entityCus = null;
		public Sys_user() {
			entityCus = new EntityCustom("sys_user");		
		}
		public override EntityCustom EntityCustom {
			get {
				return entityCus;
			}
		}

		/// <summary>
		/// Getters pass the stored value through DataConvert and setters store it as given;
		/// Password keeps whatever string was set, with no change made here.
		/// </summary>
		public int Id{
			get{ return DataConvert.ToInt(entityCus["id"]);  }
			set{ entityCus["id"] = value; }
		}
		public string Username{
			get{ return DataConvert.ToString(entityCus["username"]);  }
			set{ entityCus["username"] = value; }
		}
		public bool AutoLogin{
			get{ return DataConvert.ToBoolean(entityCus["autologin"]);  }
			set{ entityCus["autologin"] = value; }
		}
		public string Password{
			get{ return DataConvert.ToString(entityCus["password"]);  }
			set{ entityCus["password"] = value; }
		}
		public DateTime Latestlogintime{
			get{ return DataConvert.ToDateTime(entityCus["latestlogintime"]);  }
			set{ entityCus["latestlogintime"] = value; }
		}
		public bool Rememberpwd{
			get{ return DataConvert.ToBoolean(entityCus["rememberpwd"]);  }
			set{ entityCus["rememberpwd"] = value; }
		}

		/// <summary>
		/// Swaps the new instance's bag for entityCus.Clone().
		/// </summary>
		public Sys_user Clone() {
			Sys_user entyCloned = new Sys_user();
			entyCloned.entityCus = entityCus.Clone();
			return entyCloned;
		}

		public static string ConnectValuesWithChar(IList<Sys_user> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
			// A null or empty list gives null, not an empty string.
			if(list==null||list.Count<=0){
				return null;
			}
			IList<EntityCustom> cusList = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++) {
				cusList.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(cusList,fieldName,connectChar,wrapCharType,trim);
		}
		
		/// <summary>
		/// Comma-separated form of the call above.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_user> list, string fieldName, WrapCharType wrapCharType, bool trim) {
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		/// Creates one user per row in row order, each column stored under its name; an empty table
		/// gives an empty list.
		/// </summary>
		public static IList<Sys_user> TransDataTableToEntityList(DataTable dt) {
			IList<Sys_user> list = new List<Sys_user>();
			Sys_user entiTmp = null;
			for (int i = 0; i < dt.Rows.Count; i++) {
				entiTmp = new Sys_user();
				foreach(DataColumn dc in dt.Columns){
					entiTmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(entiTmp);
			}
			return list;
		}

    }
}
