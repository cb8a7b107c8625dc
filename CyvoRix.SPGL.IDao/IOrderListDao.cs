/*
 * Declares persistence for Sp_pddItem rows scoped by shop id: bulk save, lookup by shop or by
 * filters, single-item update, and a parameterless delete.
 */
using System.Collections.Generic;
using CyvoRix.SPGL.DbEntity;

namespace CyvoRix.SPGL.IDao
{
    public interface IOrderListDao
    {
        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, int editStatus);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName, int editStatus);

        Sp_pddItem UpdateItem(Sp_pddItem item);

        void DeleteItem();
    }
}
