/*
 * Passes each order-list call straight through to the injected IOrderListDao and adds no logic of
 * its own, so the DAO decides how items are filtered, saved and deleted.
 */
using System.Collections.Generic;
using CyvoRix.DDSSJ.DbEntity;
using CyvoRix.DDSSJ.IDao;
using CyvoRix.DDSSJ.IService;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;
        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }

        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId)
        {
            _dao.SaveItem(pddItemList, shopId);
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _dao.GetItemsByShopId(shopid);
        }

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _dao.GetItemsByInfo(shopid, status, goodsName);
        }

        /// <summary>
        /// Runs the same query as the three-argument overload and forwards the checkSameName flag
        /// to the DAO unchanged.
        /// </summary>
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName)
        {
            return _dao.GetItemsByInfo(shopid, status, goodsName, checkSameName);
        }

        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            return _dao.UpdateItem(item);
        }

        /// <summary>
        /// Takes no arguments, so the DAO alone determines which items are deleted.
        /// </summary>
        public void DeleteItem()
        {
            _dao.DeleteItem();
        }
    }
}
