/*
 * Declares the presenter contract for the goods list screen. It covers Start and Dispose,
 * pass-through saves and queries, and remote batch operations. Those operations take positional
 * params object[] arguments and return object.
 */
using System.Collections.Generic;
using CyvoRix.SPGL.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.IPresenter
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
        /// parms[0] is the list of Sp_pddItem to put on sale. The implementation returns a
        /// dictionary of failure messages keyed by commitId.
        /// </summary>
        object OnSale(params object[] parms);

        /// <summary>
        /// Takes the same arguments as OnSale and returns the same kind of failure dictionary.
        /// </summary>
        object OffSale(params object[] parms);

        /// <summary>
        /// 删除商品，parms为商品列表、mall_id、creator、creator_id
        /// </summary>
        object DelGoods(params object[] parms);

        object EditGoodNames(params object[] parms);

        /// <summary>
        /// 带进度窗口上传修改过的商品标题
        /// </summary>
        object EditGoodNames(List<Sp_pddItem> selectGoodList);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName, int editStatus);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, int editStatus);

        Sp_pddItem UpdateItem(Sp_pddItem item);

        void SetTextMessage(int currentIndex, string info);
    }
}
