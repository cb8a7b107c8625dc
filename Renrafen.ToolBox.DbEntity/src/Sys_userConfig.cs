/*
 * Wraps one row of sys_userConfig, holding Configkey and Configvalue strings alongside
 * Sectiongroup, Sectionname, Remark and Sszgusername. Every property reads or writes one key of a
 * private EntityCustom bag, and the static helpers load bags from a DataTable or join one field
 * across a list.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
	public class Sys_userConfig : BaseEntity
	{
		/// <summary>
		/// Sole state of the record; Clone replaces it on the copy.
		/// </summary>
		private EntityCustom entityCus = null;
		public Sys_userConfig() {
			entityCus = new EntityCustom("sys_userConfig");		
		}
		public override EntityCustom EntityCustom {
			get {
				return entityCus;
			}
		}

		/// <summary>
		/// Each getter converts through DataConvert and each setter stores the raw value, so
		/// Configvalue reads back as a string whatever type was stored.
		/// </summary>
		public int Id{
			get{ return DataConvert.ToInt(entityCus["id"]);  }
			set{ entityCus["id"] = value; }
		}
		public string Sectiongroup{
			get{ return DataConvert.ToString(entityCus["sectiongroup"]);  }
			set{ entityCus["sectiongroup"] = value; }
		}
		public string Sectionname{
			get{ return DataConvert.ToString(entityCus["sectionname"]);  }
			set{ entityCus["sectionname"] = value; }
		}
		public string Configkey{
			get{ return DataConvert.ToString(entityCus["configkey"]);  }
			set{ entityCus["configkey"] = value; }
		}
		public string Configvalue{
			get{ return DataConvert.ToString(entityCus["configvalue"]);  }
			set{ entityCus["configvalue"] = value; }
		}
		public string Remark{
			get{ return DataConvert.ToString(entityCus["remark"]);  }
			set{ entityCus["remark"] = value; }
		}
		public string Sszgusername{
			get{ return DataConvert.ToString(entityCus["sszgusername"]);  }
			set{ entityCus["sszgusername"] = value; }
		}

		/// <summary>
		/// The copy keeps entityCus.Clone() instead of the bag its constructor created.
		/// </summary>
		public Sys_userConfig Clone() {
			Sys_userConfig entyCloned = new Sys_userConfig();
			entyCloned.entityCus = entityCus.Clone();
			return entyCloned;
		}

		public static string ConnectValuesWithChar(IList<Sys_userConfig> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
			// A null or empty list returns null before ValuesConnectUtil is reached.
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
		/// Fixes the separator to ','.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_userConfig> list, string fieldName, WrapCharType wrapCharType, bool trim) {
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		/// Creates one setting per row, in row order; column values go in under their column names
		/// unconverted, and a null table throws on dt.Rows.
		/// </summary>
		public static IList<Sys_userConfig> TransDataTableToEntityList(DataTable dt) {
			IList<Sys_userConfig> list = new List<Sys_userConfig>();
			Sys_userConfig entiTmp = null;
			for (int i = 0; i < dt.Rows.Count; i++) {
				entiTmp = new Sys_userConfig();
				foreach(DataColumn dc in dt.Columns){
					entiTmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(entiTmp);
			}
			return list;
		}

    }
}
