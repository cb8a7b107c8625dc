/*
 * Defines the service layer the order-list presenter calls; its six members mirror IOrderListDao
 * one for one.
 */
using System.Collections.Generic;
using CyvoRix.DDSSJ.DbEntity;

namespace CyvoRix.DDSSJ.IService
{
    public interface IOrderListService
    {
        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName);

        Sp_pddItem UpdateItem(Sp_pddItem item);

        void DeleteItem();
    }
}
