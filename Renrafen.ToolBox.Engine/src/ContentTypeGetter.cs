/*
 * Maps stored integer ids to ContentTypeEnum values, their member names and their display names.
 * GatherCondition runs its stored contentType column through GetContentType, and DataOpeTypeGetter
 * and GatherConditionGetter filter their caches by these values. The object overloads call
 * DataConvert.ToInt and then reuse the int overload.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	public class ContentTypeGetter
	{
		/// <summary>
		/// 根据标识数据获取内容类型枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static ContentTypeEnum GetContentType(int typeId)
		{
			//遍历内容类型的所有可能枚举值
			Array typeArr = Enum.GetValues(typeof(ContentTypeEnum));
			// Returns the first defined member whose integer value equals typeId.
			foreach (ContentTypeEnum item in typeArr)
			{
				if (typeId == (int)item)
				{
					return item;
				}
			}
			// Unmatched ids fall back to None instead of throwing, so a condition built from a bad
			// stored id is filed under None.
			return ContentTypeEnum.None;
		}

		/// <summary>
		/// 根据数据获取内容类型枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static ContentTypeEnum GetContentType(object typeId)
		{
			int typeValue = Renrafen.CommonUtil.DataConvert.ToInt(typeId);
			return GetContentType(typeValue);
		}

		/// <summary>
		/// 根据数据获取内容类型枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetContentTypeKey(object typeId)
		{
			// Gives the member name through ToString, e.g. "Product", which differs from the
			// display text returned by GetContentNameByEnum.
			return GetContentType(typeId).ToString();
		}

		/// <summary>
		/// 根据数据获取内容类型枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetContentTypeKey(int typeId)
		{
			return GetContentType(typeId).ToString();
		}

		/// <summary>
		/// 根据内容类型枚举值获取字符串名称
		/// </summary>
		/// <param name="contentType"></param>
		/// <returns></returns>
		public static string GetContentNameByEnum(ContentTypeEnum contentType)
		{
			// Each member listed below has a fixed display string, None included, so only values
			// without a case reach the throwing default.
			switch (contentType)
			{
				case ContentTypeEnum.None:
					return "无效数据类型";
				case ContentTypeEnum.LoginSys:
					return "登录";
				case ContentTypeEnum.Product:
					return "商品";
				case ContentTypeEnum.Order:
					return "订单";
				case ContentTypeEnum.DataSort:
					return "商品类目";
				case ContentTypeEnum.BaseData:
					return "地址区域和枚举数据";
				case ContentTypeEnum.SortProperty:
					return "商品类目属性";
				case ContentTypeEnum.ShopSortDownload:
					return "自定义分类";
				case ContentTypeEnum.SpecificPrd:
					return "抓取商品";
				case ContentTypeEnum.AutCode:
					return "授权码";
				case ContentTypeEnum.ShopManageIndexPage:
					return "管理首页";
				case ContentTypeEnum.ShipTemplate:
					return "运费模板";
				case ContentTypeEnum.ProductMessage:
					return "商品留言";
				case ContentTypeEnum.ShopSortView:
					return "查看自定义分类";
				case ContentTypeEnum.DeliveryAddress:
					return "地址库";
				case ContentTypeEnum.BaseData_District:
					return "行政区划";
				case ContentTypeEnum.Complain:
					return "投诉";
				case ContentTypeEnum.Apprise:
					return "评价管理";
				case ContentTypeEnum.AddressManager:
					return "地址库管理";
				case ContentTypeEnum.ShopMessage:
					return "店铺留言";
				case ContentTypeEnum.Logoff:
					return "注销";
				case ContentTypeEnum.HistoryPrd:
					return "历史商品";
				case ContentTypeEnum.ProductState:
					return "商品状态";
				default:
					// Reached by any member added to the enum without a case here, or by an
					// undefined value cast to the enum.
					throw new Exception("未定义类别" + contentType.ToString() + "的名称");
			}
		}
	}
}
