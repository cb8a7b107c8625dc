/*
 * Defines what the order-list views call: lifecycle, local item reads and saves, and remote
 * download, on-sale, off-sale and delete operations.
 */
using System.Collections.Generic;
using CyvoRix.DDSSJ.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.IPresenter
{
    public interface IOrderListPresenter : IPresenterBase
    {
        void Start();

        void Dispose();

        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        /// <summary>
        /// 下载店铺商品，parms[0]为店铺Id
        /// </summary>
        object ReflushItemsByShopId(params object[] parms);

        /// <summary>
        /// The params overloads take their arguments packed in an object array, parms[0] being the
        /// item list, and return the failure dictionary typed as object.
        /// </summary>
        object OnSale(params object[] parms);

        object OnSale(IList<Sp_pddItem> selectGoodList);

        object OffSale(params object[] parms);

        object OffSale(IList<Sp_pddItem> selectGoodList);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName);

        /// <summary>
        /// parms holds the item list, mall id, creator and creator id, in that order.
        /// </summary>
        object DelGoods(params object[] parms);

        object DelGoods(IList<Sp_pddItem> selectGoodList, string mall_id, string creator, string creator_id);

        void SetTextMessage(int currentIndex, string info);
    }
}
