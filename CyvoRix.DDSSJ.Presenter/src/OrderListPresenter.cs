/*
 * Drives the order-list screen: downloads a shop's goods from the remote API, replaces that shop's
 * stored sp_pddItem rows, and sends on-sale, off-sale and delete requests per item, marking
 * successes in the database through IOrderListService. Each remote operation has a params overload
 * that runs on the calling thread and a list overload that runs the same loop on a background
 * thread while a ProgressBarView shows progress. Both record failures only, in goodIdAndInfoDic
 * keyed by commitId, and return it. That dictionary and the progress counters are instance fields
 * reset per operation, so two operations on one presenter must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoRix.DDSSJ.DbEntity;
using CyvoRix.DDSSJ.IPresenter;
using CyvoRix.DDSSJ.IService;
using CyvoRix.DDSSJ.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.PDDZhuliItem.Common;
using jalrero.PDDZhuliItem.View;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using TELBEVEL;

namespace CyvoRix.DDSSJ.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private IOrderListService _orderListService;
        private List<EventWaitHandle> _waits;
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Failure messages keyed by commitId for the operation in progress; successful items get
        /// no entry, and a later failure for the same id overwrites the earlier message.
        /// </summary>
        private Dictionary<string, string> goodIdAndInfoDic;
        private int _failNum;
        /// <summary>
        /// totalNum and rowIndex feed the progress text; rowIndex is advanced by the worker threads
        /// and read when each message is built.
        /// </summary>
        private int totalNum;
        private int rowIndex;
        private int _successNum;
        private int _uploadSuccessNum;
        /// <summary>
        /// Set by the list overloads to SetTextMessage and invoked from the background thread once
        /// per item, before that item's request.
        /// </summary>
        private delegate void UpdateProgressBar(int currentIndex, string info);
        private UpdateProgressBar updateProgress;
        private ProgressBarView _view;
        /// <summary>
        /// Needs _view, which only the list overloads create; calling it before one of them runs
        /// fails on the null view.
        /// </summary>
        public void SetTextMessage(int currentIndex, string info)
        {
            _view.SetInfo(currentIndex, info);
        }

        public OrderListPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        #region IManageModule 方法
        /// <summary>
        /// Creates the view once, but fetches the inner OrderListView and links it to this
        /// presenter on every read, so _orderListView is set only after the first access.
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
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// Detaches the view from its parent before disposing it; the timer exists only after Start
        /// has run.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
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
            // Purges rows of shops not returned for system code 26, behind a progress bar, before
            // the view is shown, so the first list never includes them.
            DeleteItem();
            View.ShowView();
            // A WinForms timer with the default 100 ms interval; its first tick stops it, so it
            // fires once and does nothing else.
            _timer = new System.Windows.Forms.Timer();
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            _orderListView.OrderListPresenter = this;
        }
        #endregion
        /// <summary>
        /// 重新清理已删除的数据
        /// </summary>
        private void DeleteItem()
        {
            // Runs the params overload below through ExcuteUseProgessBar with a null argument
            // array, which that overload ignores.
            ExcuteUseProgessBar.Excute("删除已删除店铺商品", new ExcuteDelegate(DeleteItem), null);
        }
        private object DeleteItem(params object[] parms)
        {
            _orderListService.DeleteItem();
            return true;
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
        }

        #region IOrderListPresenter 成员
        public void SaveItem(IList<Sp_pddItem> pddItemList,int shopId)
        {
            // Passes straight to the service; SaveItem keeps its delete-then-insert-per-shop
            // behaviour.
            _orderListService.SaveItem(pddItemList,shopId);
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _orderListService.GetItemsByShopId(shopid);
        }

        /// <summary>
        /// parms[0] must hold the id of a shop that ShopData knows; the shop's UserId becomes
        /// mall_id and its Remark is sent as the cookie on the remote requests. The method runs on
        /// the caller's thread, calls the remote API at least once per page and up to three more
        /// times per item, then replaces the shop's stored rows and returns them re-read from the
        /// database.
        /// </summary>
        public object ReflushItemsByShopId(params object[] parms)
        {
            int shopId = DataConvert.ToInt(parms[0]);
            Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            string mall_id = DataConvert.ToString(sysShop.UserId);
            IList<Sp_pddItem> itemList = new List<Sp_pddItem>();
            IList<string> listCommitId = new List<string>();
            GetShopItemRequest request = new GetShopItemRequest();
            bool hasNext = true;
            int page = 1;
            // Four user settings choose the extra per-item calls; GoodsInfoTime is sent as the
            // days value and defaults to 1 when empty.
            bool offSaleInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", ""));
             string goodInfoTime = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "");
             if (String.IsNullOrEmpty(goodInfoTime))
             {
                goodInfoTime = "1";
             }
             bool sellNumInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "SellNum", ""));
             bool createTimeInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", ""));
             bool itemDetailInfo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", ""));
             // allInfo is never set true here, so each extra call depends only on its own setting.
             bool allInfo = false;
            //在架、售罄、下架
             for (int j = 0; j < 3; j++)
            {
                page = 1;
                hasNext = true;
                if (j == 0)
                {
                    request.Is_onsale = "1";
                    request.sold_out = "0";
                }
                else if(j == 1)
                {
                    request.Is_onsale = "1";
                    request.sold_out = "1";
                }
                else if (j == 2)
                {
                    request.Is_onsale = "0";
                    request.sold_out = "";
                }
                while (hasNext)
                {
                    request.Page = page;
                    // The page size 50 must match the 50 used in the end-of-list check below.
                    request.Size = 50;
                    request.mall_id = mall_id;
                    request.cookie = sysShop.Remark;
                    Log.WriteLog("正在拉去商品第" + page + "页,每页50条");
                    GetShopItemResponse response = PDDZhuliUtil.GetShopItem(request);
                    // A missing response or an empty Body gets one retry after one second through
                    // request.GetShopItem; a non-empty Body without a goods list ends the pass
                    // without a retry, as does a failed retry.
                    if (response == null || response.ShopItemData == null || response.ShopItemData.goodsList == null)
                    {
                        if (response == null || string.IsNullOrEmpty(response.Body))
                        {
                            Thread.Sleep(1000);
                            response = request.GetShopItem();
                            if (response == null || response.ShopItemData == null || response.ShopItemData.goodsList == null)
                            {
                                hasNext = false;
                            }
                        }
                        else
                        {
                            hasNext = false;
                        }
                    }
                    if (response != null && response.ShopItemData != null && response.ShopItemData.goodsList != null)
                    {
                         // Stops once the items fetched so far reach total: with total 120 and
                         // pages of 50, page 3 returns 20 and 100 + 20 = 120 ends the pass. An
                         // empty page also ends it.
                         if (((page - 1) * 50 + response.ShopItemData.goodsList.Count) >= DataConvert.ToInt(response.ShopItemData.total))
                        {
                            hasNext = false;
                        }
                        if (response.ShopItemData.goodsList.Count == 0)
                        {
                            hasNext = false;
                        }
                        else
                        {
                            foreach (GoodInfo goodinfo in response.ShopItemData.goodsList)
                            {
                                Sp_pddItem itemComm = new Sp_pddItem();
                                itemComm.commitId = goodinfo.id;
                                itemComm.Goods_name = goodinfo.goods_name;
                                itemComm.ShopId =shopId;
                                // Passes the flag through ToBoolean before ToInt, so the stored
                                // value follows ToBoolean's reading of the API field rather than
                                // its raw text.
                                itemComm.Is_onsale = DataConvert.ToInt(DataConvert.ToBoolean(goodinfo.is_onsale));
                                //如果有拼单价
                                if (goodinfo.sku_group_price != null && goodinfo.sku_group_price.Count == 2)
                                {
                                    double minPrice = DataConvert.ToDouble(goodinfo.sku_group_price[0]) / 100;
                                    double maxPrice = DataConvert.ToDouble(goodinfo.sku_group_price[1]) / 100;
                                    itemComm.minTeamPrice = DataConvert.ToString(minPrice);
                                    itemComm.maxTeamPrice = DataConvert.ToString(maxPrice);
                                }
                                if (goodinfo.sku_price != null && goodinfo.sku_price.Count == 2)
                                {
                                    double minPrice = DataConvert.ToDouble(goodinfo.sku_price[0]) / 100;
                                    double maxPrice = DataConvert.ToDouble(goodinfo.sku_price[1]) / 100;
                                    itemComm.minSinglePrice = DataConvert.ToString(minPrice);
                                    itemComm.maxSinglePrice = DataConvert.ToString(maxPrice);
                                }
                                // One extra request per item; when it fails, Sales holds the fixed
                                // text 未获取到销量 instead of a number.
                                if (sellNumInfo || allInfo)
                                {
                                    ItemGetRequest itemGetRequest = new ItemGetRequest();
                                    itemGetRequest.goodsId = goodinfo.id;
                                    ItemGetResponse itemGetResponse = itemGetRequest.GetGood();
                                    if (itemGetResponse != null && itemGetResponse.goodInfo != null)
                                    {
                                        itemComm.Sales = itemGetResponse.goodInfo.sales;
                                    }
                                    else
                                    {
                                        itemComm.Sales = "未获取到销量";
                                    }
                                }
                                if (itemDetailInfo || allInfo)
                                {
                                    // Selling statistics are fetched only for items on sale unless
                                    // OffSaleInfo is set; the request asks for the first 10 rows
                                    // sorted by goods_pv descending, and only the first row is
                                    // read.
                                    if ((itemComm.Is_onsale == 1 || offSaleInfo))
                                    {
                                        TELBEVEL.GetGoodsSellInfoRequest getGoodsSellInfoRequest = new TELBEVEL.GetGoodsSellInfoRequest();
                                        getGoodsSellInfoRequest.cookie = sysShop.Remark;
                                        // days takes the GoodsInfoTime setting, 1 when unset;
                                        // pageNo and pageSize are sent as strings.
                                        getGoodsSellInfoRequest.days = goodInfoTime;
                                        getGoodsSellInfoRequest.goodId = goodinfo.id;
                                        getGoodsSellInfoRequest.pageNo = "1";
                                        getGoodsSellInfoRequest.pageSize = "10";
                                        getGoodsSellInfoRequest.sort = "desc";
                                        getGoodsSellInfoRequest.orderBy = "goods_pv";
                                        GetGoodsSellInfoResponse getGoodsSellInfoResponse = getGoodsSellInfoRequest.GetGoodsSellInfo();
                                        if (getGoodsSellInfoResponse != null && getGoodsSellInfoResponse.Result != null && getGoodsSellInfoResponse.Result.ResultList != null && getGoodsSellInfoResponse.Result.ResultList.Count > 0)
                                        {
                                            // Rates are multiplied by 100 and suffixed with %, so
                                            // an API value of 0.05 becomes the text 5.00%.
                                            itemComm.avgGoodsVcr = DataConvert.ToDecimal(getGoodsSellInfoResponse.Result.ResultList[0].avgGoodsVcr) * 100 + "%";
                                            itemComm.goodsPv = getGoodsSellInfoResponse.Result.ResultList[0].goodsPv;
                                            itemComm.goodsUv = getGoodsSellInfoResponse.Result.ResultList[0].goodsUv;
                                            itemComm.goodsVcr = DataConvert.ToDecimal(getGoodsSellInfoResponse.Result.ResultList[0].goodsVcr) * 100 + "%";
                                            itemComm.payOrdCnt = getGoodsSellInfoResponse.Result.ResultList[0].payOrdCnt;
                                        }
                                    }
                                }
                                if (createTimeInfo || allInfo )
                                {
                                    // Looks the item up by goods_sn rather than by id, and sets
                                    // creatTime only when the response reports success with a
                                    // result.
                                    TELBEVEL.GetItemOnshopDetailRequest getItemOnshopDetailRequest = new TELBEVEL.GetItemOnshopDetailRequest();
                                    getItemOnshopDetailRequest.cookie = sysShop.Remark;
                                    getItemOnshopDetailRequest.goodSn = goodinfo.goods_sn;
                                    TELBEVEL.GetItemOnshopDetailResponse getItemOnshopDetailResponse = getItemOnshopDetailRequest.GetItemOnshopDetail();
                                    if (getItemOnshopDetailResponse != null && DataConvert.ToBoolean(getItemOnshopDetailResponse.success) && getItemOnshopDetailResponse.result != null)
                                    {
                                        itemComm.creatTime = GetDateTime(getItemOnshopDetailResponse.result.created_at);
                                    }
                                }
                                // Skips any commitId already collected on an earlier page or pass,
                                // keeping the first occurrence and logging the repeat.
                                if (!listCommitId.Contains(itemComm.commitId))
                                {
                                    listCommitId.Add(itemComm.commitId);
                                    itemList.Add(itemComm);
                                }
                                else
                                {
                                    Log.WriteLog("page" + page + "下载重复" + itemComm.commitId);
                                }
                            }
                        }
                    }
                    // page also advances after a pass has ended; the next pass resets it to 1.
                    page++;
                }
            }
            // SaveItem deletes and reinserts in one transaction; with an empty itemList it does
            // nothing, so a download that found no goods leaves the old rows in place and returns
            // them.
            _orderListService.SaveItem(itemList, shopId);
            return _orderListService.GetItemsByShopId(shopId);
        }

        /// <summary>
        /// Treats the text as whole seconds since 1970: appending seven zeros multiplies by
        /// 10,000,000 to get ticks. 1600000000 becomes 16000000000000000 ticks, that is 1.6 billion
        /// seconds, added to the 1970 epoch converted from UTC to local time. A null value yields
        /// 0000000 and so the epoch itself; non-numeric text throws FormatException out of the
        /// download.
        /// </summary>
        private DateTime GetDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        /// <summary>
        /// Runs on the caller's thread with parms[0] as the item list; unlike the threaded version
        /// it has no per-item exception handling, so an exception leaves the method and the
        /// remaining items are not sent.
        /// </summary>
        public object OnSale(params object[] parms)
        {
            IList<Sp_pddItem> itemList = parms[0] as IList<Sp_pddItem>;
            // Replaced on each call, so a previous operation's failures are gone once this starts.
            goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem item in itemList)
            {
                TELBEVEL.OnSaleRequest onSaleRequest = new TELBEVEL.OnSaleRequest();
                onSaleRequest.goodsId = item.commitId;
                Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(item.ShopId);
                // A shop missing from ShopData leaves mall_id and cookie unset on the request,
                // which is still sent.
                if (sysShop != null)
                {
                    onSaleRequest.mall_id = DataConvert.ToString(sysShop.UserId);
                    onSaleRequest.cookie = sysShop.Remark;
                }
                TELBEVEL.OnSaleResponse onSaleResponse = onSaleRequest.OnSale();
                // When error_msg contains 频繁, the request is repeated up to 50 times 2.2 seconds
                // apart, up to 110 seconds per item, stopping at the first success; the last
                // response is judged below.
                if (onSaleResponse != null && !string.IsNullOrEmpty(onSaleResponse.error_msg) && onSaleResponse.error_msg.IndexOf("频繁") >= 0)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        Thread.Sleep(2200);
                        onSaleResponse = onSaleRequest.OnSale();
                        if (onSaleResponse != null && DataConvert.ToBoolean(onSaleResponse.success))
                        {
                            break;
                        }
                    }
                }
                // Success sets Is_onsale to 1 and upserts the row; a failure records error_msg as
                // is, even when it is empty.
                if (onSaleResponse != null && DataConvert.ToBoolean(onSaleResponse.success))
                {
                    item.Is_onsale = 1;
                    _orderListService.UpdateItem(item);
                }
                else
                {
                    if (onSaleResponse != null)
                    {
                        goodIdAndInfoDic[item.commitId] = onSaleResponse.error_msg;
                    }
                    else
                    {
                        goodIdAndInfoDic[item.commitId] = "接口返回为空";
                    }
                }
            }
            // Holds failures only; an empty dictionary means every item reported success.
            return goodIdAndInfoDic;
        }



        /// <summary>
        /// Blocks until the worker finishes while pumping the message loop once a second, so the
        /// window stays responsive and the call takes at least one second. The returned dictionary
        /// is the one the worker created, read after it ends; the thread is a background thread, so
        /// it does not keep the process alive at exit.
        /// </summary>
        public object OnSale(IList<Sp_pddItem> selectGoodList)
        {
            // Sized by the item count; SetTextMessage later writes into it from the worker.
            _view = new ProgressBarView(selectGoodList.Count);
            _view.Show();
            updateProgress = new UpdateProgressBar(SetTextMessage);
            rowIndex = 0;
            totalNum = selectGoodList.Count;
            goodIdAndInfoDic = new Dictionary<string, string>();
            // The list goes in as the thread argument; the worker reads totalNum and rowIndex from
            // the fields reset just above.
            Thread _bThread = new Thread(new ParameterizedThreadStart(OnSaleThread));
            _bThread.IsBackground = true;

            _bThread.Start(selectGoodList);
            Application.DoEvents();
            Thread.Sleep(1000);
            while (_bThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            _view.Close();
            return goodIdAndInfoDic;
        }

        /// <summary>
        /// Same per-item steps as the params overload, but each item's exceptions are logged and
        /// recorded with the prefix 修改错误: so the loop continues.
        /// </summary>
        private void OnSaleThread(object obj)
        {
            IList<Sp_pddItem> itemList = obj as IList<Sp_pddItem>;
            // Creates a fresh dictionary again, replacing the one the caller set up; the caller
            // returns this one.
            goodIdAndInfoDic = new Dictionary<string, string>();

            foreach (Sp_pddItem item in itemList)
            {
                // Built from rowIndex before the request, so for 3 items the counter shown runs 1,
                // 2, 3 against a total of 3.
                updateProgress(rowIndex, "共" + totalNum + "条,正在上架第" + (rowIndex + 1) + "条");
                try
                {
                    TELBEVEL.OnSaleRequest onSaleRequest = new TELBEVEL.OnSaleRequest();
                    onSaleRequest.goodsId = item.commitId;
                    Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(item.ShopId);
                    if (sysShop != null)
                    {
                        onSaleRequest.mall_id = DataConvert.ToString(sysShop.UserId);
                        onSaleRequest.cookie = sysShop.Remark;
                    }
                    TELBEVEL.OnSaleResponse onSaleResponse = onSaleRequest.OnSale();
                    if (onSaleResponse != null && !string.IsNullOrEmpty(onSaleResponse.error_msg) && onSaleResponse.error_msg.IndexOf("频繁") >= 0)
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            Thread.Sleep(2200);
                            onSaleResponse = onSaleRequest.OnSale();
                            if (onSaleResponse != null && DataConvert.ToBoolean(onSaleResponse.success))
                            {
                                break;
                            }
                        }
                    }
                    if (onSaleResponse != null && DataConvert.ToBoolean(onSaleResponse.success))
                    {
                        item.Is_onsale = 1;
                        _orderListService.UpdateItem(item);
                    }
                    else
                    {
                        if (onSaleResponse != null)
                        {
                            goodIdAndInfoDic[item.commitId] = onSaleResponse.error_msg;
                        }
                        else
                        {
                            goodIdAndInfoDic[item.commitId] = "接口返回为空";
                        }
                    }
                }
                catch(Exception exc)
                {
                    Log.WriteLog(exc);
                    goodIdAndInfoDic[item.commitId] = "修改错误:"+exc.Message;
                }
                finally
                {
                    // Runs on success, failure and exception alike, so the counter equals the
                    // number of items handled.
                    rowIndex++;
                }
            }
        }
        /// <summary>
        /// Passes the filters through unchanged; status -1 means no on-sale filter, and
        /// checkSameName adds the duplicate-name filter and ordering in the DAO.
        /// </summary>
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName,bool checkSameName)
        {
            return _orderListService.GetItemsByInfo(shopid, status, goodsName,checkSameName);
        }

        /// <summary>
        /// Mirrors the on-sale params overload, but success sets Is_onsale to 0, and a failure with
        /// an empty error_msg records the raw response Body instead.
        /// </summary>
        public object OffSale(params object[] parms)
        {
            IList<Sp_pddItem> itemList = parms[0] as IList<Sp_pddItem>;
            goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem item in itemList)
            {
                TELBEVEL.OffSaleRequest offSaleRequest = new TELBEVEL.OffSaleRequest();
                offSaleRequest.goodId = item.commitId;
                Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(item.ShopId);
                if (sysShop != null)
                {
                    offSaleRequest.mall_id = DataConvert.ToString(sysShop.UserId);
                    offSaleRequest.cookie = sysShop.Remark;
                }
                TELBEVEL.OffSaleResponse offSaleResponse = offSaleRequest.OffSale();
                if (offSaleResponse != null && !string.IsNullOrEmpty(offSaleResponse.error_msg) && offSaleResponse.error_msg.IndexOf("频繁") >= 0)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        Thread.Sleep(2200);
                        offSaleResponse = offSaleRequest.OffSale();
                        if (offSaleResponse != null && DataConvert.ToBoolean(offSaleResponse.success))
                        {
                            break;
                        }
                    }
                }
                if (offSaleResponse != null && DataConvert.ToBoolean(offSaleResponse.success))
                {
                    item.Is_onsale = 0;
                    _orderListService.UpdateItem(item);
                }
                else
                {
                    if (offSaleResponse != null)
                    {
                        if (!string.IsNullOrEmpty(offSaleResponse.error_msg))
                        {
                            goodIdAndInfoDic[item.commitId] = offSaleResponse.error_msg;
                        }
                        else
                        {
                            goodIdAndInfoDic[item.commitId] = offSaleResponse.Body;
                        }
                    }
                    else
                    {
                        goodIdAndInfoDic[item.commitId] = "接口返回为空";
                    }
                }
            }
            return goodIdAndInfoDic;
        }

        /// <summary>
        /// Same blocking pattern as the list on-sale overload, with OffSaleThread as the worker.
        /// </summary>
        public object OffSale(IList<Sp_pddItem> selectGoodList)
        {
             _view = new ProgressBarView(selectGoodList.Count);
            _view.Show();
            updateProgress = new UpdateProgressBar(SetTextMessage);
            rowIndex = 0;
            totalNum = selectGoodList.Count;
            goodIdAndInfoDic = new Dictionary<string, string>();
            Thread _bThread = new Thread(new ParameterizedThreadStart(OffSaleThread));
            _bThread.IsBackground = true;

            _bThread.Start(selectGoodList);
            Application.DoEvents();
            Thread.Sleep(1000);
            while (_bThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            _view.Close();
            return goodIdAndInfoDic;
        }

        /// <summary>
        /// Per-item off-sale steps with the same exception capture and rowIndex handling as
        /// OnSaleThread.
        /// </summary>
        private void OffSaleThread(object obj)
        {
            IList<Sp_pddItem> itemList = obj as IList<Sp_pddItem>;
            goodIdAndInfoDic = new Dictionary<string, string>();

            foreach (Sp_pddItem item in itemList)
            {
                updateProgress(rowIndex, "共" + totalNum + "条,正在下架第" + (rowIndex + 1) + "条");
                try
                {
                    TELBEVEL.OffSaleRequest offSaleRequest = new TELBEVEL.OffSaleRequest();
                    offSaleRequest.goodId = item.commitId;
                    Renrafen.ToolBox.DbEntity.Sys_shop sysShop = ToolServer.ShopData.GetShopById(item.ShopId);
                    if (sysShop != null)
                    {
                        offSaleRequest.mall_id = DataConvert.ToString(sysShop.UserId);
                        offSaleRequest.cookie = sysShop.Remark;
                    }
                    TELBEVEL.OffSaleResponse offSaleResponse = offSaleRequest.OffSale();
                    // Same 频繁 retry as on-sale: up to 50 attempts 2.2 seconds apart, stopping at
                    // the first success.
                    if (offSaleResponse != null && !string.IsNullOrEmpty(offSaleResponse.error_msg) && offSaleResponse.error_msg.IndexOf("频繁") >= 0)
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            Thread.Sleep(2200);
                            offSaleResponse = offSaleRequest.OffSale();
                            if (offSaleResponse != null && DataConvert.ToBoolean(offSaleResponse.success))
                            {
                                break;
                            }
                        }
                    }
                    if (offSaleResponse != null && DataConvert.ToBoolean(offSaleResponse.success))
                    {
                        item.Is_onsale = 0;
                        _orderListService.UpdateItem(item);
                    }
                    else
                    {
                        if (offSaleResponse != null)
                        {
                            if (!string.IsNullOrEmpty(offSaleResponse.error_msg))
                            {
                                goodIdAndInfoDic[item.commitId] = offSaleResponse.error_msg;
                            }
                            else
                            {
                                goodIdAndInfoDic[item.commitId] = offSaleResponse.Body;
                            }
                        }
                        else
                        {
                            goodIdAndInfoDic[item.commitId] = "接口返回为空";
                        }
                    }
                }
                catch (Exception exc)
                {
                    Log.WriteLog(exc);
                    goodIdAndInfoDic[item.commitId] = "修改错误:" + exc.Message;
                }
                finally
                {
                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Three-argument form; the DAO treats it as checkSameName false.
        /// </summary>
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _orderListService.GetItemsByInfo(shopid, status, goodsName);
        }

        /// <summary>
        /// The same mall_id goes into every request, while each item's ShopId is passed to the util
        /// calls. Each item takes two remote calls: goodsLimitDelete first, and only when its
        /// Result is non-empty, goodsDelete for that commitId.
        /// </summary>
        public object DelGoods(params object[] parms)
        {
            IList<Sp_pddItem> itemList = parms[0] as IList<Sp_pddItem>;
            string mall_id = DataConvert.ToString(parms[1]);
            string creator = DataConvert.ToString(parms[2]);
            string creator_id = DataConvert.ToString(parms[3]);
            goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem item in itemList)
            {
                TELBEVEL.goodsLimitDeleteRequest goodsLimitDeleteRequest = new TELBEVEL.goodsLimitDeleteRequest();
                goodsLimitDeleteRequest.mall_id = mall_id;
                TELBEVEL.goodsLimitDeleteResponse goodsLimitDeleteResponse = PDDZhuliUtil.goodsLimitDelete(goodsLimitDeleteRequest, item.ShopId);
                // A missing or empty Result records the limit call's Body or a null notice and
                // skips the delete for this item.
                if (goodsLimitDeleteResponse == null || string.IsNullOrEmpty(goodsLimitDeleteResponse.Result))
                {
                    if (goodsLimitDeleteResponse == null)
                    {
                        goodIdAndInfoDic[item.commitId] = "批量删除失败goodsLimitDeleteResponse为空";
                    }
                    else
                    {
                        goodIdAndInfoDic[item.commitId] = "批量删除失败goodsLimitDeleteResponse:"+goodsLimitDeleteResponse.Body;
                    }
                }
                else
                {
                    TELBEVEL.goodsDeleteRequest goodsDeleteRequest = new TELBEVEL.goodsDeleteRequest();
                    goodsDeleteRequest.creator = creator;
                    goodsDeleteRequest.creator_id = creator_id;
                    goodsDeleteRequest.goods_id = item.commitId;
                    goodsDeleteRequest.mall_id = mall_id;
                    TELBEVEL.goodsDeleteResponse goodsDeleteResponse = PDDZhuliUtil.goodsDelete(goodsDeleteRequest, item.ShopId);
                    // Deletion keeps the local row and marks it with Is_onsale 2; failures fall
                    // back from error_msg to Body as in OffSale.
                    if (goodsDeleteResponse != null && DataConvert.ToBoolean(goodsDeleteResponse.success))
                    {
                        item.Is_onsale = 2;
                        _orderListService.UpdateItem(item);
                    }
                    else
                    {
                        if (goodsDeleteResponse != null)
                        {
                            if (!string.IsNullOrEmpty(goodsDeleteResponse.error_msg))
                            {
                                goodIdAndInfoDic[item.commitId] = goodsDeleteResponse.error_msg;
                            }
                            else
                            {
                                goodIdAndInfoDic[item.commitId] = goodsDeleteResponse.Body;
                            }
                        }
                        else
                        {
                            goodIdAndInfoDic[item.commitId] = "接口返回为空";
                        }
                    }
                }
            }
            return goodIdAndInfoDic;
        }


        /// <summary>
        /// Packs the four arguments into one object array because ParameterizedThreadStart passes a
        /// single object; DelGoodsThread unpacks them in the same order.
        /// </summary>
        public object DelGoods(IList<Sp_pddItem> selectGoodList,string mall_id,string creator,string creator_id)
        {
            _view = new ProgressBarView(selectGoodList.Count);
            _view.Show();
            updateProgress = new UpdateProgressBar(SetTextMessage);
            rowIndex = 0;
            totalNum = selectGoodList.Count;
            object[] parms = new object[]{selectGoodList,mall_id,creator,creator_id};

            goodIdAndInfoDic = new Dictionary<string, string>();
            Thread _bThread = new Thread(new ParameterizedThreadStart(DelGoodsThread));
            _bThread.IsBackground = true;
            _bThread.Start(parms);
            Application.DoEvents();
            Thread.Sleep(1000);
            while (_bThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            _view.Close();
            return goodIdAndInfoDic;
        }

        /// <summary>
        /// Threaded form of DelGoods with per-item exception capture and rowIndex advanced in
        /// finally.
        /// </summary>
        private void DelGoodsThread(object obj)
        {
            object[] parm = obj as object[];
            IList<Sp_pddItem> itemList = parm[0] as IList<Sp_pddItem>;
            string mall_id = DataConvert.ToString(parm[1]);
            string creator = DataConvert.ToString(parm[2]);
            string creator_id = DataConvert.ToString(parm[3]);
            goodIdAndInfoDic = new Dictionary<string, string>();
            goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem item in itemList)
            {
                // The counter shown before each item is rowIndex + 1 of totalNum, as in the other
                // workers.
                updateProgress(rowIndex, "共" + totalNum + "条,正在下架第" + (rowIndex + 1) + "条");
                try
                {
                    TELBEVEL.goodsLimitDeleteRequest goodsLimitDeleteRequest = new TELBEVEL.goodsLimitDeleteRequest();
                    goodsLimitDeleteRequest.mall_id = mall_id;
                    TELBEVEL.goodsLimitDeleteResponse goodsLimitDeleteResponse = PDDZhuliUtil.goodsLimitDelete(goodsLimitDeleteRequest, item.ShopId);
                    if (goodsLimitDeleteResponse == null || string.IsNullOrEmpty(goodsLimitDeleteResponse.Result))
                    {
                        if (goodsLimitDeleteResponse == null)
                        {
                            goodIdAndInfoDic[item.commitId] = "批量删除失败goodsLimitDeleteResponse为空";
                        }
                        else
                        {
                            goodIdAndInfoDic[item.commitId] = "批量删除失败goodsLimitDeleteResponse:" + goodsLimitDeleteResponse.Body;
                        }
                    }
                    else
                    {
                        TELBEVEL.goodsDeleteRequest goodsDeleteRequest = new TELBEVEL.goodsDeleteRequest();
                        goodsDeleteRequest.creator = creator;
                        goodsDeleteRequest.creator_id = creator_id;
                        goodsDeleteRequest.goods_id = item.commitId;
                        goodsDeleteRequest.mall_id = mall_id;
                        TELBEVEL.goodsDeleteResponse goodsDeleteResponse = PDDZhuliUtil.goodsDelete(goodsDeleteRequest, item.ShopId);
                        if (goodsDeleteResponse != null && DataConvert.ToBoolean(goodsDeleteResponse.success))
                        {
                            item.Is_onsale = 2;
                            _orderListService.UpdateItem(item);
                        }
                        else
                        {
                            if (goodsDeleteResponse != null)
                            {
                                if (!string.IsNullOrEmpty(goodsDeleteResponse.error_msg))
                                {
                                    goodIdAndInfoDic[item.commitId] = goodsDeleteResponse.error_msg;
                                }
                                else
                                {
                                    goodIdAndInfoDic[item.commitId] = goodsDeleteResponse.Body;
                                }
                            }
                            else
                            {
                                goodIdAndInfoDic[item.commitId] = "接口返回为空";
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    Log.WriteLog(exc);
                    // Exceptions from either remote call or the upsert are logged and recorded
                    // with the 修改错误: prefix, and the next item still runs.
                    goodIdAndInfoDic[item.commitId] = "修改错误:" + exc.Message;
                }
                finally
                {
                    rowIndex++;
                }
            }
        }
        #endregion

     
    }
}
