/*
 * Holds one row of the sys_uploadOperate table as a typed object: every property reads and writes
 * one key of a single EntityCustom bag, so the bag, not the properties, is the record's real
 * state. Rows come in through TransDataTableToEntityList, which creates an empty entity per row
 * and pours each column into its bag. Clone copies a bag into a new entity, and
 * ConnectValuesWithChar hands a list's bags to ValuesConnectUtil to join one field's values into a
 * string. Nothing is validated or reordered here, so Indexnum, Groupindex and the flags keep
 * whatever the source gave.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.DbEntity
{
	public class Sys_uploadOperate : BaseEntity
	{
		/// <summary>
		/// The only state of the entity; all properties and both static helpers go through it, and
		/// Clone replaces it on the copy, which is why it cannot be readonly.
		/// </summary>
		private EntityCustom entityCus = null;
		/// <summary>
		/// Binds a new bag to the table name sys_uploadOperate; every getter and setter relies on
		/// this bag existing.
		/// </summary>
		public Sys_uploadOperate() {
			entityCus = new EntityCustom("sys_uploadOperate");		
		}
		/// <summary>
		/// Exposes the same bag the properties use, so writing through EntityCustom changes what
		/// the properties return and the other way round.
		/// </summary>
		public override EntityCustom EntityCustom {
			get {
				return entityCus;
			}
		}

		/// <summary>
		/// Each property follows one pattern: the getter passes the raw stored value to DataConvert
		/// for its type, and the setter stores the given value unconverted under the same lowercase
		/// key. A property and its key must therefore stay in step when either is renamed.
		/// </summary>
		public int Id{
			get{ return DataConvert.ToInt(entityCus["id"]);  }
			set{ entityCus["id"] = value; }
		}
		public int Sysid{
			get{ return DataConvert.ToInt(entityCus["sysid"]);  }
			set{ entityCus["sysid"] = value; }
		}
		public int Stepid{
			get{ return DataConvert.ToInt(entityCus["stepid"]);  }
			set{ entityCus["stepid"] = value; }
		}
		public int Operatecontentid{
			get{ return DataConvert.ToInt(entityCus["operatecontentid"]);  }
			set{ entityCus["operatecontentid"] = value; }
		}
		public string Name{
			get{ return DataConvert.ToString(entityCus["name"]);  }
			set{ entityCus["name"] = value; }
		}
		public int Indexnum{
			get{ return DataConvert.ToInt(entityCus["indexnum"]);  }
			set{ entityCus["indexnum"] = value; }
		}
		public int Operatetype{
			get{ return DataConvert.ToInt(entityCus["operatetype"]);  }
			set{ entityCus["operatetype"] = value; }
		}
		public bool Manualchangeopestate{
			get{ return DataConvert.ToBoolean(entityCus["manualchangeopestate"]);  }
			set{ entityCus["manualchangeopestate"] = value; }
		}
		public string Frame{
			get{ return DataConvert.ToString(entityCus["frame"]);  }
			set{ entityCus["frame"] = value; }
		}
		public string Cssselection{
			get{ return DataConvert.ToString(entityCus["cssselection"]);  }
			set{ entityCus["cssselection"] = value; }
		}
		public string Defaultvalue{
			get{ return DataConvert.ToString(entityCus["defaultvalue"]);  }
			set{ entityCus["defaultvalue"] = value; }
		}
		public DateTime Modifytime{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]);  }
			set{ entityCus["modifytime"] = value; }
		}
		public int Del{
			get{ return DataConvert.ToInt(entityCus["del"]);  }
			set{ entityCus["del"] = value; }
		}
		public bool Gotootherstep{
			get{ return DataConvert.ToBoolean(entityCus["gotootherstep"]);  }
			set{ entityCus["gotootherstep"] = value; }
		}
		public int Uploaddatatype{
			get{ return DataConvert.ToInt(entityCus["uploaddatatype"]);  }
			set{ entityCus["uploaddatatype"] = value; }
		}
		public bool Fixexist{
			get{ return DataConvert.ToBoolean(entityCus["fixexist"]);  }
			set{ entityCus["fixexist"] = value; }
		}
		public bool Keyinselected{
			get{ return DataConvert.ToBoolean(entityCus["keyinselected"]);  }
			set{ entityCus["keyinselected"] = value; }
		}
		public int Pos{
			get{ return DataConvert.ToInt(entityCus["pos"]);  }
			set{ entityCus["pos"] = value; }
		}
		public string Property{
			get{ return DataConvert.ToString(entityCus["property"]);  }
			set{ entityCus["property"] = value; }
		}
		public string Prefix{
			get{ return DataConvert.ToString(entityCus["prefix"]);  }
			set{ entityCus["prefix"] = value; }
		}
		public string Suffix{
			get{ return DataConvert.ToString(entityCus["suffix"]);  }
			set{ entityCus["suffix"] = value; }
		}
		public int Parentopeid{
			get{ return DataConvert.ToInt(entityCus["parentopeid"]);  }
			set{ entityCus["parentopeid"] = value; }
		}
		public int Deselementpos{
			get{ return DataConvert.ToInt(entityCus["deselementpos"]);  }
			set{ entityCus["deselementpos"] = value; }
		}
		public int Finishfollowbrother{
			get{ return DataConvert.ToInt(entityCus["finishfollowbrother"]);  }
			set{ entityCus["finishfollowbrother"] = value; }
		}
		public bool Waittoexcother{
			get{ return DataConvert.ToBoolean(entityCus["waittoexcother"]);  }
			set{ entityCus["waittoexcother"] = value; }
		}
		public int Custompos{
			get{ return DataConvert.ToInt(entityCus["custompos"]);  }
			set{ entityCus["custompos"] = value; }
		}
		public string Customerrinfo{
			get{ return DataConvert.ToString(entityCus["customerrinfo"]);  }
			set{ entityCus["customerrinfo"] = value; }
		}
		public bool Needreplacepro{
			get{ return DataConvert.ToBoolean(entityCus["needreplacepro"]);  }
			set{ entityCus["needreplacepro"] = value; }
		}
		public string Replaceproname{
			get{ return DataConvert.ToString(entityCus["replaceproname"]);  }
			set{ entityCus["replaceproname"] = value; }
		}
		public string Replaceprotext{
			get{ return DataConvert.ToString(entityCus["replaceprotext"]);  }
			set{ entityCus["replaceprotext"] = value; }
		}
		public bool Needreplaceevent{
			get{ return DataConvert.ToBoolean(entityCus["needreplaceevent"]);  }
			set{ entityCus["needreplaceevent"] = value; }
		}
		public string Replaceeventname{
			get{ return DataConvert.ToString(entityCus["replaceeventname"]);  }
			set{ entityCus["replaceeventname"] = value; }
		}
		public string Replaceeventmethod{
			get{ return DataConvert.ToString(entityCus["replaceeventmethod"]);  }
			set{ entityCus["replaceeventmethod"] = value; }
		}
		public int Keytype{
			get{ return DataConvert.ToInt(entityCus["keytype"]);  }
			set{ entityCus["keytype"] = value; }
		}
		public string Keycustom{
			get{ return DataConvert.ToString(entityCus["keycustom"]);  }
			set{ entityCus["keycustom"] = value; }
		}
		public int Inonetrwithope{
			get{ return DataConvert.ToInt(entityCus["inonetrwithope"]);  }
			set{ entityCus["inonetrwithope"] = value; }
		}
		public bool Gatherfromparent{
			get{ return DataConvert.ToBoolean(entityCus["gatherfromparent"]);  }
			set{ entityCus["gatherfromparent"] = value; }
		}
		public int Parentlevels{
			get{ return DataConvert.ToInt(entityCus["parentlevels"]);  }
			set{ entityCus["parentlevels"] = value; }
		}
		public bool Gatheraccordingindex{
			get{ return DataConvert.ToBoolean(entityCus["gatheraccordingindex"]);  }
			set{ entityCus["gatheraccordingindex"] = value; }
		}
		public bool Isexcrs{
			get{ return DataConvert.ToBoolean(entityCus["isexcrs"]);  }
			set{ entityCus["isexcrs"] = value; }
		}
		public string Judgecondition{
			get{ return DataConvert.ToString(entityCus["judgecondition"]);  }
			set{ entityCus["judgecondition"] = value; }
		}
		public bool Isfinishwhenerr{
			get{ return DataConvert.ToBoolean(entityCus["isfinishwhenerr"]);  }
			set{ entityCus["isfinishwhenerr"] = value; }
		}
		public bool Isfinishwhensuc{
			get{ return DataConvert.ToBoolean(entityCus["isfinishwhensuc"]);  }
			set{ entityCus["isfinishwhensuc"] = value; }
		}
		public bool Gatherwithregular{
			get{ return DataConvert.ToBoolean(entityCus["gatherwithregular"]);  }
			set{ entityCus["gatherwithregular"] = value; }
		}
		public int Groupindex{
			get{ return DataConvert.ToInt(entityCus["groupindex"]);  }
			set{ entityCus["groupindex"] = value; }
		}

		/// <summary>
		/// Builds a new entity, then swaps the bag its constructor made for entityCus.Clone(); the
		/// private field of the copy is reachable here because it belongs to the same class.
		/// </summary>
		public Sys_uploadOperate Clone() {
			Sys_uploadOperate entyCloned = new Sys_uploadOperate();
			entyCloned.entityCus = entityCus.Clone();
			return entyCloned;
		}

		/// <summary>
		/// Joins the values of one field across the list: each entity's bag is collected in list
		/// order, and ValuesConnectUtil does the joining with connectChar, wrapCharType and trim.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_uploadOperate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
			// A null or empty list returns null rather than an empty string, so callers must check
			// before using the result.
			if(list==null||list.Count<=0){
				return null;
			}
			IList<EntityCustom> cusList = new List<EntityCustom>();
			// A null element in the list throws NullReferenceException on list[i].
			for (int i = 0; i < list.Count; i++) {
				cusList.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(cusList,fieldName,connectChar,wrapCharType,trim);
		}
		
		/// <summary>
		/// Shorthand that fixes the separator to a comma, so a call with fieldName "id" becomes the
		/// five-argument call with ','.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_uploadOperate> list, string fieldName, WrapCharType wrapCharType, bool trim) {
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		/// Turns a table into entities, one per row in row order; an empty table gives an empty
		/// list, not null, and a null table throws on dt.Rows.
		/// </summary>
		public static IList<Sys_uploadOperate> TransDataTableToEntityList(DataTable dt) {
			IList<Sys_uploadOperate> list = new List<Sys_uploadOperate>();
			Sys_uploadOperate entiTmp = null;
			for (int i = 0; i < dt.Rows.Count; i++) {
				entiTmp = new Sys_uploadOperate();
				// Every column is copied under its own ColumnName, including DBNull.Value from
				// empty cells, so the properties only find values when the table's column names
				// match their keys.
				foreach(DataColumn dc in dt.Columns){
					entiTmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(entiTmp);
			}
			return list;
		}

    }
}
