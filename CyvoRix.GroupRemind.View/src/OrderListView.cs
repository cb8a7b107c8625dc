/*
 * Checks the chosen shops for group-buy orders that expire soon, and keeps one row control per
 * affected product in flpInfo. A one-second timer counts down the user's interval and then calls
 * ReflushShop. ReflushShop starts one worker thread per shop, at most five at a time, and pumps UI
 * messages until the shared thread counter drops back to zero. Each worker queries its shop and
 * stores Add or Remove tasks through the presenter. After all workers finish, the UI thread reads
 * those tasks back and applies them to the panel. The lists and dictionaries below are shared
 * between the UI thread and the workers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using CyvoRix.GroupRemind.DbEntity;

namespace CyvoRix.GroupRemind.View
{
    public partial class OrderListView : UserControl
    {

        /// <summary>
        /// Guards _threadCount. ReflushShopThread also holds it around the login-expired handling,
        /// so only one worker at a time edits a shop record and repeats its request.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Guards the rowIndex increments made in the workers' finally blocks, and the workers'
        /// additions to DicItemidAndColDic.
        /// </summary>
        private static object _lockViewObj = new object();

        /// <summary>
        /// Progress callback: the index used for the progress window and the text shown with it.
        /// </summary>
        private delegate void UpdateProgressBar(int currentIndex, string info);

        private UpdateProgressBar updateProgress;
        /// <summary>
        /// Number of workers that have finished in the current pass. It is reset to 0 before each
        /// pass and used to build the progress text.
        /// </summary>
        private int rowIndex = 0;

        private IList<string> RemindItemIdList = new List<string>();//被提醒的商品ID
        private IList<string> RemindShopIdList = new List<string>();//被提醒的店铺ID
        /// <summary>
        /// Shop id mapped to the item ids already shown for that shop. Workers compare it with
        /// fresh results to emit Remove tasks. Adds and removes only happen when the shop id is
        /// already a key.
        /// </summary>
        private Dictionary<string, IList<string>> ShopAndRemindAddedItemIdDic  = new Dictionary<string, IList<string>>();//被提醒的店铺ID和被提醒的商品ID
        /// <summary>
        /// Item id mapped to its row control. Workers may create views here, but only the UI thread
        /// adds them to or removes them from flpInfo.
        /// </summary>
        private Dictionary<string, Control> DicItemidAndColDic = new Dictionary<string, Control>();
        /// <summary>
        /// Set by the start and stop buttons. Timer ticks only count down and refresh while it is
        /// true.
        /// </summary>
        private bool isCheck = false;
        /// <summary>
        /// Seconds counted while checking. It is taken modulo the interval to drive both the
        /// countdown label and the refresh.
        /// </summary>
        private long time = 0;

        /// <summary>
        /// Number of running workers. The dispatch loops poll it to cap concurrency at five and to
        /// detect that a pass has finished.
        /// </summary>
        private int _threadCount;//线程数量，
        private jalrero.PDDZhuliItem.View.ProgressBarView _view;

        /// <summary>
        /// 初始化线程数
        /// </summary>
        private void IntialThread()
        {
            // Called before each pass, so a count left over from an earlier pass cannot hold up
            // the new one.
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }
        /// <summary>
        /// 线程计数
        /// </summary>
        private void AddThread()
        {
            lock (_lockObj)
            {
                _threadCount++;
            }
        }
        /// <summary>
        /// 线程计数
        /// </summary>
        private int ThreadCount
        {
            // Read without taking _lockObj. Callers poll it once per second.
            get { return _threadCount; }
        }
        /// <summary>
        /// 线程计数
        /// </summary>
        private void RemoveThread()
        {
            lock (_lockObj)
            {
                _threadCount--;
                // Clamped so the count never goes below zero.
                if (_threadCount < 0)
                {
                    _threadCount = 0;
                }
            }
        }


        /// <summary>
        /// Stores and returns Group_task rows. It must be set before any refresh, because the
        /// refresh methods and workers call it without a null check.
        /// </summary>
        public CyvoRix.GroupRemind.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get;
            set;
        }
        public OrderListView()
        {
            InitializeComponent();
            // Resets the tracking state and sizes the header panel once, at construction.
            showView();
        }

        /// <summary>
        /// 展示页面
        /// </summary>
        public void showView()
        {
            DicItemidAndColDic.Clear();
            RemindItemIdList.Clear();
            ShopAndRemindAddedItemIdDic.Clear();
            if (DicItemidAndColDic != null && DicItemidAndColDic.Count > 0)
            {
                foreach (string itemid in DicItemidAndColDic.Keys)
                {
                    DicItemidAndColDic[itemid].Dispose();
                }
            }
            DicItemidAndColDic.Clear();
            // Header width follows the primary screen width less 30 pixels, the same width given
            // to each row control.
            panel1.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width-30;
        }

        /// <summary>
        /// Adds one typed item id to the checked list and shows its row at once. Blank input and
        /// ids already in the list are refused with a message.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            
            string itemid = txbItemId.Text.Trim();
            if (string.IsNullOrEmpty(itemid))
            {
                XtraMessageBox.Show("请填写正确的商品ID！");
                return;
            }
            if (RemindItemIdList.Contains(itemid))
            {
                XtraMessageBox.Show("该商品已经添加在检测列表中了！");
                return;
            }
            //添加控件之类的
            GroupItemView itemView = new GroupItemView();
            // The row gets a back reference and the delete handler, so its own link can remove it
            // from this panel.
            itemView._orderListView = this;
            itemView.initView(itemid);
            itemView.SetWidth(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 30);
            itemView.linkDelClicked += itemView_linkDelClicked;
            flpInfo.Controls.Add(itemView);
            RemindItemIdList.Add(itemid);
            DicItemidAndColDic[itemid] = itemView;
        }

        /// <summary>
        /// 移除商品id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void itemView_linkDelClicked(object sender, EventArgs e)
        {
            // The sender is the LinkLabel inside a row. The item id is read from the Tag three
            // parents up, so changing how the link is nested in its row changes which control's
            // Tag is read.
            LinkLabel lblValue = sender as LinkLabel;
            if (lblValue != null)
            {
                string delItemid = Renrafen.CommonUtil.DataConvert.ToString(lblValue.Parent.Parent.Parent.Tag);
                if (!string.IsNullOrEmpty(delItemid))
                {
                    if (RemindItemIdList.Contains(delItemid))
                    {
                        RemindItemIdList.Remove(delItemid);
                    }
                    if (DicItemidAndColDic.ContainsKey(delItemid))
                    {
                        // Removes the row from the panel and from the map. The id also leaves
                        // RemindItemIdList, so later item passes skip it.
                        flpInfo.Controls.Remove(DicItemidAndColDic[delItemid]);
                        DicItemidAndColDic.Remove(delItemid);
                    }
                }
            }

        }
        /// <summary>
        /// 根据行刷新进度条
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <param name="info"></param>
        public void SetTextMessage(int currentIndex, string info)
        {
            // Forwards to the progress window of the current pass. Workers call this through
            // updateProgress, so _view must be created before any worker starts.
            _view.SetInfo(currentIndex, info);
        }

        /// <summary>
        /// Item-based pass. It has the same shape as ReflushShop but starts one worker per id in
        /// RemindItemIdList and does not clear the panel first.
        /// </summary>
        private void ReflushItem()
        {
            // The timer stays off for the whole pass, so ticks processed during DoEvents cannot
            // start a second pass. It is re-enabled at the end.
            timer1.Enabled = false;

            _view = new jalrero.PDDZhuliItem.View.ProgressBarView(this.RemindItemIdList.Count);
            _view.Show();

            updateProgress = new UpdateProgressBar(SetTextMessage);
            rowIndex = 0;

            IntialThread();
            int threadCount = 5; //设置5个线程
            foreach (string itemid in new List<string>(RemindItemIdList))
            {
                // Throttle: while five workers run, pump messages and sleep a second so the window
                // keeps painting. For example, with 12 ids the sixth thread is not started until
                // one of the first five has decremented the count.
                while (ThreadCount >= threadCount)
                {
                    //当线程数达到上限时，让线程睡眠
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                }


                System.Threading.Thread task = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ReflushItemThread));
                task.IsBackground = true;
                AddThread();//线程数增加
                task.Start(itemid);
            }

            // AddThread runs before each new thread starts, so the count already covers every
            // worker when the wait below begins.
            System.Threading.Thread.Sleep(1000);
            //等线程队列为0后继续执行
            while (ThreadCount > 0)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
            }

            _view.Close();

            // Workers only write tasks. They are applied here, on the UI thread, so every change
            // to flpInfo happens on the thread that owns it.
            IList<CyvoRix.GroupRemind.DbEntity.Group_task> list = OrderListPresenter.GetGroupTask();

            foreach (CyvoRix.GroupRemind.DbEntity.Group_task task in list)
            {
                // Remove only takes the row out of the panel. The control stays in
                // DicItemidAndColDic, so a later Add can show the same control again.
                if (task.Task == "Remove")
                {
                    //移除控件
                    if (DicItemidAndColDic.ContainsKey(task.Itemid))
                    {
                        GroupItemView view = DicItemidAndColDic[task.Itemid] as GroupItemView;
                        if (view != null)
                        {
                            if (flpInfo.Controls.Contains(view))
                            {
                                flpInfo.Controls.Remove(view);
                            }
                        }
                    }
                    if (ShopAndRemindAddedItemIdDic.ContainsKey(task.ShopId) && ShopAndRemindAddedItemIdDic[task.ShopId].Contains(task.Itemid))
                    {
                        ShopAndRemindAddedItemIdDic[task.ShopId].Remove(task.Itemid);
                    }
                }
                else if (task.Task == "Add")
                {
                    GroupItemView view = DicItemidAndColDic[task.Itemid] as GroupItemView;
                    if (view != null && !flpInfo.Controls.Contains(view))
                    {
                        flpInfo.Controls.Add(view);
                    }
                    if (ShopAndRemindAddedItemIdDic.ContainsKey(task.ShopId) && !ShopAndRemindAddedItemIdDic[task.ShopId].Contains(task.Itemid))
                    {
                        ShopAndRemindAddedItemIdDic[task.ShopId].Add(task.Itemid);
                    }
                }
            }

            OrderListPresenter.DelGroupTask(list);

            timer1.Enabled = true;
        }
        /// <summary>
        /// Worker for one item id. It asks the group-list request whether the goods has any groups
        /// and writes an Add task when the list is non-empty, or a Remove task otherwise. These
        /// tasks carry no ShopId.
        /// </summary>
        private void ReflushItemThread(object itemidobj)
        {
           

            try
            {
                // The count is taken by the dispatcher before the thread starts.
                string itemid = Renrafen.CommonUtil.DataConvert.ToString(itemidobj);
                IList<CyvoRix.GroupRemind.DbEntity.Group_task> list = new List<CyvoRix.GroupRemind.DbEntity.Group_task>();

                // rowIndex counts finished workers, so the number shown is the finished count plus
                // one.
                updateProgress(this.rowIndex, "共" + RemindItemIdList.Count + "条商品,正在检测第" + (rowIndex + 1) + "条");
                //检查商品是否可拼团
                TELBEVEL.GetGroupListRequest request = new TELBEVEL.GetGroupListRequest();
                request.GoodsId = itemid;
                TELBEVEL.GetGroupListResponse response = request.GetGroupList();
                bool havenewOrder = false;//有新单
                if (response != null && response.local_groupList != null && response.local_groupList.Count > 0)
                {
                    havenewOrder = true;
                }
                if (!havenewOrder)
                {
                    CyvoRix.GroupRemind.DbEntity.Group_task task = new Group_task();
                    task.Itemid = itemid;
                    task.Task = "Remove";
                    list.Add(task);
                }
                else
                {
                    CyvoRix.GroupRemind.DbEntity.Group_task task = new Group_task();
                    task.Itemid = itemid;
                    task.Task = "Add";
                    list.Add(task);

                    // The view is created off the UI thread and only stored here. The UI thread
                    // adds it to flpInfo when it applies the Add task.
                    lock (_lockViewObj)
                    {
                        if (!DicItemidAndColDic.ContainsKey(itemid))
                        {
                            GroupItemView itemView = new GroupItemView();
                            itemView._orderListView = this;
                            itemView.initView(itemid);
                            itemView.SetWidth(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 30);
                            itemView.linkDelClicked += itemView_linkDelClicked;
                            DicItemidAndColDic[itemid] = itemView;
                        }
                    }

                }

                OrderListPresenter.InsertGroupTask(list);
                }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                
            }
            finally
            {
                //行号递增
                lock (_lockViewObj)
                {
                    // rowIndex advances in finally, so a failed check still moves the progress on.
                    this.rowIndex++;
                }

                // The decrement sits in finally, so it runs even after an exception and the
                // dispatcher's wait loop can end.
                RemoveThread();//线程数减少
                System.Threading.Thread.CurrentThread.Abort();//停止当前线程
            }
        }

        /// <summary>
        /// Only switches checking on after validating the interval; the first refresh still waits
        /// for the countdown. An interval of zero or below is refused.
        /// </summary>
        private void btnStartWork_Click(object sender, EventArgs e)
        {
            if (DataConvert.ToInt(txbTime.Text) <= 0)
            {
                XtraMessageBox.Show("当前输入的刷新时间间隔错误，请输入0以上的正整数");
                return;
            }
            isCheck = true;
        }

        private void btnStopWork_Click(object sender, EventArgs e)
        {
            isCheck = false;
        }

        /// <summary>
        /// Runs every second, since the designer sets Interval to 1000. Nothing happens until
        /// isCheck is set, and the label is hidden while checking is off.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (isCheck)
            {
                if (DataConvert.ToInt(txbTime.Text) <= 0)
                {
                    return;
                }
                lblTip.Visible = true;
                // Example with interval 300: when time is 0 the label shows 300, and when time is
                // 299 it shows 1.
                lblTip.Text = "距离下一次刷新" + (DataConvert.ToInt(txbTime.Text) - time % DataConvert.ToInt(txbTime.Text)) + "秒";
                time++;
                // The refresh fires when the incremented count is a multiple of the interval. With
                // 300 that is the 300th tick after the count began. If the interval changes
                // mid-run, the count keeps going: at time 250 with a new interval of 100, the next
                // refresh comes at 300.
                if (time % DataConvert.ToInt(txbTime.Text) == 0)
                {
                    lblTip.Text = "刷新中....";
                    // ReflushShop does not return until every shop is checked. It pumps messages
                    // meanwhile and disables the timer, so no nested tick can start another pass.
                    ReflushShop();
                }
            }
            else
            {
                lblTip.Visible = false;
            }
        }

        /// <summary>
        /// Lets the user pick item ids in AddItemView, merges them into RemindItemIdList through
        /// the progress-bar helper, then runs an item pass immediately.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            AddItemView view = new AddItemView();
            view._orderListPresenter = this.OrderListPresenter;
            if (view.ShowDialog() == DialogResult.OK)
            {
                IList<string> list = view._GoodIDList;
                Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("添加商品", this.AddItemView, list);
                ReflushItem();
            }
            view.Dispose();
        }

        /// <summary>
        /// Merge callback for the progress-bar helper. The first parameter holds the picked ids,
        /// and ids already present are skipped. It returns a new object that the caller here does
        /// not use.
        /// </summary>
        private object AddItemView(params object[] parms)
        {
            IList<string> list = parms[0] as IList<string>;
            if (list != null)
            {
                foreach (string id in list)
                {
                    if (!RemindItemIdList.Contains(id))
                    {
                        RemindItemIdList.Add(id);
                    }
                }
            }
            return new object();
        }

        /// <summary>
        /// The timer is paused while the dialog is open. Ids the dialog reports in CancelList are
        /// dropped from the checked list.
        /// </summary>
        private void btnShowItem_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            ShowCheckItemListView view = new ShowCheckItemListView();
            view.OrderListPresenter = this.OrderListPresenter;
            Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("加载商品", view.InitItemList, RemindItemIdList);
            if (view.ShowDialog() == DialogResult.OK)
            {
                IList<string> canceList = view.CancelList;
                if (canceList != null && canceList.Count > 0)
                {
                    foreach (string itemid in canceList)
                    {
                        if (RemindItemIdList.Contains(itemid))
                        {
                            RemindItemIdList.Remove(itemid);
                        }
                    }
                }

            }
            view.Dispose();
            // When no ids remain, checking is switched off so the countdown stops.
            if (RemindItemIdList == null || RemindItemIdList.Count == 0)
            {
                isCheck = false;
            }
            timer1.Enabled = true;
        }

        /// <summary>
        /// Shop picker. On OK it clears every row and takes the dialog's shop id list. A shop pass
        /// runs whether or not OK was pressed.
        /// </summary>
        private void btnChoiceShop_Click(object sender, EventArgs e)
        {
            ChoiceShopView view = new ChoiceShopView();
            Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            view.RefreshShopDGV(RemindShopIdList);
            if (view.ShowDialog() == DialogResult.OK)
            {
                ClearFlp();
                RemindShopIdList = view._ShopIdList;
            }
            view.Dispose();
            ReflushShop();
        }

        /// <summary>
        /// Removes every row from the panel and empties the map, so each shop pass rebuilds its
        /// rows from the fresh results.
        /// </summary>
        private void ClearFlp()
        {
            foreach (string itemid in DicItemidAndColDic.Keys)
            {
                flpInfo.Controls.Remove(DicItemidAndColDic[itemid]);
                DicItemidAndColDic[itemid].Dispose();
            }
            DicItemidAndColDic.Clear();
        }
        /// <summary>
        /// One full shop pass: clear the rows, start a throttled worker per shop, wait for all of
        /// them, then apply the stored tasks on the UI thread and hand them to DelGroupTask.
        /// </summary>
        private void ReflushShop()
        {
            ClearFlp();
            OrderListPresenter.DelGroupTask();
            timer1.Enabled = false;
            // The progress window is sized by the number of shops.
            _view = new jalrero.PDDZhuliItem.View.ProgressBarView(this.RemindShopIdList.Count);
            _view.Show();

            updateProgress = new UpdateProgressBar(SetTextMessage);
            rowIndex = 0;

            IntialThread();
            int threadCount =5; //设置5个线程
            foreach (string shopid in RemindShopIdList)
            {
                while (ThreadCount >= threadCount)
                {
                    //当线程数达到上限时，让线程睡眠
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                }


                System.Threading.Thread task = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ReflushShopThread));
                task.IsBackground = true;
                AddThread();//线程数增加
                task.Start(shopid);
            }

            // Same as in ReflushItem: each worker is counted before it starts running.
            System.Threading.Thread.Sleep(1000);
            //等线程队列为0后继续执行
            while (ThreadCount > 0)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
            }

            _view.Close();

            IList<CyvoRix.GroupRemind.DbEntity.Group_task> list = OrderListPresenter.GetGroupTask();
            // Task ids of Remove entries whose mapped control is not a GroupItemView. These are
            // taken out of the list before it is passed to DelGroupTask.
            IList<int> removeId = new List<int>();

            foreach (CyvoRix.GroupRemind.DbEntity.Group_task task in list)
            {
                if (task.Task == "Remove")
                {
                    //移除控件
                    if (DicItemidAndColDic.ContainsKey(task.Itemid))
                    {
                        GroupItemView view = DicItemidAndColDic[task.Itemid] as GroupItemView;
                        if (view != null)
                        {
                            if (flpInfo.Controls.Contains(view))
                            {
                                flpInfo.Controls.Remove(view);
                            }
                        }
                        else
                        {
                            removeId.Add(task.Id);

                            Log.WriteLog("移除失败");
                        }
                    }
                    if (ShopAndRemindAddedItemIdDic.ContainsKey(task.ShopId) && ShopAndRemindAddedItemIdDic[task.ShopId].Contains(task.Itemid))
                    {
                        ShopAndRemindAddedItemIdDic[task.ShopId].Remove(task.Itemid);
                    }
                }
                else if (task.Task == "Add")
                { 
                    //增加控件

                    GroupItemView view = DicItemidAndColDic[task.Itemid] as GroupItemView;
                    // The shop name is looked up for every Add task and stays empty when the shop
                    // is not found.
                    Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(Renrafen.CommonUtil.DataConvert.ToInt(task.ShopId));
                    string shopName = "";
                    if (shop != null)
                    {
                        shopName = shop.Name;
                    }
                    if (view != null)
                    {
                        if (!flpInfo.Controls.Contains(view))
                        {
                            flpInfo.Controls.Add(view);
                        }
                        // The row is initialized again, this time with the shop name, so it shows
                        // which shop the order belongs to.
                        view.initView(task.Itemid, shopName);
                    }
                    if (ShopAndRemindAddedItemIdDic.ContainsKey(task.ShopId) && !ShopAndRemindAddedItemIdDic[task.ShopId].Contains(task.Itemid))
                    {
                        ShopAndRemindAddedItemIdDic[task.ShopId].Add(task.Itemid);
                    }
                }
            }

            // Each collected id removes its first matching task. Breaking right after Remove
            // avoids continuing to enumerate a list that has just changed.
            foreach (int delId in removeId)
            {
                foreach (CyvoRix.GroupRemind.DbEntity.Group_task delTask in list)
                {
                    if (delTask.Id == delId)
                    {
                        list.Remove(delTask);
                        break;
                    }
                }
            }

            // Only the tasks still in the list reach DelGroupTask.
            OrderListPresenter.DelGroupTask(list);

            // Resumes the countdown after the pass. The time counter was not reset, so the next
            // refresh comes one interval later.
            timer1.Enabled = true;
        }
        /// <summary>
        /// Worker for one shop. It loads the shop record, sends its Remark as the cookie for the
        /// ungrouped-orders request, and collects the distinct goods ids of orders expiring soon.
        /// It writes an Add task per goods id, plus a Remove task for each id shown earlier for
        /// this shop that is missing now.
        /// </summary>
        private void ReflushShopThread(object shopidobj)
        {
            try
            {
                string shopid = Renrafen.CommonUtil.DataConvert.ToString(shopidobj);
                IList<CyvoRix.GroupRemind.DbEntity.Group_task> list = new List<CyvoRix.GroupRemind.DbEntity.Group_task>();

                updateProgress(this.rowIndex, "共" + RemindShopIdList.Count + "个店铺,正在检测第" + (rowIndex + 1) + "个店铺");

                Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(Renrafen.CommonUtil.DataConvert.ToInt(shopid));
                // An unknown shop id sends no request and writes no tasks.
                if (shop != null)
                {
                    TELBEVEL.UngroupOrdersGetRequest request = new TELBEVEL.UngroupOrdersGetRequest();
                    request.cookie = shop.Remark;
                    TELBEVEL.UngroupOrdersGetResponse response = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.UngroupOrdersGet(request);

                    IList<string> newItemIdList = new List<string>();

                    //检查商品是否可拼团
                    if (response != null && response.Body.IndexOf("登录过期") >= 0)
                    {
                        lock (_lockObj)
                        {
                            Renrafen.ToolBox.Tool.ToolServer.ShopData.EditShop(Renrafen.CommonUtil.DataConvert.ToInt(shopid), "登录已过期");
                            response = request.UngroupOrdersGet();
                        }
                    }
                    if (response != null && response.responseResult != null && response.responseResult.QueryMallExpiredSoonOrdersResult != null && response.responseResult.QueryMallExpiredSoonOrdersResult.Count > 0)
                    {
                        foreach (TELBEVEL.Order order in response.responseResult.QueryMallExpiredSoonOrdersResult)
                        {
                            // Goods ids are deduplicated. For example, orders for goods A, A and B
                            // give the list [A, B] and two Add tasks.
                            if (!newItemIdList.Contains(order.OrderGood.goodsId))
                            {
                                newItemIdList.Add(order.OrderGood.goodsId);
                            }
                        }
                    }

                    IList<string> newListIds = new List<string>();
                    foreach (string itemid in newItemIdList)
                    {
                        CyvoRix.GroupRemind.DbEntity.Group_task task = new Group_task();
                        task.Itemid = itemid;
                        task.ShopId = shopid;
                        task.Task = "Add";
                        list.Add(task);

                        newListIds.Add(itemid);

                        // The row control is made here but shown later by the UI thread, when the
                        // task is applied.
                        lock (_lockViewObj)
                        {
                            if (!DicItemidAndColDic.ContainsKey(itemid))
                            {
                                GroupItemView itemView = new GroupItemView();
                                itemView._orderListView = this;
                                itemView.initView(itemid);
                                itemView.SetWidth(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 30);
                                itemView.linkDelClicked += itemView_linkDelClicked;
                                DicItemidAndColDic[itemid] = itemView;
                            }
                        }
                    }

                    //将之前提醒过的该店铺的但是刷新中已经成团的商品删掉
                    //从被提醒过的该店铺ID里面寻找但是不在新获取列表中的商品
                    if (ShopAndRemindAddedItemIdDic.ContainsKey(shopid))
                    {
                        // Ids shown for this shop before but absent from the new result are marked
                        // Remove, tagged with this shop's id.
                        foreach (string itemid in ShopAndRemindAddedItemIdDic[shopid])
                        {
                            if (!newListIds.Contains(itemid))
                            {
                                CyvoRix.GroupRemind.DbEntity.Group_task task = new Group_task();
                                task.Itemid = itemid;
                                task.Task = "Remove";
                                task.ShopId = shopid;
                                list.Add(task);
                            }
                        }
                    }
                    // All tasks for this shop are stored in one call.
                    OrderListPresenter.InsertGroupTask(list);
                }


            }
            catch(System.Exception ex)
            {
                // The exception is logged, and finally still advances the progress and the thread
                // count.
                Log.WriteLog(ex);
            }
            finally
            {
                //行号递增
                lock (_lockViewObj)
                {
                    this.rowIndex++;
                }

                RemoveThread();//线程数减少
                System.Threading.Thread.CurrentThread.Abort();//停止当前线程
            }
        }

        #region 系统设置等
        /// <summary>
        /// Opens the settings dialog modally; nothing is read back from it here.
        /// </summary>
        private void btnSysSet_Click(object sender, EventArgs e)
        {
            SysSetView view = new SysSetView();
            view.InitView();
            view.ShowDialog();
            view.Dispose();
        }

        #endregion

    }
}
