/*
 * Runs the keyword rank search and edits the keyword lists of goods. ReflushItemsByShopId groups
 * the requested keywords by product and starts one worker thread per keyword, at most five at
 * once, each running GetKeyWordPosition. When every worker has finished, it saves all the
 * collected rows in one call. Workers share _itemListAll, guarded by the static obj lock, and a
 * thread counter guarded by _lockObj, which the calling thread polls while pumping UI messages.
 * The remaining members forward to IOrderListService or adjust the comma-joined ranking field of a
 * goods row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoRix.RankingSearch.IPresenter;
using Renrafen.ToolBox.Common;
using CyvoRix.RankingSearch.View;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.CommonUtil;
using CyvoRix.RankingSearch.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using System.Collections;
using TELBEVEL;
using System.Threading;
using jalrero.PDDZhuliItem.Common;
namespace CyvoRix.RankingSearch.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// Guards _threadCount. The lock is static, so every presenter instance shares it.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Guards rowIndex, which each worker increments as it finishes.
        /// </summary>
        private static object _lockViewObj = new object();
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private IOrderListService _orderListService;
        private IMoreKeyWordPresenter _moreKeyWordPresenter;
        /// <summary>
        /// Holds the current product's keywords and is replaced for each product in
        /// ReflushItemsByShopId.
        /// </summary>
        private IList<string> RemindItemIdList = new List<string>();
        /// <summary>
        /// Collects the rows produced by the workers of the current ReflushItemsByShopId call. It
        /// is cleared when that call starts and written only under the obj lock.
        /// </summary>
        private IList<Sp_pddCategory> _itemListAll = new List<Sp_pddCategory>();
        private int _threadCount;
        private int rowIndex;
        public OrderListPresenter(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }

        private IMoreKeyWordPresenter Single_MoreKeyWordPresenter
        {
            get
            {
                if (_moreKeyWordPresenter == null)
                {
                    _moreKeyWordPresenter = ObjectGetter.GetPresenter<IMoreKeyWordPresenter>();
                }
                return _moreKeyWordPresenter;
            }
            set
            {
                _moreKeyWordPresenter = value;
            }
        }

        /// <summary>
        /// Creates the combined view on first use. On every read, it also refetches the inner
        /// OrderListView and points that view's presenter at this instance.
        /// </summary>
        private OrderListAndDetailView View
        {
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;;
                }
                this._orderListView = this._orderListAndDetailView.GetOrderListView();
                this._orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }

        }

        /// <summary>
        /// Detaches and disposes the view, then clears the field so that the next read of View
        /// builds a new one.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }


        public void Start()
        {
            View.ShowView();
        }

        public IList<Sp_pddCategory> ShowPresenter_OrderList()
        {
            return Single_MoreKeyWordPresenter.ShowPresenter_MoreKeyWord();

        }

        private void IntialThread()
        {
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }
        private void AddThread()
        {
            lock (_lockObj)
            {
                _threadCount++;
            }
        }
        /// <summary>
        /// Read without the lock. The wait loops only poll this value, so a stale read just delays
        /// them by one more sleep.
        /// </summary>
        private int ThreadCount
        {
            get { return _threadCount; }
        }
        /// <summary>
        /// Clamps the count at zero, so an extra call cannot push later AddThread counts below the
        /// true number of running workers.
        /// </summary>
        private void RemoveThread()
        {
            lock (_lockObj)
            {
                _threadCount--;
                if (_threadCount < 0)
                {
                    _threadCount = 0;
                }
            }
        }


        /// <summary>
        /// parms[0] is read as both productId and shopId. productId is overwritten for each grouped
        /// product. shopId stays the value used by every worker and by the final save, unless a
        /// worker changes it.
        /// </summary>
        public object ReflushItemsByShopId(params object[] parms)
        {
            _itemListAll.Clear();
            int productId = DataConvert.ToInt(parms[0]);
            string productIdData = DataConvert.ToString(parms[1]);
            int shopId = DataConvert.ToInt(parms[0]);
            Dictionary<string, string> obkey = new Dictionary<string, string>();
            string[] allKeyWord = new string[] { };
            // Duplicate ids are merged, so each product is processed once. For example, items
            // 101/a, 101/b and 202/c become {"101": "a,b", "202": "c"}.
            jsonTemp objt = (jsonTemp)JsonClassDic.JsonStringToEntity(productIdData,typeof(jsonTemp));
            if (objt.items.Count > 0)
            {
                for (int i = 0; i < objt.items.Count; i++)
                {
                    jsonTempItems item = objt.items[i];
                    if (obkey.ContainsKey(item.id))
                    {
                        obkey[item.id] = obkey[item.id] + "," + item.key;
                    }
                    else
                    {
                        obkey.Add(item.id, item.key);
                    }
                }
            }
            List<Sp_pddCategory> itemList = new List<Sp_pddCategory>();

            GetGoodsCategoryRequest rankingRequest = new GetGoodsCategoryRequest();

            int maxThreads = 5;
            IntialThread();
            foreach (KeyValuePair<string, string> item in obkey)
            {
                productId = DataConvert.ToInt(item.Key);
                // Either branch splits the value after full-width commas are turned into ASCII
                // ones, so "a，b" and "a,b" both yield a and b.
                if (item.Value.IndexOf(',') > -1)
                {
                    allKeyWord = item.Value.Replace('，', ',').Split(',');
                }
                else
                {
                    allKeyWord = item.Value.Replace('，', ',').Split(',');
                }

                RemindItemIdList = new List<string>(allKeyWord);
                foreach (string keyWord in RemindItemIdList)
                {
                    // Empty entries, for example from a trailing comma, are skipped.
                    if (!string.IsNullOrEmpty(keyWord))
                    {
                        // A per-iteration copy, so each thread delegate keeps its own keyword.
                        string keyWordTemp = keyWord;
                        // Throttles the workers: while five are running, the calling thread pumps
                        // messages with DoEvents and sleeps one second before checking again, so
                        // the form stays responsive.
                        while (ThreadCount >= maxThreads)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Thread.Sleep(1000);
                        }

                        // The delegate captures productId and shopId as shared variables.
                        // productId cannot change under a worker, because the loop below waits for
                        // every worker of this product before moving on. When shopId is -2, a
                        // worker replaces it with the shop of the saved row for this product and
                        // keyword, and later workers and the final save then see that value.
                        System.Threading.ThreadStart tempThread = delegate
                        {
                            if (shopId == -2)
                            {
                                Sp_pddCategory singel = _orderListService.GetGoodsCategoryItem(productId.ToString(), keyWordTemp);
                                if (singel != null)
                                {
                                    shopId = singel.shopId;
                                }
                            }
                            GetKeyWordPosition(productId, keyWordTemp, shopId);
                        };

                        System.Threading.Thread sscThread = new System.Threading.Thread(tempThread);
                        // Counting the worker before Start means the wait loops include it even if
                        // it has not begun running yet.
                        AddThread();
                        sscThread.Start();
                    }
                }
                Thread.Sleep(1000);
                // Waits, while pumping messages, until every worker of this product has finished,
                // so the workers of the next product never overlap with it.
                while (ThreadCount > 0)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(1000);
                }
            }

            // Runs only after all workers have finished. The DAO replaces each stored row that
            // matches a new result's productId and ranking. The value passed as the productId
            // argument here is shopId.
            _orderListService.GoodsCategory(_itemListAll, shopId, "");
            return _itemListAll;
        }

        /// <summary>
        /// Must run on a thread of its own, such as the ones started above. Its finally block
        /// decrements the worker count and then aborts the current thread, so the return line is
        /// never reached there. It pages through the search results for word, 550 at a time, until
        /// productId appears, a page comes back empty or the reported total is reached.
        /// </summary>
        public Sp_pddCategory GetKeyWordPosition(int productId, string word, int shopId)
        {
            Sp_pddCategory returnObj = new Sp_pddCategory();
            try
            {
                GetGoodsCategoryRequest gcr = new GetGoodsCategoryRequest();

                int isFind = 0;
                bool isNext = true;
                int num = 1;
                while (isNext)
                {
                    gcr.Page = num;
                    gcr.Size = 550;
                    gcr.Q = word;
                    Log.WriteLog("正在拉去商品第" + num + "页,每页550条");

                    GetGoodsCategoryResponse resulttemp = PDDZhuliUtil.GetGoodsCategory(gcr);
                    // If the first fetch returns no item data and no body, the method waits a
                    // second and retries once through gcr.GetGoodsCategory(). If the retry also
                    // fails, or if a body came back without item data, paging stops.
                    if (resulttemp == null || resulttemp.ShopItemData == null)
                    {
                        if (resulttemp == null || string.IsNullOrEmpty(resulttemp.Body))
                        {
                            Thread.Sleep(1000);
                            resulttemp = gcr.GetGoodsCategory();
                            if (resulttemp == null || resulttemp.ShopItemData == null)
                            {
                                isNext = false;
                            }
                        }
                        else
                        {
                            isNext = false;
                        }
                    }
                    if (resulttemp != null && resulttemp.ShopItemData != null)
                    {
                        // After page 1, the page that reaches the reported total is the last one,
                        // but it is still scanned. For example, with total 1200, page 3 holding
                        // 100 items gives 2*550+100 = 1200 >= 1200.
                        if (num == 1)
                        {
                            isNext = true;
                        }
                        else if (((num - 1) * 550 + resulttemp.ShopItemData.Count) >= DataConvert.ToInt(resulttemp.total))
                        {
                            isNext = false;
                        }
                        // An empty page ends paging. continue skips both the scan and num++, and
                        // the loop then exits because isNext is false.
                        if (resulttemp.ShopItemData.Count == 0)
                        {
                            isNext = false;
                            continue;
                        }

                        for (int i = 0; i < resulttemp.ShopItemData.Count; i++)
                        {
                            if (resulttemp.ShopItemData[i].productId == productId.ToString())
                            {
                                Sp_pddCategory temp = new Sp_pddCategory();
                                temp.productId = DataConvert.ToInt(resulttemp.ShopItemData[i].productId);
                                temp.productName = resulttemp.ShopItemData[i].productName;
                                temp.thumb_url = resulttemp.ShopItemData[i].thumb_url;
                                temp.ranking = word;
                                temp.outprice = resulttemp.ShopItemData[i].outprice == "" ? "0" : resulttemp.ShopItemData[i].outprice;
                                temp.sales = DataConvert.ToInt(resulttemp.ShopItemData[i].sales);
                                // The 1-based position across all pages. For example, page 3,
                                // index 9 gives 2*550+9+1 = 1110.
                                temp.rankingSort = (num - 1) * gcr.Size + i + 1;
                                temp.shopId = shopId;
                                int temNum = 0;
                                // Prices arrive as integers that are divided by 100 and shown with
                                // two decimals: 1999 becomes "19.99" and 5 becomes "0.05". An
                                // empty or unparsable value leaves the price unset.
                                if (!string.IsNullOrEmpty(resulttemp.ShopItemData[i].normal_price) && int.TryParse(resulttemp.ShopItemData[i].normal_price, out temNum))
                                {
                                    temp.price = (temNum / 100) + "." + (temNum % 100).ToString("00");
                                }
                                temNum = 0;
                                if (!string.IsNullOrEmpty(resulttemp.ShopItemData[i].price) && int.TryParse(resulttemp.ShopItemData[i].price, out temNum))
                                {
                                    temp.groupprice = temNum / 100 + "." + (temNum % 100).ToString("00");
                                }
                                returnObj = temp;
                                isFind = 1;
                                break;
                            }
                        }
                        if (isFind == 1)
                        {
                            break;
                        }
                    }

                    num++;
                }
                // Not found in the pages fetched: a placeholder row with rankingSort 0 and
                // outprice "0" records the miss.
                if (isFind == 0)
                {
                    returnObj = new Sp_pddCategory { productId = productId, ranking = word, productName = "排名超过1万，或分类选错", rankingSort = 0, outprice = "0", shopId = shopId };
                }
                else
                {
                    // Reads the previously saved rank before the final save replaces it, and
                    // stores old minus new in outprice. For example, old 120 and new 100 give 20,
                    // and a positive value means the product moved up. If no row was saved before,
                    // the value is 0; if the saved row was a stored miss with rank 0, the result
                    // is negative.
                    IList<Sp_pddCategory> categoryTempList = _orderListService.GetGoodsCategoryByProductId(productId, word);
                    int jianjian = 0;
                    if (categoryTempList.Count > 0)
                    {
                        jianjian = categoryTempList[0].rankingsort - returnObj.rankingsort;
                    }
                    returnObj.outprice = jianjian.ToString();
                }
                // Workers add to the list concurrently and List is not thread-safe, so every add
                // goes through the static obj lock.
                lock (obj)
                {
                    _itemListAll.Add(returnObj);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the worker still reaches finally, so the counter drops.
                // A failed keyword adds no row.
                Log.WriteLog(ex);
            }
            finally
            {
                // RemoveThread must run before Abort, so that the waiting loops see this worker
                // leave.
                lock (_lockViewObj)
                {
                    rowIndex++;
                }
                RemoveThread();
                Thread.CurrentThread.Abort();
            }
            return returnObj;
        }


        public IList<Sp_pddCategory> GetGoodsCategoryHistory(string productId, string Ranking, int pageNum, int pageSize)
        {
            return _orderListService.GetGoodsCategoryHistory(productId, Ranking, pageNum, pageSize);
        }

        /// <summary>
        /// Adds Ranking to the goods row's comma-joined keyword list unless an existing entry
        /// equals it after trimming. For example, "a,b" plus " c " gives "a,b,c", while adding "b"
        /// changes nothing. Full-width commas in the stored list count as separators for this
        /// check.
        /// </summary>
        public void UploadGoodsCategoryItem(string commitId, string Ranking)
        {
            string[] allKey = new string[] { };
            Sp_pddItem categoryTemp = GetGoodsItemByCId(commitId);
            bool isFind = false;
            if (categoryTemp != null)
            {
                if (categoryTemp.Ranking.IndexOf(',') > -1 || categoryTemp.Ranking.IndexOf('，') > -1)
                {
                    foreach (string keyWordTemp in categoryTemp.Ranking.Replace('，', ',').Split(','))
                    {
                        if (keyWordTemp.Trim() == Ranking.Trim())
                        {
                            isFind = true;
                        }
                    }
                }
                else if (categoryTemp.Ranking.Trim() == Ranking.Trim())
                {
                    isFind = true;
                }
            }
            else
            {
                // No goods row exists yet, so a new one is built with ShopId 0 and this commitId.
                categoryTemp = new Sp_pddItem();
                categoryTemp.ShopId = 0;
                categoryTemp.commitId = commitId;
            }
            if (isFind == false)
            {
                // A comma is added only when the existing list is non-empty, so an empty list
                // becomes just the trimmed keyword.
                categoryTemp.Ranking = categoryTemp.Ranking.Trim() + (string.IsNullOrEmpty(categoryTemp.Ranking.Trim()) ? "" : ",") + Ranking.Trim();
                _orderListService.UploadGoodsCategoryItem(categoryTemp, commitId);
            }
        }

        /// <summary>
        /// Removes the first entry exactly equal to Ranking, with no trimming, and writes the list
        /// back even when nothing matched. For example, "a,b,c" minus "b" gives "a,c". Full-width
        /// commas in the stored value become ASCII ones on write.
        /// </summary>
        public void UploadGoodsCategoryItemJian(string commitId, string Ranking)
        {
            Sp_pddItem categoryTemp = GetGoodsItemByCId(commitId);
            if (categoryTemp != null)
            {
                var arr = new List<string>(categoryTemp.Ranking.Replace('，', ',').Split(','));
                arr.Remove(Ranking);
                categoryTemp.Ranking = Convert.ToString(string.Join(",", arr.ToArray()));
                _orderListService.UploadGoodsCategoryItem(categoryTemp, commitId);
            }
        }

        public Sp_pddItem GetGoodsItemByCId(string commitId)
        {
            return _orderListService.GetGoodsItemByCId(commitId);
        }

        public int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(productId, Ranking, pageSize, out orderCount);
        }

        public void DeleteGoodsCategoryById(int id)
        {
            _orderListService.DeleteGoodsCategoryById(id);
        }

        /// <summary>
        /// commitId is matched against the rank row's productId. Nothing happens when no row
        /// matches.
        /// </summary>
        public void DeleteGoodsCategoryItem(string commitId, string Ranking)
        {
            Sp_pddCategory categoryTemp = _orderListService.GetGoodsCategoryItem(commitId, Ranking);
            if (categoryTemp != null)
            {
                _orderListService.DeleteGoodsCategoryById(categoryTemp.Id);
            }
        }


        /// <summary>
        /// Static lock for _itemListAll, shared by every instance and every worker.
        /// </summary>
        public static object obj = new object();

        /// <summary>
        /// Shape of parms[1] in ReflushItemsByShopId; only items is read here.
        /// </summary>
        class jsonTemp
        {
            public List<jsonTempItems> items { get; set; }
            public string Result { get; set; }
            public string total { get; set; }
        }
        class jsonTempItems
        {
            public string id { get; set; }
            public string key { get; set; }
        }
        /// <summary>
        /// Converts a Unix-seconds string into ticks added to 1970-01-01 after
        /// TimeZone.ToLocalTime. Appending seven zeros multiplies by 10^7, the number of ticks per
        /// second, so "60" becomes 600000000 ticks, one minute. A non-numeric string makes
        /// long.Parse throw.
        /// </summary>
        private DateTime GetDateTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            dtStart.Add(toNow);
            return dtStart.Add(toNow);
        }
    }
}
