/*
 * Drives the order list screen and backs the item picker. Start shows the view through the lazy
 * View property, and every item and group task method forwards to the injected service.
 * ReflushItemsByShopId pages through the remote item list for one shop, saves the result and
 * rereads the stored items. Both the outer view and its inner list view are given this one
 * instance, which PresenterRegister makes a singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyvoRix.GroupRemind.DbEntity;
using CyvoRix.GroupRemind.IService;
using CyvoRix.GroupRemind.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;


/// <summary>
/// 订单列表现实操作类
/// </summary>
/// 
namespace CyvoRix.GroupRemind.Presenter
{
    public class OrderListPresenter : IPresenter.IOrderListPresenter, IPresenterBase
    {
        private OrderListAndDetailView _orderListAndDetailView = null;

        private OrderListView _orderListView = null;

        private IOrderListService _orderListService;

        private List<System.Threading.EventWaitHandle> _waits = null;

        /// <summary>
        /// Created in Start and released in Dispose; its Tick handler stops it, so each Start
        /// produces a single tick.
        /// </summary>
        private System.Windows.Forms.Timer _timer = null;
        public OrderListPresenter(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }

        /// <summary>
        /// Builds the outer view only on first use, but fetches the inner list view and sets its
        /// presenter on every read. As a result, _orderListView stays null until View has been read
        /// at least once.
        /// </summary>
        private OrderListAndDetailView View
        {
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter=this;
                }
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        #region IPresenterBase 成员

        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                // Detaching first takes the view out of its container's controls. Clearing the
                // field makes the next View read build a new view.
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }

        public void Start()
        {
            // Reading View is what assigns _orderListView, so this call has to come before that
            // field is used below.
            View.ShowView();
            _timer = new System.Windows.Forms.Timer();
            _timer.Tick+=new EventHandler(_timer_Tick);
            _timer.Start();
            _orderListView.OrderListPresenter = this;
           
            
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
        }

        #endregion

        #region IOrderListPresenter 成员

        public void SaveItem(IList<Sp_pddItem> pddItemList,int shopId)
        {
            _orderListService.SaveItem(pddItemList, shopId);
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _orderListService.GetItemsByShopId(shopid);
        }

        public object ReflushItemsByShopId(params object[] parms)
        {
            int shopid = Renrafen.CommonUtil.DataConvert.ToInt(parms[0]);
            Sys_shop sys = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopid);
            // The remote request is keyed by the shop's UserId, while the saved items carry the
            // local shop id.
            string userId = Renrafen.CommonUtil.DataConvert.ToString(sys.UserId);
            IList<Sp_pddItem> pddItemList = new List<Sp_pddItem>();
            TELBEVEL.GetItemListRequest request = new TELBEVEL.GetItemListRequest();
            // Requests pages of 50 until a page comes back short. A null response or an empty Body
            // gets one retry after a second, and paging goes on if the retry returns a full page.
            // For 120 items the pages hold 50, 50 and 20, and the third ends the loop.
            bool flag = true;
            int page=1;
            while (flag)
            {
                request.Page = page;
                request.PageSize = 50;
                request.shopId = userId;
                TELBEVEL.GetItemListResponse itemListResponse = request.GetGoodList();
                if (itemListResponse==null||itemListResponse.itemListInfo==null||itemListResponse.itemListInfo.itemListInfo==null||itemListResponse.itemListInfo.itemListInfo.Count<50)
                {
                    if (itemListResponse == null || string.IsNullOrEmpty(itemListResponse.Body))
                    {
                        System.Threading.Thread.Sleep(1000);
                        itemListResponse = request.GetGoodList();
                        if (itemListResponse == null || itemListResponse.itemListInfo == null || itemListResponse.itemListInfo.itemListInfo == null || itemListResponse.itemListInfo.itemListInfo.Count < 50)
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                }
                // This runs after the stop decision, so items from the final short page, or from a
                // retry, are still collected.
                if (itemListResponse != null && itemListResponse.itemListInfo != null && itemListResponse.itemListInfo.itemListInfo != null)
                {
                    foreach (TELBEVEL.item item in itemListResponse.itemListInfo.itemListInfo)
                    {
                        Sp_pddItem pdditem = new Sp_pddItem();
                        pdditem.commitId = item.goods_id;
                        pdditem.Goods_name = item.goods_name;
                        pdditem.ShopId = shopid;
                        pddItemList.Add(pdditem);
                    }
                }
                page++;
            }

            // The whole list is saved in one call, even when it is empty. The stored items are
            // then read back, so the caller sees what was kept for the shop.
            _orderListService.SaveItem(pddItemList, shopid);

            return _orderListService.GetItemsByShopId(shopid);
        }


        #endregion

        #region IOrderListPresenter 成员


        public IList<Group_task> GetGroupTask()
        {
            return _orderListService.GetGroupTask();
        }

        public void InsertGroupTask(Group_task groupTask)
        {
            _orderListService.InsertGroupTask(groupTask);
        }

        public void DelGroupTask(IList<Group_task> groupTaskList)
        {
            _orderListService.DelGroupTask(groupTaskList);
        }

        public void DelGroupTask()
        {
            _orderListService.DelGroupTask();
        }

        public void InsertGroupTask(IList<Group_task> groupTaskList)
        {
            _orderListService.InsertGroupTask(groupTaskList);
        }
        #endregion
    }
}
