/*
 * Builds the start page's data: the user's shops, platform lists, tips and extra tools, each read
 * through the injected start-page DAO and turned into view entities. Shop rows have their stored
 * secrets decrypted before they are handed to the UI. Tool entries get their icon, badge images
 * and supported-platform images, and a tool with no icon gets a default image that is written back
 * to storage. CheckShopState checks shop authorization on a background thread and raises
 * CheckFinished on the UI thread with a status text per shop id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Properties;
using System.Threading;
using System.Drawing;

namespace Renrafen.ToolBox.Service
{
    internal class StartPageService : IStartPageService, IServiceBase
    {
        /// <summary>
        /// Data source for every read and write here; it is set once by the constructor and never
        /// reassigned.
        /// </summary>
        private IStartPageDao _startPageDao = null;

        public StartPageService(IStartPageDao startPageDao)
        {
            _startPageDao = startPageDao;
        }

        /// <summary>
        /// 获取用户添加的网店列表
        /// </summary>
        public IList<ShopViewEntity> GetShops()
        {
            // Builds one view entity per stored shop, in DAO order; an empty DAO list yields an
            // empty result.
            IList<ShopViewEntity> result = new List<ShopViewEntity>();
            ShopViewEntity temp = null;
            IList<Sys_shop> listShop = _startPageDao.GetShops();
            for (int i = 0; i < listShop.Count; i++)
            {
                temp = new ShopViewEntity();
                temp.Acount = listShop[i].Username;
                temp.AppKey = listShop[i].Appkey;
                temp.AppSecret = listShop[i].Appsecret;
                temp.AwsSecret = listShop[i].Awssecret;
                if (listShop[i].Sysid == 5)//当sysId=5 时。这是阿里巴巴的。数据是加密的
                {
                    // Empty or null secrets are skipped, so decryption runs only on values that
                    // exist.
                    if (!string.IsNullOrEmpty(temp.AppSecret))
                    {
                        temp.AppSecret = RijndaelCrypt.DecryptTo(temp.AppSecret);
                    }
                    if (!string.IsNullOrEmpty(temp.AwsSecret))
                    {
                        temp.AwsSecret = RijndaelCrypt.DecryptTo(temp.AwsSecret);
                    }
                }
                // Unlike the app secrets, the auth code and the password below are decrypted for
                // every platform, not only sysId 5.
                temp.AuthCode = listShop[i].Authcode;
                if (!string.IsNullOrEmpty(temp.AuthCode))
                {
                    temp.AuthCode = RijndaelCrypt.DecryptTo(temp.AuthCode);
                }
                temp.Remark = listShop[i].Remark;
                temp.SysId = listShop[i].Sysid;
                temp.ShopId = listShop[i].Id;
                temp.ShopName = listShop[i].Name;
                temp.SsUserName = listShop[i].Sszgusername;
                temp.R2_expires_in = listShop[i].R2_expires_in;
                temp.W2_expires_in = listShop[i].W2_expires_in;
                temp.SsPwd = listShop[i].Password;
                if (!string.IsNullOrEmpty(temp.SsPwd))
                {
                    temp.SsPwd = RijndaelCrypt.DecryptTo(temp.SsPwd);
                }
                // Any nonzero Istmall counts as the mall variant; it picks both the platform image
                // and the display name.
                bool isMall = listShop[i].Istmall != 0;
                temp.SysImg = Tool.ToolServer.GetSysImg(listShop[i].Sysid, isMall);
                temp.SysName = GetSysName(listShop[i].Sysid, isMall);
                // Starts with no status text; the text from CheckFinished is keyed by ShopId.
                temp.StateInfo = "";
                temp.OrderDeadLine = listShop[i].OrderDeadLine;
                temp.OrderState = listShop[i].OrderState;
                temp.OrderVer = listShop[i].OrderVer;
                temp.OrderVerNum = listShop[i].OrderVerNum;
                temp.UserId = listShop[i].UserId;
                result.Add(temp);
            }
            return result;
        }

        /// <summary>
        /// The lookup is checked first, so an id with no platform record returns the
        /// unknown-platform text even for ids 1 and 2. Ids 1 and 2 return a fixed mall or non-mall
        /// name; every other known id returns its stored name.
        /// </summary>
        private string GetSysName(int sysId, bool isMall)
        {
            Sys_sysInfo sysInfo = Tool.ToolServer.SysData.GetSysInfoById(sysId);
            if (sysInfo == null)
            {
                return "未知平台";
            }
            if (sysId == 1)
            {
                if (isMall)
                {
                    return "天猫";
                }
                else
                {
                    return "淘宝";
                }
            }
            if (sysId == 2)
            {
                if (isMall)
                {
                    return "QQ网购";
                }
                else
                {
                    return "拍拍";
                }
            }
            return sysInfo.Name;
        }

        /// <summary>
        /// 获取软件顶部的tips
        /// </summary>
        public IList<ToolTipViewEntity> GetToolTips()
        {
            return _startPageDao.GetToolTips();
        }

        /// <summary>
        /// 获取其余数据
        /// </summary>
        public IList<ToolViewEntity> GetOtherTools()
        { 
            IList<Tool_productsInfo> listPrd = _startPageDao.GetOtherTools();
            return ConvertToolListToViewEntity(listPrd);
        }

        /// <param name="sysIds">需要显示的平台Id</param>
        public IList<BeanWithImg> GetSysListBySys(int[] sysIds)
        {
            // An empty or null platform list returns an empty result before any filtering.
            IList<Sys_sysInfo> list = Tool.ToolServer.SysData.GetSysInfos();
            IList<BeanWithImg> result = new List<BeanWithImg>();
            if (list == null || list.Count <= 0)
            {
                return result;
            }
            // A null or empty sysIds keeps every platform, which is how GetSysList asks for the
            // full list.
            if (sysIds != null && sysIds.Length > 0)
            {
                #region 取显示的平台信息
                for (int i = 0; i < list.Count; i++)
                {
                    bool exits = false;
                    for (int j = 0; j < sysIds.Length; j++)
                    {
                        if (list[i].Id == sysIds[j])
                        {
                            exits = true;
                            break;
                        }
                    }
                    if (!exits)
                    {
                        // Removing shifts the next item into index i, so i is stepped back to
                        // check it too. For example, with ids [1,3,5] and sysIds [1,5], 3 is
                        // removed at i=1, i becomes 0, and the loop resumes at i=1 on id 5.
                        list.Remove(list[i]);
                        i--;
                    }

                }
                #endregion
            }
            BeanWithImg temp = null;
            for (int i = 0; i < list.Count; i++)
            {
                // Whatever the filter kept, only ids in this fixed set are returned; each entry
                // carries the name, the id as text and the platform image.
                if (list[i].Id == 1 || list[i].Id == 2 || list[i].Id == 5 || list[i].Id == 7 || list[i].Id == 11 || list[i].Id == 9
                    || list[i].Id == 18 || list[i].Id == 12 || list[i].Id == 15 || list[i].Id == 10 || list[i].Id == 22 || list[i].Id == 21 || list[i].Id == 20 || list[i].Id == 13)
                {
                    temp = new BeanWithImg();
                    temp.Name = list[i].Name;
                    temp.Value = list[i].Id.ToString();
                    temp.Img = Tool.ToolServer.GetSysImg(list[i].Id);
                    result.Add(temp);
                }
            }
            return result;
        }
   
        /// <summary>
        /// 获取平台列表。用于其他地方选择其他平台
        /// </summary>
        public IList<BeanWithImg> GetSysList()
        {
            return GetSysListBySys(null);
        }

        /// <summary>
        /// 删除指定的ID的网店
        /// </summary>
        public void DelShop(int shopId)
        {
            // Non-positive ids and ids with no stored shop are ignored, so DeleteShop is only
            // called for an existing row.
            if (shopId <= 0)
            { 
               return;
            }
            Sys_shop shop = _startPageDao.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }
            _startPageDao.DeleteShop(shopId);
        }

        /// <summary>
        /// 把Tool的列表数据 转为 VIewEntity的数据集
        /// </summary>
        private IList<ToolViewEntity> ConvertToolListToViewEntity(IList<Tool_productsInfo> listPrd)
        {
            IList<ToolViewEntity> resultList = new List<ToolViewEntity>();
            // The three badge images are loaded once below and the same instances are shared by
            // every tool entry.
            if (listPrd.Count <= 0) return resultList;
            Image tuijianImage = Resources.荐;
            Image newImage = Resources._new;
            Image upgradeImage = Resources.升;
            ToolViewEntity tool = null;
            for (int i = 0; i < listPrd.Count; i++)
            {
                tool = new ToolViewEntity();
                tool.Code = listPrd[i].Code;
                tool.Name = listPrd[i].Name;
                if (listPrd[i].Pic == null || listPrd[i].Pic.Length <= 0)
                {
                    // Fills in and saves a default icon for this tool, so the next line converts
                    // the new bytes instead of an empty array.
                    UpdateImg(listPrd[i]);
                }
                tool.Img = ImageUtil.ConvertBytesToImg(listPrd[i].Pic);
                tool.InfoImgs = GetInfoImgs(listPrd[i], tuijianImage, newImage, upgradeImage);
                tool.SysImgs = GetSysImgs(tool.Code);
                tool.ToolInfo = listPrd[i];
                resultList.Add(tool);
            }
            return resultList;
        }

        private void UpdateImg(Tool_productsInfo tool)
        {
            // Repeats the empty-picture check so the method does nothing on null input or a tool
            // that already has a picture.
            if (tool == null || (tool.Pic != null && tool.Pic.Length > 0))
            {
                return;
            }
            // The tool object is changed in place and then persisted, so later reads from storage
            // also see the default icon.
            tool.Pic = ImageUtil.ConvertImgToBytes(Resources.图片搬家);
            _startPageDao.UpdateTool(tool);
        }

        /// <summary>
        /// 获取Info位置的图片
        /// </summary>
        private IList<Image> GetInfoImgs(Tool_productsInfo tool, Image tuijian, Image xinfabu, Image shengji)
        {
            // Badges are added in a fixed order (recommended, new, upgrade), and a tool can get
            // none, some or all of them.
            IList<Image> images = new List<Image>();
            if (tool.Isrecommend)//推荐
            {
                images.Add(tuijian);
            }
            // New means published within one month before now; for example, a tool published 20
            // days ago gets the badge and one published 40 days ago does not.
            if (tool.Pubtime >= DateTime.Now.AddMonths(-1))//一个月内新发布
            {
                images.Add(xinfabu);
            }
            if (NeedUpgrade(tool.Code,tool.Newver))//需要升级
            {
                images.Add(shengji);
            }
            return images;
        }

        private IList<Image> GetSysImgs(string toolCode)
        {
            // One image per platform record of this tool, in DAO order.
            IList<Image> result = new List<Image>();
            IList<Tool_SysInfo> list = _startPageDao.GetToolSysInfo(toolCode);
            for (int i = 0; i < list.Count; i++)
            {
                result.Add((Image)Tool.ToolServer.GetSysImg(list[i].Sysid));
            }
            return result;
        }

        /// <summary>
        /// 是否需要升级
        /// </summary>
        private bool NeedUpgrade(string toolCode, string newVer)
        {
            // Returns false when either version is missing; otherwise the versions are split on
            // dots and compared part by part as integers, left to right.
            if (string.IsNullOrEmpty(newVer))
            { 
                return false;
            }
            string[] newParts = newVer.Split('.');
            Tool_version tVer = _startPageDao.GetToolVer(toolCode);
            if (tVer == null || string.IsNullOrEmpty(tVer.Curver)) 
            {
                return false;
            }
            string[] curParts = tVer.Curver.Split('.');
            // Missing parts count as 0 and the first differing part decides. For example, new
            // "1.2.10" against current "1.2.9" gives 10 > 9, so true; "2.0" against "2.0.0" never
            // differs, so false.
            for (int i = 0; i < Math.Max(newParts.Length, curParts.Length); i++)
            {
                int newVerInt = i < newParts.Length ? DataConvert.ToInt(newParts[i]) : 0;
                int curverInt = i < curParts.Length ? DataConvert.ToInt(curParts[i]) : 0;
                if (newVerInt != curverInt)
                {
                    return newVerInt > curverInt;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取当前的网店的服务类类型
        /// </summary>
        public ShopServiceTypeEnum GetShopServiceType(int sysId)
        {
            try
            {
                // The enum value is made by casting sysId directly, so these ids must match the
                // enum's numeric values. This set differs slightly from the one in
                // GetSysListBySys: it includes 8 and leaves out 13.
                if (sysId == 1 || sysId == 2 || sysId == 5 || sysId == 7 || sysId == 8 || sysId == 9 || sysId == 10||sysId==11
                    || sysId==12 || sysId== 18 || sysId==15 || sysId==21 || sysId==22 ||sysId==20)
                {
                    return (ShopServiceTypeEnum)sysId;
                }
                return ShopServiceTypeEnum.None;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return ShopServiceTypeEnum.None;
            }
        }

        /// <summary>
        /// 检测店铺授权状态是否需要重新授权
        /// </summary>
        public void CheckShopState(IList<ShopViewEntity> shopList,int sysId)
        {
            // Unsupported platforms return at once with no thread started and no event raised.
            ShopServiceTypeEnum shopServiceType = GetShopServiceType(sysId);
            if (shopServiceType == ShopServiceTypeEnum.None)
            {
                return;
            }
            // The service is looked up by the enum member's name, so the enum names must match the
            // registered service names.
            IShopService shopService = ObjectGetter.GetServiceByName<IShopService>(shopServiceType.ToString());
            // The service and the shop list travel in one dictionary because the thread start
            // accepts a single object argument.
            Dictionary<IShopService, IList<ShopViewEntity>> dParm = new Dictionary<IShopService, IList<ShopViewEntity>>();
            dParm[shopService] = shopList;
            Thread thd = new Thread(new ParameterizedThreadStart(CheckShop));
            // As a background thread it does not keep the process alive if the application exits
            // during the check.
            thd.IsBackground = true;
            thd.Start(dParm);
        }

        /// <summary>
        /// Raised with a map from ShopId to status text once every shop in the list has been
        /// checked.
        /// </summary>
        public event CheckFinished CheckFinished;

        /// <summary>
        /// 检测店铺的线程方法
        /// </summary>
        /// <param name="parm">参数数据</param>
        private void CheckShop(Object parm)
        {
            try
            {
                if (parm == null)
                {
                    return;
                }
                Dictionary<IShopService, IList<ShopViewEntity>> dParm = parm as Dictionary<IShopService, IList<ShopViewEntity>>;
                if (dParm == null || dParm.Count <= 0)
                {
                    return;
                }
                // An empty check result means the shop is fine; any other text is prefixed to mark
                // that the shop needs changes. Shops with the same ShopId overwrite each other,
                // keeping the last result.
                Dictionary<int, string> shopCheckInfo = new Dictionary<int, string>();
                foreach (KeyValuePair<IShopService, IList<ShopViewEntity>> item in dParm)
                {
                    IShopService sService = item.Key;
                    IList<ShopViewEntity> shopList = item.Value;
                    for (int i = 0; i < shopList.Count; i++)
                    {
                        string checkResult = sService.CheckShop(shopList[i]);
                        if (!string.IsNullOrEmpty(checkResult))
                        {
                            checkResult = "需要修改，" + checkResult;
                        }
                        else
                        {
                            checkResult = "正常";
                        }
                        shopCheckInfo[shopList[i].ShopId] = checkResult;
                    }
                }
                // Raised only when every check succeeds; an exception in any shop's check is
                // logged and no event is raised.
                FireCheckFinishedSafe(shopCheckInfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog("检测网店失败", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        private void FireCheckFinished(Dictionary<int, string> shopCheckInfo)
        {
            // Skipped when nothing is subscribed; it runs on whichever thread calls it, which
            // FireCheckFinishedSafe arranges to be the UI thread.
            if (CheckFinished != null)
            {
                CheckFinished(shopCheckInfo);
            }
        }

        /// <summary>
        /// 安全执行的触发完成UI改变事件
        /// </summary>
        private void FireCheckFinishedSafe(Dictionary<int, string> shopCheckInfo)
        {
            // A shared label control is used to reach the UI thread, so handlers can update
            // controls; Invoke blocks the worker until the handlers return.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel fdel = FireCheckFinished;
                Tool.ToolServer.InvokeLabel.Invoke(fdel, shopCheckInfo);
            }
            else
            {
                FireCheckFinished(shopCheckInfo);
            }
        }

        /// <summary>
        /// Delegate type used to pass FireCheckFinished to Control.Invoke.
        /// </summary>
        private delegate void FireCheckFinishedDel(Dictionary<int, string> shopCheckInfo);
    }
}
