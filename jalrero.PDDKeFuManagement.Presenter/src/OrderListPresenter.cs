/*
 * Drives the account page. Start shows OrderListAndDetailView inside the tool window, clears the
 * user counts, and after a one-shot 100 ms timer asks the inner OrderListView to build its tabs.
 * The View property creates the outer view lazily, and on each read it re-fetches the inner view
 * and links both views back to this presenter, so _orderListView is set only once View has been
 * read. Every data method forwards unchanged to the injected IOrderListService.
 */
using jalrero.PDDKeFuManagement.DbEntity;
using jalrero.PDDKeFuManagement.IPresenter;
using jalrero.PDDKeFuManagement.IService;
using jalrero.PDDKeFuManagement.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.PDDKeFuManagement.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private IOrderListService _orderListService;
        private List<System.Threading.EventWaitHandle> _waits;
        private Timer _timer;
        public OrderListPresenter(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }

        /// <summary>
        /// The first read builds the view and later reads reuse it; because Dispose nulls the
        /// field, a read after Dispose builds a fresh view.
        /// </summary>
        private OrderListAndDetailView View
        {
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;
                }
                // Runs on every read, not only when the view is created, so _orderListView always
                // follows the current outer view's child.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                //放在这里为了可以被列表序号初始化
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// Parent is cleared so the view leaves its container before it is disposed, then the field
        /// is nulled so the next View read rebuilds it. _orderListView is not nulled, so
        /// SetThreadClose still reaches the last inner view.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
            if (_orderListView != null)
            {
                _orderListView.SetThreadClose();
            }
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }

        /// <summary>
        /// View must be read first: UserCountClear, the final line and timer_Tick all rely on
        /// _orderListView, which only the View getter sets.
        /// </summary>
        public void Start()
        {
            this.View.ShowView();
            _orderListService.UserCountClear();
           
            // A Windows Forms timer ticks on the UI thread through the message loop, so InitTab
            // runs at least 100 ms later, after ShowView has returned. Each Start call creates
            // another timer.
            var t = new Timer();
            t.Tick += new EventHandler(timer_Tick);
            t.Interval = 100;
            t.Start();
            _orderListView.OrderListPresenter = this;
        }

        /// <summary>
        /// Stops the timer before doing any work so the tick fires once, which means InitTab runs
        /// once per Start.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            (sender as Timer).Stop();
            _orderListView.InitTab();
        }

        /// <summary>
        /// 获取所有用户
        /// </summary>
        /// <returns></returns>
        public IList<dd_UserInfo> GetAllUser()
        {
            return _orderListService.GetAllUser();
        }

        /// <summary>
        /// 获取当前登录的用户名
        /// </summary>
        /// <returns></returns>
        public UserInfo GetUserInfo(string jsonData, Type type)
        {
            return _orderListService.GetUserInfo(jsonData, type);
        }

        /// <summary>
        /// 获取当前用户最大id
        /// </summary>
        /// <returns></returns>
        public int GetUserMaxId()
        {
            return _orderListService.GetUserMaxId();
        }
        /// <summary>
        /// 根据userId 获取UserInfo
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public dd_UserInfo GetUserInfpByUserId(string userId)
        {
            return _orderListService.GetUserInfpByUserId(userId);
        }
        /// <summary>
        /// 插入UserInfo表
        /// </summary>
        /// <param name="userInfo "></param>
        /// <returns></returns>
        public bool InsertOrdUpdateUserInfo(dd_UserInfo userInfo, bool update)
        {
            return _orderListService.InsertOrdUpdateUserInfo(userInfo, update);
        }
        /// <summary>
        /// 根据用户id 删除
        /// </summary>
        /// <param name="id"></param>
        public void DeleteUserById(string id)
        {
            _orderListService.DeleteUserById(id);
        }

        public MessageEntity GetMessage()
        {
            return _orderListService.GetMessage();
        }

        public void UpdateMessage(MessageEntity messageEntity)
        {
            _orderListService.UpdateMessage(messageEntity);
        }

        public IList<UserCountEntity> GetUserCount()
        {
            return _orderListService.GetUserCount();
        }
    }
}
