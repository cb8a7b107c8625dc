/*
 * Wraps one row of a shop's after-sale shipping keywords in a single EntityCustom store keyed by
 * column name. Typed properties convert on read through DataConvert and write raw values back.
 * Instances come from TransDataTableToEntityList or Clone, and ConnectValuesWithChar joins one
 * field across many records through ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.DbEntity
{
	public  class Sys_ShopAfterSaleShip:BaseEntity
	{
		#region M_EntityCustom & EntityCustom
		
		/// <summary>
		/// Only state of the record; all properties read and write through it.
		/// </summary>
		private EntityCustom entityCus;
		
		public Sys_ShopAfterSaleShip()
		{
			// The table-name string here is in mixed case, unlike the lowercase property keys.
			entityCus = new Renrafen.CommonUtil.EntityCustom("Sys_ShopAfterSaleShip");
		}
		
		public override EntityCustom EntityCustom
		{
			get { return entityCus; }
		}
		
		#endregion

		#region Copy

		public Sys_ShopAfterSaleShip Clone()
		{
			Sys_ShopAfterSaleShip en = new Sys_ShopAfterSaleShip();
		    // The constructor's empty store is swapped for a clone of this one, so every stored
		    // key carries over.
		    en.entityCus = this.entityCus.Clone();
			return en;
		}
		#endregion
		#region public Property

public int Id{
		get { return DataConvert.ToInt(entityCus["id"]); }
		set { entityCus["id"] = value; }
	}
	public string Name{
		get { return DataConvert.ToString(entityCus["name"]); }
		set { entityCus["name"] = value; }
	}
	public int Shopid{
		get { return DataConvert.ToInt(entityCus["shopid"]); }
		set { entityCus["shopid"] = value; }
	}
	/// <summary>
	/// Keys is held as one string, and nothing shown here splits it into separate keywords.
	/// </summary>
	public string Keys{
		get { return DataConvert.ToString(entityCus["keys"]); }
		set { entityCus["keys"] = value; }
	}
	public DateTime Modifydate{
		get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
		set { entityCus["modifydate"] = value; }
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
		public static string ConnectValuesWithChar(IList<Sys_ShopAfterSaleShip> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// Null or empty input gives null, never an empty string.
			if (list == null || list.Count <= 0)
			{
				return null;
			}
			// List order is kept, so the joined text follows the input order.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopAfterSaleShip> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Uses a comma as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType,trim);
		}

		#endregion

		#region 把DataTable中的数据转换为实体列表

		/// <summary>
		/// 把DataTable中的数据转换为实体列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns>实体集合</returns>
		public static IList<Sys_ShopAfterSaleShip> TransDataTableToEntityList(DataTable dt)
		{
			// An empty table gives an empty list; a null dt throws.
			IList<Sys_ShopAfterSaleShip> list = new List<Sys_ShopAfterSaleShip>();
			Sys_ShopAfterSaleShip entity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Each row gets its own instance and store.
				entity = new Sys_ShopAfterSaleShip();
				foreach (DataColumn dc in dt.Columns)
				{
					// Columns are stored under their names exactly as the table gives them.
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
