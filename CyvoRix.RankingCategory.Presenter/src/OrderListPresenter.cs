/*
 * Drives the category-ranking screen. It builds the view lazily and fills a three-level category
 * tree by reading two remote JSON sources and storing the result through IOrderListService. It
 * also finds where each searched goods item ranks in its chosen first-, second- and third-level
 * categories. GetCategoryByApi starts one worker thread per level for each search item, and each
 * thread runs GetKeyWordPosition. Level-1 and level-2 passes record positions in shared
 * dictionaries, which the level-3 pass reads into the record it builds; results gather in
 * _itemListAll.
 */
using CyvoRix.RankingCategory.DbEntity;
using CyvoRix.RankingCategory.IPresenter;
using CyvoRix.RankingCategory.IService;
using CyvoRix.RankingCategory.View;
using TELBEVEL;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net;

namespace CyvoRix.RankingCategory.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// Created on first access to View and set back to null by Dispose; _orderListView is
        /// re-read from it on every View access.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private IOrderListService _service;
        private Dictionary<string, int> categorySort1 = new Dictionary<string, int>();//每个商品的一级类目排名
        /// <summary>
        /// Second-level rank per goods id, written by sort-2 lookups. Nothing in this class clears
        /// either dictionary, so a rank from an earlier search remains until the same id is ranked
        /// again.
        /// </summary>
        private Dictionary<string, int> categorySort2 = new Dictionary<string, int>();
        /// <summary>
        /// Static lock shared by every instance. It guards writes to the two rank dictionaries and
        /// the not-found record added to _itemListAll.
        /// </summary>
        public static object obj = new object();
        /// <summary>
        /// Guards _threadCount.
        /// </summary>
        private static object _lockObj = new object();
        private static object _lockViewObj = new object();
        /// <summary>
        /// Construction calls AddCategoryTop(1), which downloads the first two category levels only
        /// when no top-level category is stored yet.
        /// </summary>
        public OrderListPresenter(IOrderListService server)
        {
            _service = server;
            AddCategoryTop(1);
        }

        /// <summary>
        /// Creates the combined view on first access and points it back at this presenter. Every
        /// access re-fetches the inner list view and re-wires it, so both views call back into this
        /// instance.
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

        public void Start()
        {
            View.ShowView();
        }

        IList<string> RemindItemIdList = new List<string>();

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // The view is detached from its parent before disposal; clearing the field lets a
            // later View access build a fresh one.
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }

        /// <summary>
        /// Count of running lookup threads. AddThread runs before each thread starts and
        /// RemoveThread runs in GetKeyWordPosition's finally block, so GetCategoryByApi can poll
        /// the count both to throttle and to wait for completion. RemoveThread clamps at zero.
        /// </summary>
        private int _threadCount = 0;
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
        private int ThreadCount
        {
            get
            {
                return _threadCount;
            }
        }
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
        /// Records from the current GetCategoryByApi run: cleared at its start, appended to by
        /// worker threads, then saved and returned.
        /// </summary>
        IList<Sp_pddQueryRecord> _itemListAll = new List<Sp_pddQueryRecord>();
        /// <summary>
        /// 根据查询条件获取商品的分类排名
        /// </summary>
        /// <param name="parms">第一个参数为查询条件列表</param>
        /// <returns>排名记录列表</returns>
        public Object GetCategoryByApi(params object[] parms)
        {
            // parms[0] must be an IList<paramsSearch>. Each entry carries a goods id or name in
            // Ranking, plus the three category ids to search.
            IList<paramsSearch> paramsSearch = parms[0] as IList<paramsSearch>;
            _itemListAll.Clear();
            int page = DataConvert.ToInt(paramsSearch[0].Ranking);
            string theValueToSearch = DataConvert.ToString(paramsSearch[0].Ranking);
            Dictionary<string, string> dicRanking = new Dictionary<string, string>();
            IList<Sp_pddQueryRecord> allItemList = new List<Sp_pddQueryRecord>();
            GetGoodsCategoryRequest request = new GetGoodsCategoryRequest() { };
            //多线程获取数据
            IntialThread();
            // Before each thread starts, the loop waits while five or more lookups are running. It
            // calls Application.DoEvents between one-second sleeps so the UI keeps responding.
            int QueryThreadSize = 5;//同时开5个线程
            foreach (var item in paramsSearch)
            {
                for (int sort = 1; sort <= 3; sort++)
                {
                    // Entries with an empty Ranking are skipped at all three levels.
                    if (!string.IsNullOrEmpty(item.Ranking))//如果有填写值再获取
                    {
                        // Copies the loop variable so each lambda captures its own level instead
                        // of the shared counter.
                        int tempSort = sort;
                        while (ThreadCount >= QueryThreadSize)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(1000);
                        }

                        ThreadStart childref = new ThreadStart(() =>
                        {
                            GetKeyWordPosition(item.Ranking, tempSort, item, item.searchType);
                        });
                        Thread childThread = new Thread(childref);
                        // Counting before Start means the wait loops see the thread even if it
                        // finishes at once.
                        AddThread();
                        childThread.Start();
                        // Level 3 is not joined here; the polling loop after the inner loop waits
                        // for it instead.
                        if (tempSort < 3)
                        {
                            childThread.Join();//三级类目的记录要用一、二级类目的排名，先查完一、二级
                        }
                    }
                }
                // Polls until every thread has called RemoveThread. Combined with the joins, this
                // makes each search item's three lookups finish before the next item begins.
                System.Threading.Thread.Sleep(1000);
                while (ThreadCount > 0)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                }
            }

            // Stores the collected records through the service, then returns the same list object.
            _service.UpdateQueryRecord(_itemListAll);
            return _itemListAll;
        }

        /// <summary>
        /// 查找关键词
        /// <param name="ranking">商品ID或商品名称</param>
        /// <param name="sort">分类层级(1:一级分类,2:二级分类,3:三级分类)</param>
        /// <param name="ps">查询条件</param>
        /// <param name="searchType">查询方式(0:按商品ID,1:按商品名称)</param>
        /// </summary>
        public Sp_pddQueryRecord GetKeyWordPosition(string ranking, int sort, paramsSearch ps, int searchType)
        {
            Sp_pddQueryRecord queryrecord = new Sp_pddQueryRecord();
            try
            {
                // Pages through the ranking list of the category id chosen by sort, starting at
                // page 1, until a stop condition below clears flag.
                GetGoodsCategoryRankingRequest request = new GetGoodsCategoryRankingRequest() { };
                bool flag = true;
                int i = 1;
                while (flag)
                {
                    request.Page = i;
                    request.Size = 550;//每次请求550条
                    switch (sort)
                    {
                        case 1: request.Q = ps.categoryId1.ToString(); break;
                        case 2: request.Q = ps.categoryId2.ToString(); break;
                        case 3: request.Q = ps.categoryId3.ToString(); break;
                    }
                    Renrafen.CommonUtil.Log.WriteLog("正在拉去商品第" + i + "页,每页550条");
                    // GetGoodsCategory already retries. If item data is still missing, one more
                    // request is made after a one-second pause when the body is empty; otherwise
                    // paging stops.
                    GetGoodsCategoryRankingResponse response = GetGoodsCategory(request, 0);
                    if (response == null || response.ShopItemData == null)
                    {
                        //重试一次
                        if(string.IsNullOrEmpty(response.Body))
                        {
                            System.Threading.Thread.Sleep(1000);
                            response = request.GetGoodsCategory();
                            if (response == null || response.ShopItemData == null) {
                                flag = false;
                            }
                        }
                        else {
                            flag = false;
                        }
                    }
                    if (response != null && response.ShopItemData != null)
                    {

                        // Page 1 always continues. A later page stops paging once the items seen
                        // reach the reported total: with a total of 1200, page 3 returning 100
                        // items gives 2*550+100 = 1200, so paging ends.
                        if (i == 1)
                        {
                            flag = true;
                        }
                        else if ((i - 1) * 550 + response.ShopItemData.Count >= DataConvert.ToInt(response.total))
                        {
                            flag = false;
                        }
                        // An empty page ends the loop; continue skips i++, but flag is already
                        // false.
                        if (response.ShopItemData.Count == 0)
                        {
                            flag = false;
                            continue;
                        }
                        for (int k = 0; k < response.ShopItemData.Count; k++)
                        {
                            // Every matching row on every page is processed, not only the first
                            // match.
                            if ((searchType == 0 && response.ShopItemData[k].goods_id == ranking)
                                || (searchType == 1 && response.ShopItemData[k].goods_name.Contains(ranking)))
                            {
                                // Only the level-3 pass builds a record. A later match replaces
                                // queryrecord, so the method returns the last match, while each
                                // match is offered to _itemListAll.
                                if (sort == 3)
                                {
                                    queryrecord = new Sp_pddQueryRecord();
                                    queryrecord.goods_id = DataConvert.ToInt(response.ShopItemData[k].goods_id);
                                    queryrecord.searchType = searchType;
                                    queryrecord.goods_name = response.ShopItemData[k].goods_name;
                                    queryrecord.thumb_url = response.ShopItemData[k].thumb_url;
                                    queryrecord.ranking = ranking;
                                    queryrecord.categoryName = ps.categoryName;
                                    queryrecord.categoryId1 = ps.categoryId1;
                                    queryrecord.categoryId2 = ps.categoryId2;
                                    queryrecord.categoryId3 = ps.categoryId3;
                                    // One-based position across pages: page 2 with row index 4
                                    // gives 1*550+4+1 = 555.
                                    queryrecord.categorySort3 = (i - 1) * request.Size + k + 1;
                                    queryrecord.modifyTime = DateTime.Now;
                                    int tempInt = 0;
                                    // Prices are parsed as integers and rendered as hundredths, so
                                    // "1999" becomes "19" + "." + "99", which is 19.99m. A missing
                                    // or non-integer value leaves the field unset.
                                    if (!string.IsNullOrEmpty(response.ShopItemData[k].group[0].price) && int.TryParse(response.ShopItemData[k].group[0].price, out tempInt))
                                    {
                                        queryrecord.price = Convert.ToDecimal(tempInt / 100 + "." + (tempInt % 100).ToString("00"));
                                    }
                                    if (!string.IsNullOrEmpty(response.ShopItemData[k].normal_price) && int.TryParse(response.ShopItemData[k].normal_price, out tempInt))
                                    {
                                        queryrecord.normal_price = Convert.ToDecimal(tempInt / 100 + "." + (tempInt % 100).ToString("00"));
                                    }
                                    if (!string.IsNullOrEmpty(response.ShopItemData[k].market_price) && int.TryParse(response.ShopItemData[k].market_price, out tempInt))
                                    {
                                        queryrecord.market_price = Convert.ToDecimal(tempInt / 100 + "." + (tempInt % 100).ToString("00"));
                                    }
                                    // Levels 1 and 2 already ran for this search item, so their
                                    // positions for the same goods id are read here; an id not
                                    // seen at those levels gets 0.
                                    string goodsId = response.ShopItemData[k].goods_id;
                                    queryrecord.categorySort1 = categorySort1.ContainsKey(goodsId) ? categorySort1[goodsId] : 0;
                                    queryrecord.categorySort2 = categorySort2.ContainsKey(goodsId) ? categorySort2[goodsId] : 0;
                                    // Compares against the stored record returned by
                                    // GetQueryRecordItemByWhere, with the trend computed as
                                    // previous minus current position. For example, 10 then 7
                                    // gives 3 and an up arrow, a larger current position gives a
                                    // down arrow, and equal positions give a right arrow.
                                    Sp_pddQueryRecord shopQueryItem = this._service.GetQueryRecordItemByWhere(queryrecord);
                                    if (shopQueryItem != null)
                                    {
                                        int sortChange = shopQueryItem.categorySort1 - queryrecord.categorySort1;
                                        queryrecord.categorySortTrend1 = (sortChange == 0 ? " →" : (sortChange < 0 ? " ↓" : " ↑"));
                                        sortChange = shopQueryItem.categorySort2 - queryrecord.categorySort2;
                                        queryrecord.categorySortTrend2 = (sortChange == 0 ? " →" : (sortChange < 0 ? " ↓" : " ↑"));
                                        sortChange = shopQueryItem.categorySort3 - queryrecord.categorySort3;
                                        queryrecord.categorySortTrend3 = (sortChange == 0 ? " →" : (sortChange < 0 ? " ↓" : " ↑"));
                                    }
                                    //获取销量
                                    ItemGetRequest itemRequest = new ItemGetRequest() { };
                                    itemRequest.goodsId = queryrecord.goods_id.ToString();
                                    ItemGetResponse itemResponse = itemRequest.GetGood();
                                    // Sales is cut from the raw response text; the offset of 8
                                    // skips the 7-character quoted key and its colon. If the key
                                    // is absent, IndexOf gives -1, index is 7 and result stays
                                    // empty. For "sales":"123", the regex matches "123, and
                                    // stripping non-digits leaves 123.
                                    int index = itemResponse.Body.IndexOf("\"sales\"") + 8;
                                    string result = index < 8 ? "" : System.Text.RegularExpressions.Regex.Match(itemResponse.Body.Substring(index), @"^\s*""?\d+").Value;
                                    queryrecord.sales = DataConvert.ToInt(System.Text.RegularExpressions.Regex.Replace(result, @"[^\d]*", ""));//截取数字
                                    // At most ten found records are collected per run; the
                                    // not-found placeholder below is added without this limit.
                                    if (_itemListAll.Count < 10)
                                    {
                                        _itemListAll.Add(queryrecord);
                                    }

                                }
                                else
                                {
                                    // Levels 1 and 2 only remember each goods id's position. The
                                    // writes are made under obj because several threads may write
                                    // these dictionaries.
                                    switch (sort)
                                    {
                                        case 1: lock (obj) categorySort1[response.ShopItemData[k].goods_id] = (i - 1) * request.Size + k + 1; break;
                                        case 2: lock (obj) categorySort2[response.ShopItemData[k].goods_id] = (i - 1) * request.Size + k + 1; break;
                                    }
                                }
                            }
                        }
                    }
                    i++;
                }
                //最后没有数据的情况下
                lock (obj)
                {
                    // goods_id is still 0 when the level-3 pass matched nothing. In that case a
                    // placeholder carrying the search inputs is added, with a message that the
                    // rank is over ten thousand or the category is wrong.
                    if (sort == 3 && queryrecord.goods_id == 0)
                    {
                        queryrecord.ranking = ps.Ranking;
                        queryrecord.goods_name = "排名超过1万，或分类选错";
                        queryrecord.categoryName = ps.categoryName;
                        queryrecord.modifyTime = DateTime.Now;
                        queryrecord.searchType = searchType;
                        queryrecord.categoryId1 = ps.categoryId1;
                        queryrecord.categoryId2 = ps.categoryId2;
                        queryrecord.categoryId3 = ps.categoryId3;
                        _itemListAll.Add(queryrecord);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // RemoveThread must run before the abort so the wait loops in GetCategoryByApi see
                // the thread as finished; Abort then ends the thread that ran the lookup.
                RemoveThread();
                Thread.CurrentThread.Abort();//强制结束本线程
            }

            return queryrecord;
        }

        /// <summary>
        /// 获取当前分类下商家的数据
        /// </summary>
        /// <param name="request"></param>
        /// <param name="index">循环次数</param>
        /// <returns></returns>
        public GetGoodsCategoryRankingResponse GetGoodsCategory(GetGoodsCategoryRankingRequest request, int index)
        {
            // Recursive retry: starting from index 0, the request is retried at indexes 0 to 3
            // while the response or its ShopItemData is null. The call at index 4 is returned
            // unchecked, so at most five requests are made.
            if (index > 3)
            {
                return request.GetGoodsCategory();
            }
            GetGoodsCategoryRankingResponse response = request.GetGoodsCategory();
            if (response == null || response.ShopItemData == null)
            {
                return GetGoodsCategory(request, index + 1);
            }
            return response;
        }

        /// <summary>
        /// 添加一级分类目录
        /// </summary>
        /// <param name="flag"> flag==0：重新获取一级分类并入库</param> 
        public void AddCategoryTop(int flag)
        {
            // Runs when no top-level category is stored, or when flag 0 forces a refresh; any
            // other flag with stored categories does nothing.
            if (getCategoryCountByParentKey(0) == 0 || flag == 0)
            {
                //获取一级目录
                WebClient MyWebClient = new WebClient();
                MyWebClient.Credentials = CredentialCache.DefaultCredentials;//获取或设置用于对向 Internet 资源的请求进行身份验证的网络凭据。
                byte[] pageData = MyWebClient.DownloadData("http://mobile.yangkeduo.com/index.html?refer_page_name=login&refer_page_id=123456&refer_page_sn=10169"); //从指定网站下载数据

                string html = Encoding.UTF8.GetString(pageData);//如果获取网站页面采用的是UTF-8，则使用这句
                // Cuts the page text from the operations marker up to the common marker; if either
                // marker is missing or the end comes before the start, the text "{}" is parsed
                // instead.
                int startIndex = html.IndexOf("{\"operations\"");
                int endIndex = html.IndexOf(",\"common\"");
                int varIndex = endIndex - startIndex;
                html = startIndex < 0 || varIndex < 0 ? "{}" : html.Substring(startIndex, varIndex);
                IList<Sp_pddCategory> categoryList = new List<Sp_pddCategory>();

                Root resPonse1 = (Root)TELBEVEL.JsonClassDic.JsonStringToEntity(html, typeof(Root));
                if (resPonse1.operations != null && resPonse1.operations.Count > 0)
                {

                    // The first pass adds each operation with a non-zero optID as a level-1
                    // category under parent key 0. The second pass adds that operation's cat
                    // entries as level-2 categories whose parentKey is the operation's optID.
                    for (int i = 0; i < resPonse1.operations.Count; i++)
                    {
                        if (resPonse1.operations[i].optID != 0)
                        {
                            Sp_pddCategory categoryItem1 = new Sp_pddCategory();
                            categoryItem1.keys = resPonse1.operations[i].optID;
                            categoryItem1.name = resPonse1.operations[i].tabName;
                            categoryItem1.parentKey = 0;
                            categoryItem1.levels = 1;
                            categoryItem1.index = resPonse1.operations[i].index;
                            categoryItem1.modifyTime = DateTime.Now;
                            categoryList.Add(categoryItem1);
                        }
                    }
                    for (int i = 0; i < resPonse1.operations.Count; i++)
                    {
                        if (resPonse1.operations[i].optID != 0)
                        {
                            for (int j = 0; j < resPonse1.operations[i].cat.Count; j++)
                            {
                                CatItem categoryItem2 = resPonse1.operations[i].cat[j];
                                Sp_pddCategory categoryItem1 = new Sp_pddCategory();
                                categoryItem1.id = DataConvert.ToInt(categoryItem2.optID);
                                categoryItem1.name = categoryItem2.optName;
                                categoryItem1.keys = categoryItem2.optID;
                                categoryItem1.parentKey = resPonse1.operations[i].optID;
                                categoryItem1.levels = 2;
                                categoryItem1.index = 0;
                                categoryItem1.modifyTime = DateTime.Now;
                                categoryList.Add(categoryItem1);
                            }
                        }
                    }
                }
                // The list is saved even when no categories were built.
                _service.SaveCategory(categoryList);
            }
        }
        /// <summary>
        /// 根据父项分类添加类目（可更新类目）
        /// </summary>
        /// <param name="cmbName">调用方控件名</param>
        /// <param name="parentKey">类目父项</param>
        /// <returns>返回应当显示的类目LIST</returns>
        public IList<Sp_pddCategory> AddCategoryByParentKey(string cmbName, int parentKey)
        {
            IList<Sp_pddCategory> categoryList = new List<Sp_pddCategory>();
            // The first two combo boxes only read stored categories (level 1 under parent key 0,
            // level 2 under parentKey) and never write back; any other name is handled as the
            // level-3 box.
            if (cmbName == "cmbCategory1")
            {
                return _service.getCategoryItemByParentKey(0);
            }
            else if (cmbName == "cmbCategory2")
            {
                return _service.getCategoryItemByParentKey(parentKey);
            }
            // Level-3 categories are downloaded only when none are stored under parentKey;
            // otherwise the stored list is reused.
            int num = _service.getCategoryCountByParentKey(parentKey);
            if (num == 0)
            {
                //获取三级目录
                WebClient MyWebClient = new WebClient();
                MyWebClient.Credentials = CredentialCache.DefaultCredentials;//获取或设置用于对向 Internet 资源的请求进行身份验证的网络凭据。
                byte[] pageData = MyWebClient.DownloadData(string.Format("http://apiv3.yangkeduo.com/operation/{0}/groups?opt_type=2&offset=0&size=100&sort_type=DEFAULT&flip=&pdduid=0000000000", parentKey)); //从指定网站下载数据

                string html = Encoding.UTF8.GetString(pageData);//如果获取网站页面采用的是UTF-8，则使用这句
                // Keeps the text from the opt_infos key up to just before the debugInfo key and
                // wraps it in braces, giving an object with one opt_infos property; a missing or
                // misordered marker yields "{}".
                int startIndex = html.IndexOf("\"opt_infos\"");
                int endIndex = html.IndexOf(",\"debugInfo\"");
                int varIndex = endIndex - startIndex;
                html = "{" + (startIndex < 0 || varIndex < 0 ? "" : html.Substring(startIndex, varIndex)) + "}";
                RootChild resPonseChild = (RootChild)TELBEVEL.JsonClassDic.JsonStringToEntity(html, typeof(RootChild));
                if (resPonseChild.opt_infos != null && resPonseChild.opt_infos.Count > 0)
                {
                    foreach (Opt_infos item in resPonseChild.opt_infos)
                    {
                        Sp_pddCategory pddCategory = new Sp_pddCategory();
                        pddCategory.keys = item.id;
                        pddCategory.name = item.opt_name;
                        pddCategory.parentKey = parentKey;
                        pddCategory.levels = 3;
                        pddCategory.index = item.priority;
                        pddCategory.modifyTime = DateTime.Now;//实时
                        categoryList.Add(pddCategory);
                    }
                }
            }
            else
            {
                categoryList = _service.getCategoryItemByParentKey(parentKey);
            }
            // Whichever list was chosen is written back through SaveCategory, so a stored list is
            // saved again each time it is requested.
            if (categoryList != null)
            {
                _service.SaveCategory(categoryList);  //同步更新类目
            }
            return categoryList;
        }

        /// <summary>
        /// This and the remaining members forward their arguments unchanged to the service given to
        /// the constructor.
        /// </summary>
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _service.GetItemsByInfo(shopid, status, goodsName);
        }

        public int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount)
        {
            return _service.GetTotalPageCount(productId, Ranking, pageSize, out orderCount);
        }

        /// <summary>
        /// 根据父项类目Key获取子项类目
        /// </summary>
        /// <param name="parentKey"></param>
        /// <returns></returns>
        public IList<Sp_pddCategory> getCategoryItemByParentKey(int parentKey)
        {
            return _service.getCategoryItemByParentKey(parentKey);
        }

        /// <summary>
        /// 根据父项类目Key获取对应的子项数量
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int getCategoryCountByParentKey(int level)
        {
            // level is passed on as the service's parentKey argument; AddCategoryTop calls this
            // with 0 to count top-level categories.
            return _service.getCategoryCountByParentKey(level);
        }

        /// <summary>
        /// 更新或者插入分类类目
        /// </summary>
        /// <param name="pddItemList"></param>
        public void SaveCategory(IList<Sp_pddCategory> pddItemList)
        {
            _service.SaveCategory(pddItemList);
        }

        public void UpdateQueryRecord(IList<Sp_pddQueryRecord> pddItemList)
        {
            _service.UpdateQueryRecord(pddItemList);
        }

        /// <summary>
        /// 查询历史记录
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Sp_pddQueryRecord> GetQueryRecordHistory(int pageNum, int pageSize)
        {
            return _service.GetQueryRecordHistory(pageNum, pageSize);
        }

        public Sp_pddQueryRecord GetQueryRecordItemByWhere(Sp_pddQueryRecord item)
        {
            return _service.GetQueryRecordItemByWhere(item);
        }

        /// <summary>
        /// 查询历史记录，根据条件
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Sp_pddQueryRecord> GetQueryRecordHistoryCondition(int pageNum, int pageSize, string ranking)
        {
            return _service.GetQueryRecordHistoryCondition(pageNum, pageSize, ranking);
        }

        public void DeleteQueryRecordById(int id)
        {
            _service.DeleteQueryRecordById(id);
        }
    }
}
