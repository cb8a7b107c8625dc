/*
 * Drives the goods list screen. It builds the view lazily, persists items through
 * IOrderListService, and calls remote store helpers to download goods, put them on or off sale,
 * delete them and re-upload edited names. ReflushItemsByShopId pages through three classes of
 * goods, removes duplicates by commitId, saves the batch and reloads it from storage. Batch
 * operations walk a list, retry certain errors, update each successful item locally and collect
 * failures keyed by commitId. The progress-bar name edit runs on a worker thread that shares
 * goodIdAndInfoDic, rowIndex and totalNum with the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoRix.SPGL.DbEntity;
using CyvoRix.SPGL.IPresenter;
using CyvoRix.SPGL.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using TELBEVEL;
using System.Threading;
using CyvoRix.SPGL.View;
using CyvoRix.SPGL.Common;
using jalrero.PDDZhuliItem.View;

namespace CyvoRix.SPGL.Presenter
{
    /// <summary>
    /// Per-instance fields hold the view, the timer and the progress state. Each call to the
    /// progress-bar EditGoodNames resets goodIdAndInfoDic, rowIndex and totalNum.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        OrderListAndDetailView _orderListAndDetailView;
        OrderListView _orderListView;
        IOrderListService _orderListService;

        

        /// <summary>
        /// The service must be non-null, because every persistence call dereferences it without a
        /// check.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// Creates the composite view on first access and wires it back to this presenter. On every
        /// access it also refetches the inner list view and rewires it, so _orderListView is set
        /// only once View has been read.
        /// </summary>
        OrderListAndDetailView View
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

        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                // Clearing Parent detaches the control from its container before it is disposed.
                // Nulling the field afterwards means a later View access builds a fresh view.
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }
        
        /// <summary>
        /// Order matters here. Items of deleted shops are purged first. Reading View then creates
        /// the view and sets _orderListView, and the last line needs that field to be non-null.
        /// </summary>
        public void Start()
        {
            DeleteItem();//删除已删除店铺的商品;
            View.ShowView();
            // The timer runs at the default interval, and its Tick handler stops it, so it fires
            // only once.
            _timer = new System.Windows.Forms.Timer();
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            _orderListView.OrderListPresenter = this;
        }

        private void DeleteItem()
        {
            // The method group resolves to the params overload below, which serves as the work
            // delegate. It is called with no arguments.
            ExcuteUseProgessBar.Excute("删除已删除店铺商品", DeleteItem, null);
        }

        /// <summary>
        /// Returns true unconditionally. An exception from the service propagates to the executor.
        /// </summary>
        private object DeleteItem(params object[] parms)
        {
            _orderListService.DeleteItem();
            return true;
        }

        System.Collections.Generic.List<System.Threading.EventWaitHandle> _waits;
        System.Windows.Forms.Timer _timer;
        void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
        }

        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId)
        {
            _orderListService.SaveItem(pddItemList, shopId);
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _orderListService.GetItemsByShopId(shopid);
        }

        /// <summary>
        /// parms[0] is the shop id. The shop's UserId becomes mall_id and its Remark becomes the
        /// request cookie. After the three download passes, the method returns the list stored for
        /// the shop, not the raw download.
        /// </summary>
        public object ReflushItemsByShopId(params object[] parms)
        {
            int shopid = parms[0].ToInt();

            // Precondition: the shop id must exist, because shop is dereferenced on the next line
            // without a check.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopid);
            string mallId= shop.UserId.ToString();


            IList<Sp_pddItem> pddItemList = new List<Sp_pddItem>();
            IList<string> goodsIdList = new List<string>();

            GetShopItemRequest getShopItemRequest = new GetShopItemRequest();
            bool getNextPageInfo = true;
            int currentPage = 1;
            bool isSaleSoldOut = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", "").ToBoolean();
            var DownloadInfoTimeValue = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "");
            if(string.IsNullOrEmpty(DownloadInfoTimeValue))
            {
                DownloadInfoTimeValue = "1";
            }
            bool SellNum = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "SellNum", "").ToBoolean();
            bool CreateTime = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", "").ToBoolean();
            bool DownloadDetail = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", "").ToBoolean();
            #region 0在售1售罄2下架

            // Pass 0 requests goods that are on sale and not sold out, pass 1 goods on sale but
            // sold out, and pass 2 off-sale goods with sold_out left empty. Paging restarts at 1
            // for each pass, and the same request object is reused.
            for (int i = 0; i < 3; i++)
            {
                currentPage = 1;
                getNextPageInfo = true;
                if (i == 0)//在售
                {
                    getShopItemRequest.Is_onsale = "1";
                    getShopItemRequest.sold_out = "0";
                }
                else if(i==1)//售罄
                {
                    getShopItemRequest.Is_onsale = "1";
                    getShopItemRequest.sold_out = "1";
                }
                else//下架商品
                {
                    getShopItemRequest.Is_onsale = "0";
                    getShopItemRequest.sold_out = "";
                }


                while (getNextPageInfo)
                {
                    getShopItemRequest.Page = currentPage;
                    // The page size is fixed at 50, and the end-of-data test below assumes that
                    // value.
                    getShopItemRequest.Size = 50;
                    getShopItemRequest.mall_id = mallId;
                    getShopItemRequest.cookie = shop.Remark;

                    Log.WriteLog("正在拉去商品第" + currentPage + "页,每页50条");
                    GetShopItemResponse getShopItemResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.GetShopItem(getShopItemRequest);

                    // When the response or its goods list is missing and there is no body at all,
                    // the code waits one second and retries once through the request's own
                    // GetShopItem. Paging for this pass stops if that retry also fails, or if a
                    // body came back without a goods list.
                    if (getShopItemResponse == null || getShopItemResponse.ShopItemData == null || getShopItemResponse.ShopItemData.goodsList == null)
                    {
                        if (getShopItemResponse == null || string.IsNullOrEmpty(getShopItemResponse.Body))
                        {
                            System.Threading.Thread.Sleep(1000);
                            getShopItemResponse = getShopItemRequest.GetShopItem();
                            if (getShopItemResponse == null || getShopItemResponse.ShopItemData == null || getShopItemResponse.ShopItemData.goodsList == null)
                            {
                                getNextPageInfo = false;
                            }
                        }
                        else
                        {
                            getNextPageInfo = false;
                        }
                    }
                    if (getShopItemResponse != null && getShopItemResponse.ShopItemData != null && getShopItemResponse.ShopItemData.goodsList != null)
                    {
                        // Stops once the goods seen so far reach the reported total. For example,
                        // page 3 holding 20 goods with a total of 120 gives (3-1)*50+20 = 120 >=
                        // 120, so no page 4 is requested.
                        if ((currentPage - 1) * 50 + getShopItemResponse.ShopItemData.goodsList.Count >= getShopItemResponse.ShopItemData.total.ToInt())
                        {
                            getNextPageInfo = false;
                            
                        }
                        // An empty page also ends the pass, which covers a total that is never
                        // reached.
                        if (getShopItemResponse.ShopItemData.goodsList.Count == 0)
                        {
                            getNextPageInfo = false;
                        }
                        else
                        {
                            foreach (GoodInfo pddGoodsInfo in getShopItemResponse.ShopItemData.goodsList)
                            {
                                Sp_pddItem sp_pddItem = new Sp_pddItem();

                                sp_pddItem.commitId = pddGoodsInfo.id;
                                sp_pddItem.Goods_name = pddGoodsInfo.goods_name;
                                sp_pddItem.ShopId = shopid;
                                sp_pddItem.Is_onsale = pddGoodsInfo.is_onsale.ToBoolean().ToInt(); ;
                                sp_pddItem.editStatus = 0;
                                
                                if(pddGoodsInfo.sku_group_price!=null && pddGoodsInfo.sku_group_price.Count == 2)
                                {
                                    // Each price array must be exactly two elements, read as [min,
                                    // max] and divided by 100. For example, [1990, 2990] is stored
                                    // as "19.9" and "29.9" in current-culture formatting. Any
                                    // other length leaves that pair of fields unset.
                                    double minGroupPrice = pddGoodsInfo.sku_group_price[0].ToDouble()/100d;
                                    double maxGroupPrice = pddGoodsInfo.sku_group_price[1].ToDouble()/100d;
                                    sp_pddItem.minTeamPrice = minGroupPrice.ToString();
                                    sp_pddItem.maxTeamPrice = maxGroupPrice.ToString();
                                }
                                if (pddGoodsInfo.sku_price != null && pddGoodsInfo.sku_price.Count == 2)
                                {
                                    double minSinglePrice = pddGoodsInfo.sku_price[0].ToDouble() / 100d;
                                    double maxSinglePrice = pddGoodsInfo.sku_price[1].ToDouble() / 100d;
                                    sp_pddItem.minSinglePrice = minSinglePrice.ToString();
                                    sp_pddItem.maxSinglePrice = maxSinglePrice.ToString();
                                }

                                // commitId removes duplicates across all pages and all three
                                // passes. The first occurrence is kept, and later copies are only
                                // logged.
                                if (!goodsIdList.Contains(sp_pddItem.commitId))
                                {
                                    goodsIdList.Add(sp_pddItem.commitId);
                                    pddItemList.Add(sp_pddItem);
                                }
                                else
                                {

                                    Log.WriteLog("page" + currentPage + "下载重复" + sp_pddItem.commitId);
                                }
                            }//end foreach
                        }
                    }

                    // The counter advances even after paging has stopped. The top of the next pass
                    // resets it.
                    currentPage++;

                }//end while

            }//end for 


            #endregion


            // Saves the whole downloaded set, then re-reads it so the caller sees what the service
            // persisted.
            _orderListService.SaveItem(pddItemList, shopid);
            return _orderListService.GetItemsByShopId(shopid);
        }


   
        /// <summary>
        /// Treats timeStamp as Unix seconds. Appending seven zeros multiplies by 10^7, turning
        /// seconds into 100-ns ticks, so "1" becomes 10,000,000 ticks, one second. The epoch is
        /// converted to local time first, and a non-numeric string makes long.Parse throw.
        /// </summary>
        private DateTime GetDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            dateTimeStart.Add(toNow);
            return dateTimeStart.Add(toNow);
        }

        /// <summary>
        /// parms[0] must be an IList&lt;Sp_pddItem&gt;. The as-cast gives null for any other type,
        /// and the loop then throws. Items are handled one request at a time. On success Is_onsale
        /// becomes 1 and is saved. The returned dictionary holds only failures, so an empty one
        /// means every item succeeded.
        /// </summary>
        public object OnSale(params object[] parms)
        {
            IList<Sp_pddItem> pddItems = parms[0] as IList<Sp_pddItem>;
            Dictionary<string, string> goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem pddItem in pddItems)
            {
                OnSaleRequest onSaleRequest = new OnSaleRequest();
                onSaleRequest.goodsId = pddItem.commitId;
                Sys_shop shop = ToolServer.ShopData.GetShopById(pddItem.ShopId);
                // With no shop found, the request is sent without mall_id and cookie.
                if (shop != null)
                {
                        onSaleRequest.mall_id = shop.UserId.ToString();
                        onSaleRequest.cookie = shop.Remark;
                    
                }
                OnSaleResponse info = onSaleRequest.OnSale();
                // When the error text contains 频繁, the call is retried up to three more times, two
                // seconds apart, stopping at the first success. This adds at most about six
                // seconds per item.
                if (info != null && !string.IsNullOrEmpty(info.error_msg) && info.error_msg.IndexOf("频繁") >= 0)//防止接口不稳定
                {
                    for (int i = 0; i < 3;i++ )
                    {
                        System.Threading.Thread.Sleep(2000);
                        info = onSaleRequest.OnSale();
                        if(info!=null&&info.success.ToBoolean())
                        {
                            break;
                        }
                    }
                }
                if (info != null && info.success.ToBoolean())
                {
                    pddItem.Is_onsale = 1;
                    _orderListService.UpdateItem(pddItem);
                }
                else if (info != null)
                {
                    // The indexer overwrites, so a commitId repeated in the input keeps only its
                    // last message.
                    goodIdAndInfoDic[pddItem.commitId] = info.error_msg;
                }
                else
                {
                    goodIdAndInfoDic[pddItem.commitId] = "接口返回为空";
                }
            }
            return goodIdAndInfoDic;
        }

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName, int editStatus)
        {
            return _orderListService.GetItemsByInfo(shopid, status, goodsName, checkSameName, editStatus);
        }

        /// <summary>
        /// Works like OnSale but sets Is_onsale to 0. When error_msg is empty it records the raw
        /// Body instead.
        /// </summary>
        public object OffSale(params object[] parms)
        {
            IList<Sp_pddItem> pddItems = parms[0] as IList<Sp_pddItem>;
            Dictionary<string, string> goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem pddItem in pddItems)
            {
                OffSaleRequest offSaleRequest = new OffSaleRequest();
                offSaleRequest.goodId = pddItem.commitId;
                Sys_shop shop = ToolServer.ShopData.GetShopById(pddItem.ShopId);
                if (shop != null)
                {
                        offSaleRequest.mall_id =shop.UserId.ToString();
                        offSaleRequest.cookie = shop.Remark;
                }
                OffSaleResponse info = offSaleRequest.OffSale();
                if (info != null && !string.IsNullOrEmpty(info.error_msg) && info.error_msg.IndexOf("频繁") >= 0)//防止接口不稳定
                {
                    // Off-sale retries run up to 50 attempts 1.1 seconds apart, so a single item
                    // can hold the caller for roughly 55 seconds.
                    for (int i = 0; i < 50; i++)
                    {
                        System.Threading.Thread.Sleep(1100);
                        info = offSaleRequest.OffSale();
                        if (info != null && info.success.ToBoolean())
                        {
                            break;
                        }
                    }
                }
                if (info != null && info.success.ToBoolean())
                {
                    pddItem.Is_onsale = 0;
                    _orderListService.UpdateItem(pddItem);
                }
                else if(info != null)
                {
                    if (!string.IsNullOrEmpty(info.error_msg))
                    {
                        goodIdAndInfoDic[pddItem.commitId] = info.error_msg;
                    }
                    else
                    {
                        goodIdAndInfoDic[pddItem.commitId] =info.Body;
                    }
                }
                else
                {
                    goodIdAndInfoDic[pddItem.commitId] = "接口返回为空";
                }
            }
            return goodIdAndInfoDic;
        }

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, int editStatus)
        {
            return _orderListService.GetItemsByInfo(shopid, status, goodsName,  editStatus);
        }

        /// <summary>
        /// parms are the item list, mall_id, creator and creator_id, in that order. A limit-delete
        /// call runs first, and only a non-empty Result lets goodsDelete run for that item. A
        /// successful delete sets Is_onsale to 2, which marks deleted goods locally alongside 0 and
        /// 1.
        /// </summary>
        public object DelGoods(params object[] parms)
        {
            IList<Sp_pddItem> pddItems = parms[0] as IList<Sp_pddItem>;
            string mall_id = DataConvert.ToString(parms[1]);
            string CREATOR = DataConvert.ToString(parms[2]);
            string CREATOR_ID = DataConvert.ToString(parms[3]);
            Dictionary<string, string> goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem pddItem in pddItems)
            {
                // The limit-delete request carries only mall_id and no goods id, so the same
                // request is sent again for every item.
                goodsLimitDeleteRequest goodsLimitDeleteRequest = new goodsLimitDeleteRequest();
                goodsLimitDeleteRequest.mall_id = mall_id;
                goodsLimitDeleteResponse goodsLimitDeleteResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.goodsLimitDelete(goodsLimitDeleteRequest, pddItem.ShopId);
                if (goodsLimitDeleteResponse == null || string.IsNullOrEmpty(goodsLimitDeleteResponse.Result))
                {
                    if (goodsLimitDeleteResponse == null)
                    {
                        goodIdAndInfoDic[pddItem.commitId] = "批量删除失败goodsLimitDeleteResponse为空";
                    }
                    else
                    {
                        goodIdAndInfoDic[pddItem.commitId] = "批量删除失败goodsLimitDeleteResponse:" + goodsLimitDeleteResponse.Body;
                    }
                }
                else
                {
                    {
                        goodsDeleteRequest goodsDeleteRequest = new goodsDeleteRequest();
                        goodsDeleteRequest.creator = CREATOR;
                        goodsDeleteRequest.creator_id = CREATOR_ID;
                        goodsDeleteRequest.goods_id = pddItem.commitId;
                        goodsDeleteRequest.mall_id = mall_id;
                        goodsDeleteResponse goodsDeleteResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.goodsDelete(goodsDeleteRequest, pddItem.ShopId);
                        if (goodsDeleteResponse != null && goodsDeleteResponse.success.ToBoolean())
                        {
                            pddItem.Is_onsale = 2;
                            _orderListService.UpdateItem(pddItem);
                        }
                        else if (goodsDeleteResponse != null)
                        {
                            if (!string.IsNullOrEmpty(goodsDeleteResponse.error_msg))
                            {
                                goodIdAndInfoDic[pddItem.commitId] = goodsDeleteResponse.error_msg;
                            }
                            else
                            {
                                goodIdAndInfoDic[pddItem.commitId] = goodsDeleteResponse.Body;
                            }
                        }
                        else
                        {
                            goodIdAndInfoDic[pddItem.commitId] = "接口返回为空";
                        }
                    }
                }
            }
            return goodIdAndInfoDic;
        }
        /// <summary>
        /// Synchronous variant that runs on the calling thread. EditItem returns an empty string on
        /// success and a message otherwise. Exceptions are logged and recorded per item, so one
        /// failure does not stop the batch.
        /// </summary>
        public object EditGoodNames(params object[] parms)
        {
            IList<Sp_pddItem> pddItems = parms[0] as IList<Sp_pddItem>;
            Dictionary<string, string> goodIdAndInfoDic = new Dictionary<string, string>();
            foreach (Sp_pddItem pddItem in pddItems)
            {
                try
                {
                    string result = EditItem(pddItem);
                    if (!string.IsNullOrEmpty(result))
                    {
                        goodIdAndInfoDic[pddItem.commitId] = result;
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                    goodIdAndInfoDic[pddItem.commitId] = "修改错误:"+ex.Message;
                }
            
            }
            return goodIdAndInfoDic;
        }
       

        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            return _orderListService.UpdateItem(item);
        }


        /// <summary>
        /// Shows a progress window and runs the edits on a worker thread. Every second it calls
        /// DoEvents to keep the UI responding, until the thread ends. It then closes the window and
        /// returns the failure dictionary, taking at least one second even for an empty list.
        /// </summary>
        public object EditGoodNames(List<Sp_pddItem> selectGoodList)
        {
            _view = new ProgressBarView(selectGoodList.Count);
            _view.Show();
            updateProgress = new UpdateProgressBar(SetTextMessage);
            rowIndex = 0;
            totalNum = selectGoodList.Count;
            // The shared fields are reset before the thread starts. This method reads
            // goodIdAndInfoDic only after the thread has finished.
            goodIdAndInfoDic = new Dictionary<string, string>();
            Thread thread = new Thread(EditGoodNamesThread);
            // A background thread does not keep the process alive when the application exits.
            thread.IsBackground = true;
            thread.Start(selectGoodList);
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(1000);
            while (thread.IsAlive)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(1000);
            }
            _view.Close();
            return goodIdAndInfoDic;
        }

        void EditGoodNamesThread(object obj)
        {
            IList<Sp_pddItem> pddItems = obj as IList<Sp_pddItem>;
            foreach(Sp_pddItem pddItem in pddItems)
            {
                // Reports progress before each item using a one-based position. With totalNum 5
                // and rowIndex 0, the text says item 1 of 5.
                updateProgress(rowIndex,"共"+totalNum+"条,正在上传第" + (rowIndex + 1) + "条");
                try
                {
                    string result = EditItem(pddItem);
                    if (!string.IsNullOrEmpty(result))
                    {
                        goodIdAndInfoDic[pddItem.commitId] = result;
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                    goodIdAndInfoDic[pddItem.commitId] = "修改错误:" + ex.Message;
                }
                finally
                {
                    // Incrementing in finally keeps the counter moving even when an item throws.
                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Holds failure messages keyed by commitId. The worker thread fills it, and the caller of
        /// the progress-bar EditGoodNames returns it.
        /// </summary>
        Dictionary<string, string> goodIdAndInfoDic;
        private delegate void UpdateProgressBar(int currentIndex, string info);
        private UpdateProgressBar updateProgress;
        int _failNum = 0;

        int totalNum;
        /// <summary>
        /// Zero-based index of the item being uploaded. Only the worker thread writes it.
        /// </summary>
        int rowIndex;
        int _successNum=0;
        int _uploadSuccessNum = 0;
        ProgressBarView _view;

        /// <summary>
        /// Forwards to the progress view. _view must already exist, which the progress-bar
        /// EditGoodNames ensures.
        /// </summary>
        public void SetTextMessage(int currentIndex, string info)
        {
            _view.SetInfo(currentIndex, info);
        }

        /// <summary>
        /// Re-uploads one item with its edited name in a fixed sequence. It resolves the online
        /// goods_id from commitId, fetches the full goods record, copies that record into an
        /// UploadItemEntity, uploads it, checks commit availability, then submits. Each failed step
        /// returns a message, and an empty string means success.
        /// </summary>
        private string EditItem(Sp_pddItem item)
        {
            GetCreateBySnResponse myGoodsResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.GetCreateBySn(item.ShopId, item.commitId);
            if (myGoodsResponse == null)
            {
                return "获取ID失败";
            }
            if (myGoodsResponse != null && !string.IsNullOrEmpty(myGoodsResponse.error_msg))
            {
                return "GetCreateBySnResponse" + myGoodsResponse.error_msg;
            }

            string goods_id = myGoodsResponse.GetCreateBySnResponseResult.goods_id;  
            GetMyGoodsResponse response=jalrero.PDDZhuliItem.Common.PDDZhuliUtil.GetMyGoods(item.ShopId, goods_id);
            if(response==null)
            {
                return "获取商品信息为空";
            }
            if (response != null && !string.IsNullOrEmpty(response.error_msg))
            {
                return "myGoodsResponse" + response.error_msg;
            }
            // An unchanged name stops the process before any upload. The item is then reported
            // with a message, not counted as a success.
            if (response.MyGoodsResult.goods_name == item.Goods_name)
            {
                return "当前商品名称未发生变化";
            }
            UploadItemEntity entity = new UploadItemEntity();
            entity.cat_id = response.MyGoodsResult.cat_id;
            entity.country = response.MyGoodsResult.country;
            entity.country_id = response.MyGoodsResult.country_id;
            entity.customs = response.MyGoodsResult.customs;
            entity.fabric = response.MyGoodsResult.fabric;
            entity.fabric_content = response.MyGoodsResult.fabric_content;
            entity.goods_desc = response.MyGoodsResult.goods_desc;
            // This is the only field taken from the local item. Every other field comes from the
            // fetched online record.
            entity.goods_name = item.Goods_name;
            entity.goods_type = response.MyGoodsResult.goods_type;
            entity.itemOnlineId = goods_id;
            entity.hd_thumb_url = response.MyGoodsResult.hd_thumb_url;
            entity.image_url = response.MyGoodsResult.image_url;
            entity.is_customs = response.MyGoodsResult.is_customs.ToInt();
            entity.is_pre_sale = response.MyGoodsResult.is_pre_sale;
            entity.is_folt = response.MyGoodsResult.is_folt;
            entity.is_refundable = response.MyGoodsResult.is_refundable;
            entity.market_price = response.MyGoodsResult.market_price.ToInt();
            entity.out_goods_sn = response.MyGoodsResult.commit_extension.out_goods_sn;
            entity.pre_sale_time = response.MyGoodsResult.pre_sale_time;
            entity.second_hand = response.MyGoodsResult.second_hand;
            entity.share_desc = response.MyGoodsResult.share_desc;

            entity.shelf_life = response.MyGoodsResult.shelf_life.ToInt();
            entity.shipment_limit_second = response.MyGoodsResult.shipment_limit_second;
            entity.thumb_url = response.MyGoodsResult.thumb_url;
            entity.tinyName = response.MyGoodsResult.tiny_name;
            entity.warehouse = response.MyGoodsResult.warehouse;
            entity.warm_tips = response.MyGoodsResult.warm_tips;
            entity.paper_length = response.MyGoodsResult.paper_length;
            entity.paper_net_weight = response.MyGoodsResult.paper_net_weight;
            entity.paper_plies_num = response.MyGoodsResult.paper_plies_num;
            entity.paper_width = response.MyGoodsResult.paper_width;
            entity.tiny_name = response.MyGoodsResult.tiny_name;
            entity.groups = new Group();
            // groups, galleries and sku are dereferenced without null checks, so the fetched
            // record must contain them. Both callers catch any exception thrown here and record
            // it.
            entity.groups.buy_limit = response.MyGoodsResult.groups.buy_limit.ToInt();
            entity.groups.customer_num = response.MyGoodsResult.groups.customer_num.ToInt();
            entity.groups.order_limit = response.MyGoodsResult.groups.order_limit.ToInt();
            entity.gallery = new List<uploadImg>();
            foreach (MyGallery item2 in response.MyGoodsResult.galleries)
            {
                uploadImg gallery = new uploadImg();
                gallery.height = item2.height.ToInt();
                gallery.type = item2.type;
                gallery.url = item2.url;
                gallery.width = item2.width.ToInt();
                entity.gallery.Add(gallery);
            }
            entity.skus = new List<SKU>();
            foreach (MySku sku in response.MyGoodsResult.sku)
            {
                SKU sKU = new SKU();
                sKU.id = sku.id.ToInt();
                sKU.is_onsale = sku.is_onsale.ToInt();
                sKU.limit_quantity = sku.limit_quantity.ToInt();
                sKU.multi_price = sku.multi_price.ToInt();
                sKU.out_sku_sn = sku.out_sku_sn;
                sKU.price = sku.price.ToInt();
                sKU.quantity_delta = sku.quantity_delta;
                sKU.thumb_url = sku.thumb_url;
                sKU.weight = sku.weight;
                sKU.spec = new List<Spec>();
                // Specs are copied inside each SKU, so every SKU gets its own spec list.
                foreach (MySpec spec in sku.spec)
                {
                    Spec spec2 = new Spec();
                    spec2.parent_id = spec.parent_id;
                    spec2.parent_name = spec.parent_name;
                    spec2.spec_id = spec.spec_id;
                    spec2.spec_name = spec.spec_name;
                    sKU.spec.Add(spec2);
                }
                entity.skus.Add(sKU);
            }

            UploadItemResponse uploadResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.uploadItem(item.ShopId, entity);
            if (uploadResponse == null)
            {
                return "UploadItemResponse为空";
            }
            if (!string.IsNullOrEmpty(uploadResponse.error_msg))
            {
                return "UploadItemResponse" + uploadResponse.error_msg;
            }
            // Only a null availability response stops the flow; its content is not examined.
            isCommitAvailableResponse isCommitAvailableResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.isCommitAvailable(item.ShopId, goods_id);
            if (isCommitAvailableResponse == null)
            {
                return "isCommitAvailableResponse为空";
            }
            SubmitItemResponse submitItemResponse = jalrero.PDDZhuliItem.Common.PDDZhuliUtil.submitItem(item.ShopId, entity);
            if (submitItemResponse == null)
            {
                return "SubmitItemResponse为空";
            }
            if (!string.IsNullOrEmpty(submitItemResponse.error_msg))
            {
                return "提交失败:" + submitItemResponse.error_msg;
            }
            // On success the local copy is reset to editStatus 0 and Is_onsale 1 and saved.
            item.editStatus = 0;
            item.Is_onsale = 1;
            _orderListService.UpdateItem(item);
            return "";
        }
       
       
    }
}
