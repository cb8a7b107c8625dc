/*
 * Holds one row of sys_uploadStep in a typed wrapper: each property maps to one key of a private
 * EntityCustom bag, reading through DataConvert and writing the raw value.
 * TransDataTableToEntityList fills bags from a DataTable, and Clone duplicates a bag.
 * ConnectValuesWithChar passes the bags to ValuesConnectUtil to join one field into a string.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
	public class Sys_uploadStep : BaseEntity
	{
		/// <summary>
		/// Sole state of the step; Clone overwrites it on the copy, so it cannot be readonly.
		/// </summary>
		private EntityCustom entityCus = null;
		public Sys_uploadStep() {
			entityCus = new EntityCustom("sys_uploadStep");		
		}
		/// <summary>
		/// Returns the live bag, so edits made through it show through the properties.
		/// </summary>
		public override EntityCustom EntityCustom {
			get {
				return entityCus;
			}
		}

		/// <summary>
		/// Getters convert the stored value with DataConvert; setters store the value unconverted
		/// under the same lowercase key.
		/// </summary>
		public int Id{
			get{ return DataConvert.ToInt(entityCus["id"]);  }
			set{ entityCus["id"] = value; }
		}
		public int Sysid{
			get{ return DataConvert.ToInt(entityCus["sysid"]);  }
			set{ entityCus["sysid"] = value; }
		}
		public int Parentid{
			get{ return DataConvert.ToInt(entityCus["parentid"]);  }
			set{ entityCus["parentid"] = value; }
		}
		public int Parentopeid{
			get{ return DataConvert.ToInt(entityCus["parentopeid"]);  }
			set{ entityCus["parentopeid"] = value; }
		}
		public int Contenttype{
			get{ return DataConvert.ToInt(entityCus["contenttype"]);  }
			set{ entityCus["contenttype"] = value; }
		}
		public int Indexnum{
			get{ return DataConvert.ToInt(entityCus["indexnum"]);  }
			set{ entityCus["indexnum"] = value; }
		}
		public string Url{
			get{ return DataConvert.ToString(entityCus["url"]);  }
			set{ entityCus["url"] = value; }
		}
		public bool Urlfullmatch{
			get{ return DataConvert.ToBoolean(entityCus["urlfullmatch"]);  }
			set{ entityCus["urlfullmatch"] = value; }
		}
		public string Name{
			get{ return DataConvert.ToString(entityCus["name"]);  }
			set{ entityCus["name"] = value; }
		}
		public bool Ispub{
			get{ return DataConvert.ToBoolean(entityCus["ispub"]);  }
			set{ entityCus["ispub"] = value; }
		}
		public DateTime Pubtime{
			get{ return DataConvert.ToDateTime(entityCus["pubtime"]);  }
			set{ entityCus["pubtime"] = value; }
		}
		public DateTime Modifytime{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]);  }
			set{ entityCus["modifytime"] = value; }
		}
		public int Del{
			get{ return DataConvert.ToInt(entityCus["del"]);  }
			set{ entityCus["del"] = value; }
		}
		public bool Isend{
			get{ return DataConvert.ToBoolean(entityCus["isend"]);  }
			set{ entityCus["isend"] = value; }
		}
		public int Dataopetype{
			get{ return DataConvert.ToInt(entityCus["dataopetype"]);  }
			set{ entityCus["dataopetype"] = value; }
		}
		public int Overtimedefaultstep{
			get{ return DataConvert.ToInt(entityCus["overtimedefaultstep"]);  }
			set{ entityCus["overtimedefaultstep"] = value; }
		}
		public int Opeaftersteploaded{
			get{ return DataConvert.ToInt(entityCus["opeaftersteploaded"]);  }
			set{ entityCus["opeaftersteploaded"] = value; }
		}
		public bool Downloadframes{
			get{ return DataConvert.ToBoolean(entityCus["downloadframes"]);  }
			set{ entityCus["downloadframes"] = value; }
		}
		public bool Downloadimage{
			get{ return DataConvert.ToBoolean(entityCus["downloadimage"]);  }
			set{ entityCus["downloadimage"] = value; }
		}
		public bool Clearcache{
			get{ return DataConvert.ToBoolean(entityCus["clearcache"]);  }
			set{ entityCus["clearcache"] = value; }
		}

		/// <summary>
		/// The copy's constructor-made bag is replaced by entityCus.Clone().
		/// </summary>
		public Sys_uploadStep Clone() {
			Sys_uploadStep entyCloned = new Sys_uploadStep();
			entyCloned.entityCus = entityCus.Clone();
			return entyCloned;
		}

		/// <summary>
		/// Returns null for a null or empty list; otherwise the bags go to ValuesConnectUtil in
		/// list order, and a null element throws NullReferenceException.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_uploadStep> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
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
		/// Same join, with a comma as the separator.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_uploadStep> list, string fieldName, WrapCharType wrapCharType, bool trim) {
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		/// Produces one step per row, in row order; an empty table yields an empty list, and a null
		/// table throws.
		/// </summary>
		public static IList<Sys_uploadStep> TransDataTableToEntityList(DataTable dt) {
			IList<Sys_uploadStep> list = new List<Sys_uploadStep>();
			Sys_uploadStep entiTmp = null;
			for (int i = 0; i < dt.Rows.Count; i++) {
				entiTmp = new Sys_uploadStep();
				// Each column value, DBNull.Value included, is stored under the column's name
				// without conversion; conversion happens only when a property is read.
				foreach(DataColumn dc in dt.Columns){
					entiTmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(entiTmp);
			}
			return list;
		}

    }
}
