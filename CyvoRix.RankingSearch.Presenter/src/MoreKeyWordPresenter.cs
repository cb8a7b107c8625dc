using System;
using System.Collections.Generic;
using System.Linq;
using CyvoRix.RankingSearch.IPresenter;
using Renrafen.ToolBox.Common;
using CyvoRix.RankingSearch.DbEntity;
using System.Windows.Forms;
using CyvoRix.RankingSearch.View;
using CyvoRix.RankingSearch.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using TELBEVEL;
using System.Threading;
using jalrero.PDDZhuliItem.Common;

namespace CyvoRix.RankingSearch.Presenter
{
    public class MoreKeyWordPresenter : IMoreKeyWordPresenter, IPresenterBase
    {
        private MoreKeyWordView _moreKeyWordView;
        private IMoreKeyWordService _moreKeyWordService;
        public MoreKeyWordPresenter(IMoreKeyWordService orderListService)
        {
            this._moreKeyWordService = orderListService;
        }

        private MoreKeyWordView View
        {
            get
            {
                if (_moreKeyWordView == null)
                {
                    _moreKeyWordView = new MoreKeyWordView();
                    this._moreKeyWordView.MoreKeyPresenter = this;
                }
                return _moreKeyWordView;
            }

        }

        public void Dispose()
        {
            if (_moreKeyWordView != null)
            {
                _moreKeyWordView.Parent = null;
                _moreKeyWordView.Dispose();
                _moreKeyWordView = null;
            }
        }

        public IList<Sp_pddCategory> ShowPresenter_MoreKeyWord()
        {
            if (View.ShowView_MoreKeyWord() == DialogResult.OK)
            {
                return this.View.returnList;
            }
            return null;
        }


        public object DownloadItemsByShopId(params object[] parms)
        {
            int shopid = DataConvert.ToInt(parms[0]);
            var singelShop = ToolServer.ShopData.GetShopById(shopid);
            string malls_Id = DataConvert.ToString(singelShop.UserId);
            IList<Sp_pddItem> returnList = new List<Sp_pddItem>();
            IList<string> commids = new List<string>();

            GetShopItemRequest sir = new GetShopItemRequest();
            bool isNext = true;
            int num = 1;


