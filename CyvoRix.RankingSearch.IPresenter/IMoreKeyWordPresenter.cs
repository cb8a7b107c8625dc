/*
 * Presenter for picking goods and keywords. One call shows the picker and returns rank rows; the
 * others download or filter a shop's goods and upsert one item.
 */
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IPresenter
{
    public interface IMoreKeyWordPresenter : IPresenterBase
    {
        IList<Sp_pddCategory> ShowPresenter_MoreKeyWord();

        /// <summary>
        /// 下载店铺商品到本地，parms[0]为店铺Id，返回该店铺的本地商品
        /// </summary>
        object DownloadItemsByShopId(params object[] parms);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        Sp_pddItem UpdateItem(Sp_pddItem item);
    }
}
