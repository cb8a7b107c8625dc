/*
 * Wraps one row of the ship-template label table in a single EntityCustom store whose values are
 * keyed by lowercase column names. Each property getter converts the stored value through
 * DataConvert, and each setter writes the raw value back under the same key, so the store is the
 * only state. TransDataTableToEntityList fills new instances column by column from a DataTable.
 * Clone copies the store into a fresh instance. ConnectValuesWithChar passes the stores of a list
 * to ValuesConnectUtil to join one field into text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
//模板打印明细
namespace Renrafen.ToolBox.DbEntity
{
	public  class Sys_shipTemplateLable:BaseEntity
	{
		#region M_EntityCustom & EntityCustom
		
		/// <summary>
		/// Single backing store for every property; the constructor always sets it, and Clone
		/// replaces it on the new instance.
		/// </summary>
		private EntityCustom entityCus;
		
		public Sys_shipTemplateLable()
		{
			// The store is created with the table-name string shown and is exposed to BaseEntity
			// through the EntityCustom override below.
			entityCus = new Renrafen.CommonUtil.EntityCustom("sys_shipTemplateLable");
		}
		
		public override EntityCustom EntityCustom
		{
			get { return entityCus; }
		}
		
		#endregion

		#region Copy

		public Sys_shipTemplateLable Clone()
		{
			Sys_shipTemplateLable en = new Sys_shipTemplateLable();
		    // The store the new instance built in its constructor is discarded and replaced by a
		    // clone of this one, so the copy carries every key this instance holds, including keys
		    // no property maps.
		    en.entityCus = this.entityCus.Clone();
			return en;
		}
		#endregion
		#region public Property

public int Id{
		// Getters convert on every read and cache nothing, so a value written straight into the
		// store is seen by the next read.
		get { return DataConvert.ToInt(entityCus["id"]); }
		set { entityCus["id"] = value; }
	}
	public int Sys_shiptemplate_id{
		get { return DataConvert.ToInt(entityCus["sys_shiptemplate_id"]); }
		set { entityCus["sys_shiptemplate_id"] = value; }
	}
	public string Name{
		get { return DataConvert.ToString(entityCus["name"]); }
		set { entityCus["name"] = value; }
	}
	public bool Fontbold{
		get { return DataConvert.ToBoolean(entityCus["fontbold"]); }
		set { entityCus["fontbold"] = value; }
	}
	public int Fontcharset{
		get { return DataConvert.ToInt(entityCus["fontcharset"]); }
		set { entityCus["fontcharset"] = value; }
	}
	public string Fontcolorrgb{
		get { return DataConvert.ToString(entityCus["fontcolorrgb"]); }
		set { entityCus["fontcolorrgb"] = value; }
	}
	public int Fontheight{
		get { return DataConvert.ToInt(entityCus["fontheight"]); }
		set { entityCus["fontheight"] = value; }
	}
	public bool Fontitalic{
		get { return DataConvert.ToBoolean(entityCus["fontitalic"]); }
		set { entityCus["fontitalic"] = value; }
	}
	public string Fontname{
		get { return DataConvert.ToString(entityCus["fontname"]); }
		set { entityCus["fontname"] = value; }
	}
	public bool Fontstrikeout{
		get { return DataConvert.ToBoolean(entityCus["fontstrikeout"]); }
		set { entityCus["fontstrikeout"] = value; }
	}
	public bool Fontunderline{
		get { return DataConvert.ToBoolean(entityCus["fontunderline"]); }
		set { entityCus["fontunderline"] = value; }
	}
	public string Location{
		get { return DataConvert.ToString(entityCus["location"]); }
		set { entityCus["location"] = value; }
	}
	/// <summary>
	/// 标签大小
	/// </summary>
	public string Labelsize{
		get { return DataConvert.ToString(entityCus["labelsize"]); }
		set { entityCus["labelsize"] = value; }
	}
	public bool Show{
		get { return DataConvert.ToBoolean(entityCus["show"]); }
		set { entityCus["show"] = value; }
	}
	public bool Isbase{
		get { return DataConvert.ToBoolean(entityCus["isbase"]); }
		set { entityCus["isbase"] = value; }
	}
	public DateTime Modifytime{
		get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
		set { entityCus["modifytime"] = value; }
	}
	/// <summary>
	/// Del is held as an int, unlike the bool flags Show and Isbase, so callers compare it as a
	/// number.
	/// </summary>
	public int Del{
		get { return DataConvert.ToInt(entityCus["del"]); }
		set { entityCus["del"] = value; }
	}
	public string Remark{
		get { return DataConvert.ToString(entityCus["remark"]); }
		set { entityCus["remark"] = value; }
	}
	#endregion
	
		#region 扩展功能
		
		#region 把Entity集合列表中的某属性，以连接字符的形式返回值

		/// <summary>
		///  把Entity集合列表中的某属性，以连接字符的形式返回值
		/// </summary>
		/// <param name="list">Entity的集合</param>
		/// <param name="fieldName">属性名</param >
		/// <param name="connectChar">连接字符</param>
		/// <param name="wrapCharType">把每个值包装成什么符号</param>
		/// <param name="trim">需不需要trim</param>
		/// <returns>Item List</returns>
		public static string ConnectValuesWithChar(IList<Sys_shipTemplateLable> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null list and an empty list both give null, not an empty string, so callers must
			// test for null before using the result.
			if (list == null || list.Count <= 0)
			{
				return null;
			}
			// Stores are gathered in list order, so the joined text follows the order of the input
			// list.
			IList<Renrafen.CommonUtil.EntityCustom> cList = new List<Renrafen.CommonUtil.EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				cList.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(cList, fieldName, connectChar, wrapCharType,trim);
		}

		/// <summary>
		///  把Entity集合列表中的某属性，以连接字符的形式返回值
		/// </summary>
		/// <param name="list">Entity的集合</param>
		/// <param name="fieldName">属性名</param >
		/// <param name="wrapCharType">把每个值包装成什么符号</param>
		/// <param name="trim">需不需要trim</param>
		/// <returns>Item List</returns>
		public static string ConnectValuesWithChar(IList<Sys_shipTemplateLable> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Same as the fuller overload, with the separator fixed to a comma.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType,trim);
		}

		#endregion

		#region 把DataTable中的数据转换为实体列表

		/// <summary>
		/// 把DataTable中的数据转换为实体列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns>实体集合</returns>
		public static IList<Sys_shipTemplateLable> TransDataTableToEntityList(DataTable dt)
		{
			// An empty table gives an empty list, never null; a null dt throws as soon as Rows is
			// read.
			IList<Sys_shipTemplateLable> list = new List<Sys_shipTemplateLable>();
			Sys_shipTemplateLable entity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// A new instance is made for each row, so list entries never share a store even
				// though the variable is reused.
				entity = new Sys_shipTemplateLable();
				foreach (DataColumn dc in dt.Columns)
				{
					// Every column is copied under its ColumnName as given, even columns no
					// property reads; properties look up fixed lowercase keys, so a column is only
					// visible through a property if the store matches its name to that key.
					entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(entity);
			}
			return list;
		}
		#endregion
		#endregion

	}
}