            bool offSale = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "OffSaleInfo", ""));
            string SellTimespan = ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfoTime", "GoodsInfoTime", "");
            if (string.IsNullOrEmpty(SellTimespan))
            {
                SellTimespan = "1";
            }
            bool needSales = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "SellNum", ""));
            bool needCreateTime = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "CreateTime", ""));
            bool needDetail = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DownloadSet", "DownloadInfo", "DownloadDetail", ""));
            bool isALl = false;
            for (int i = 0; i < 3; i++)
            {
                num = 1;
                isNext = true;
                switch (i)
                {
                    case 0:
                        sir.Is_onsale = "1";
                        sir.sold_out = "0";
                        break;
                    case 1:
                        sir.Is_onsale = "1";
                        sir.sold_out = "1";
                        break;
                    default:
                        sir.Is_onsale = "0";
                        sir.sold_out = "";
                        break;
                }
                while (isNext)
                {
                    sir.Page = num;
                    sir.Size = 50;
                    sir.mall_id = malls_Id;
                    sir.cookie = singelShop.Remark;
                    Log.WriteLog("正在拉去商品第" + num + "页,每页50条");

                    GetShopItemResponse siresult = PDDZhuliUtil.GetShopItem(sir);
                    if (siresult == null || siresult.ShopItemData == null || siresult.ShopItemData.goodsList == null)
                    {
                        if (siresult == null || string.IsNullOrEmpty(siresult.Body))
                        {
                            Thread.Sleep(1000);
                            siresult = sir.GetShopItem();
                            if (siresult == null || siresult.ShopItemData == null || siresult.ShopItemData.goodsList == null)
                            {
                                isNext = false;
                            }
                        }
                        else
                        {
                            isNext = false;
                        }
                    }
                    if (siresult != null && siresult.ShopItemData != null && siresult.ShopItemData.goodsList != null)
                    {
                        if (((num - 1) * 50 + siresult.ShopItemData.goodsList.Count) >= DataConvert.ToInt(siresult.ShopItemData.total))
                        {
                            isNext = false;
                        }
                        if (siresult.ShopItemData.goodsList.Count == 0)
                        {
                            isNext = false;
                            continue;
                        }

                        foreach (var item in siresult.ShopItemData.goodsList)
                        {
                            Sp_pddItem temp = new Sp_pddItem();
                            temp.commitId = item.id;
                            temp.Goods_name = item.goods_name;
                            temp.ShopId = shopid;
                            temp.Is_onsale = DataConvert.ToInt(DataConvert.ToBoolean(item.is_onsale));
                            if (needSales || isALl)
                            {
                                ItemGetRequest itimeRequest = new ItemGetRequest();
                                itimeRequest.goodsId = item.id;

                                ItemGetResponse itemResponse = itimeRequest.GetGood();
                                if (itemResponse != null && itemResponse.goodInfo != null)
                                {
                                    temp.Sales = itemResponse.goodInfo.sales;
                                }
                                else
                                {
                                    temp.Sales = "未获取到销量";
                                }
                            }
                            if (needDetail || isALl)
                            {
                                if (temp.Is_onsale == 1 || offSale)
                                {

                                    GetGoodsSellInfoRequest sellInfo = new GetGoodsSellInfoRequest();
                                    sellInfo.cookie = singelShop.Remark;
                                    sellInfo.days = SellTimespan;
                                    sellInfo.goodId = item.id;
                                    sellInfo.pageNo = "1";
                                    sellInfo.pageSize = "10";
                                    sellInfo.sort = "desc";
                                    sellInfo.orderBy = "goods_pv";
                                    GetGoodsSellInfoResponse sellResponse = sellInfo.GetGoodsSellInfo();
                                    if (sellResponse != null && sellResponse.Result != null && sellResponse.Result.ResultList != null && sellResponse.Result.ResultList.Count > 0)
                                    {
                                        //转化率（比例)
                                        temp.avgGoodsVcr = DataConvert.ToDecimal(sellResponse.Result.ResultList[0].avgGoodsVcr) * 100 + "%";
                                        temp.goodsPv = sellResponse.Result.ResultList[0].goodsPv;
                                        temp.goodsUv = sellResponse.Result.ResultList[0].goodsUv;
                                        temp.goodsVcr = DataConvert.ToDecimal(sellResponse.Result.ResultList[0].goodsVcr) * 100 + "%";
                                        temp.payOrdCnt = sellResponse.Result.ResultList[0].payOrdCnt;
                                    }
                                }
                            }
                            if (needCreateTime || isALl)
                            {
                                GetItemOnshopDetailRequest detail = new GetItemOnshopDetailRequest();
                                detail.cookie = singelShop.Remark;
                                detail.goodSn = item.goods_sn;
                                GetItemOnshopDetailResponse detailResp = detail.GetItemOnshopDetail();
                                if (detailResp != null && DataConvert.ToBoolean(detailResp.success) && detailResp.result != null)
                                {
                                    temp.creatTime = GetDateTime(detailResp.result.created_at);
                                }
                            }
                            if (commids.Contains(temp.commitId))
                            {
                                Log.WriteLog("page" + num + "下载重复" + temp.commitId);
                            }
                            else
                            {
                                commids.Add(temp.commitId);
                                returnList.Add(temp);
                            }
                        }
                    }

                    num++;
                }
            }
            _moreKeyWordService.SaveItem(returnList, shopid);
            return _moreKeyWordService.GetItemsByShopId(shopid);
        }


        public IList<DbEntity.Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _moreKeyWordService.GetItemsByInfo(shopid, status, goodsName);
        }

        public IList<DbEntity.Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _moreKeyWordService.GetItemsByShopId(shopid);
        }

        public DbEntity.Sp_pddItem UpdateItem(DbEntity.Sp_pddItem item)
        {
            return this._moreKeyWordService.UpdateItem(item);
        }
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
