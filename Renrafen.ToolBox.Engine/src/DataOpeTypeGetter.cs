/*
 * Keeps a process-wide cache of data operation type rows loaded from the sys_dataOpeType table and
 * answers lookups against it by content type, operation type, value, code or id. Every public
 * method first calls LoadDataOpeType, which fills the cache on first use, then scans the cached
 * list in order. The methods hand out the shared cached DataOpeType objects, not copies. The load
 * order (contentType, operateType, value, all ascending) decides which row wins when several
 * match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 数据操作类型枚举
	/// </summary>
	public class DataOpeTypeGetter
	{
		/// <summary>
		/// Shared cache that LoadDataOpeType replaces as a whole instead of filling it in place, so
		/// a reader never sees a half-built list.
		/// </summary>
		private static IList<DataOpeType> listDataOpeType = new List<DataOpeType>();

		private static void LoadDataOpeType()
		{
			// Fast path: once the cache holds rows, no query or lock is needed.
			if (listDataOpeType.Count>0)
			{
				return;
			}

			Entity entity = new Entity("sys_dataOpeType");

			// The query runs before the lock is taken, so several threads arriving at once may
			// each query; only the first to pass the inner check installs its result. Only rows
			// with del=0 are read.
			IList<Entity> listDataOpeTypeEntity = entity.FindByWhere("del=0 order by contentType asc,operateType asc,value asc");

			if (listDataOpeType.Count <=0)
			{
				lock (listDataOpeType)
				{
					// Checked again under the lock so a thread that waited does not replace a list
					// another thread already installed.
					if (listDataOpeType.Count <= 0)
					{
						DataOpeType item = null;
						IList<DataOpeType> loaded = new List<DataOpeType>();
						for (int i = 0; i < listDataOpeTypeEntity.Count; i++)
						{
							item = new DataOpeType(listDataOpeTypeEntity[i].GetInt("id")
								, listDataOpeTypeEntity[i].GetInt("contentType")
								, listDataOpeTypeEntity[i].GetString("name")
								, listDataOpeTypeEntity[i].GetString("code")
								, listDataOpeTypeEntity[i].GetInt("value")
								, listDataOpeTypeEntity[i].GetInt("operateType"));

							loaded.Add(item);
						}
						// If the query returned no rows the cache stays empty, and the next call
						// queries the table again.
						listDataOpeType = loaded;
					}
				}
			}
		}

		/// <summary>
		/// 获取指定数据操作类型和操作类型下的数据操作类型列表列表
		/// </summary>
		/// <param name="contentType"></param>
		/// <param name="opeType"></param>
		/// <returns></returns>
		public static IList<Bean> GetListBean(ContentTypeEnum contentType, OpeTypeEnum opeType)
		{
			LoadDataOpeType();

			IList<Bean> list = new List<Bean>();
			for (int i = 0; i < listDataOpeType.Count; i++)
			{
				if (contentType==listDataOpeType[i].ContentType&&opeType==listDataOpeType[i].OpeType)
				{
					// Each bean pairs the row's Name with the text of its Code.
					list.Add(new Bean(listDataOpeType[i].Name, listDataOpeType[i].Code.ToString()));
				}
			}
			return list;
		}

		/// <summary>
		/// 获取指定数据操作类型和操作类型下的数据操作类型列表列表
		/// </summary>
		/// <param name="contentType"></param>
		/// <param name="opeType"></param>
		/// <returns></returns>
		public static IList<DataOpeType> GetList(ContentTypeEnum contentType, OpeTypeEnum opeType)
		{
			LoadDataOpeType();

			IList<DataOpeType> list = new List<DataOpeType>();
			for (int i = 0; i < listDataOpeType.Count; i++)
			{
				if (contentType == listDataOpeType[i].ContentType && opeType == listDataOpeType[i].OpeType)
				{
					list.Add(listDataOpeType[i]);
				}
			}
			return list;
		}

		/// <summary>
		/// 根据操作代码获取数据操作类型
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public static DataOpeType GetDataOpeTypeByCode(string code)
		{
			LoadDataOpeType();

			for (int i = 0; i < listDataOpeType.Count; i++)
			{
				// The match ignores case and surrounding spaces on both sides; code must not be
				// null, because ToLower is called on it.
				if (code.ToLower().Trim() == listDataOpeType[i].Code.ToLower().Trim())
				{
					return listDataOpeType[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 获取指定数据操作类型和操作类型下的第一个数据操作类型
		/// </summary>
		/// <param name="contentType"></param>
		/// <param name="opeType"></param>
		/// <returns>返回值可能为null</returns>
		public static DataOpeType GetFirstDataOpeType(ContentTypeEnum contentType, OpeTypeEnum opeType)
		{
			LoadDataOpeType();

			for (int i = 0; i < listDataOpeType.Count; i++)
			{
				if (contentType == listDataOpeType[i].ContentType && opeType == listDataOpeType[i].OpeType)
				{
					// Because the cache is sorted by value ascending within each content type and
					// operation type, the first match is the row with the smallest value.
					return listDataOpeType[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 根据数据操作类型、操作类型以及数据值、值意义
		/// </summary>
		/// <param name="contentType"></param>
		/// <param name="opeType"></param>
		/// <param name="value">数据值,此情况是int</param>
		/// <returns>返回值可能为null</returns>
		public static DataOpeType GetDataOpeType(ContentTypeEnum contentType, OpeTypeEnum opeType,int value)
		{
			LoadDataOpeType();

			for (int i = 0; i < listDataOpeType.Count; i++)
			{
				// All three keys must match; among duplicate rows the first in load order wins.
				if (contentType == listDataOpeType[i].ContentType&&opeType==listDataOpeType[i].OpeType&&value==listDataOpeType[i].Value)
				{
					return listDataOpeType[i];
				}
			}
			return null;
		}
		/// <summary>
		/// 根据ID值获取数据操作类型枚举值
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static DataOpeType GetDataOpeTypeById(int id)
		{
			LoadDataOpeType();

			for (int i = 0; i < listDataOpeType.Count; i++)
			{
				if (id == listDataOpeType[i].ID)
				{
					return listDataOpeType[i];
				}
			}
			// Unknown ids give null, so callers must check the result.
			return null;
		}
	}
}
