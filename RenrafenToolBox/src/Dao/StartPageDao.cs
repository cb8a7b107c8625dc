using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao
{
    class StartPageDao:BaseDao,IStartPageDao
    {
        /// <summary>
        /// 获取其它小工具
        /// </summary>
        /// <returns>小工具集合</returns>
        public IList<Tool_productsInfo> GetOtherTools()
        {
            string mainCode = Tool.ToolServer.MainCode;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND (s.parentCode = {0} or s.code = {0})
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            object[] paras = new object[] { mainCode };
            System.Data.DataTable dt = Session.GetDataTable(sql, paras, 1, 1000000);
            IList<Tool_productsInfo> toolList = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (toolList.Count <= 0)
            {
                return toolList;
            }
            string ids = Tool_productsInfo.ConnectValuesWithChar(toolList, "id", WrapCharType.None, true);
            return this.GetToolByIds(ids, 5, 1, 20);
        }

        /// <summary>
        /// 根据Id获取可用的小工具（分页）
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="sortType">排序方式</param>
        /// <param name="pageIndex">页码，小于0时取全部</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns></returns>
        private IList<Tool_productsInfo> GetToolByIds(string ids, int sortType, int pageIndex, int pageSize)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return new List<Tool_productsInfo>();
            }
            string cond = "id in(" + ids + ")";
            if (sortType == 1)
            {
                cond += " order by name asc";
            }
            else if (sortType == 2)
            {
                cond += " order by useCount desc";
            }
            else if (sortType == 3)
            {
                cond += " order by pubTime desc";
            }
            else if (sortType == 4)
            {
                cond += " order by name asc,summary asc,description asc";
            }
            else
            {
                cond += " order by Isrecommend desc,useCount desc";
            }
            System.Data.DataTable dt = Session.GetDataTable<Tool_productsInfo>(cond, null);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Tool_productsInfo>();
            }
            IList<Tool_productsInfo> result = new List<Tool_productsInfo>();
            IList<Tool_productsInfo> allTools = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (pageIndex < 0)
            {
                for (int i = 0; i < allTools.Count; i++)
                {
                    if (this.CanUse(allTools[i]))
                    {
                        result.Add(allTools[i]);
                    }
                }
            }
            else
            {
                if (pageIndex == 0)
                {
                    pageIndex = 1;
                }
                int start = (pageIndex - 1) * pageSize;
                int end = pageIndex * pageSize;
                int index = 0;
                for (int i = 0; i < allTools.Count; i++)
                {
                    if (this.CanUse(allTools[i]))
                    {
                        if (index >= start && index < end)
                        {
                            result.Add(allTools[i]);
                        }
                        index++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 当前用户能否使用该工具
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        private bool CanUse(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return false;
            }
            string code = DataConvert.ToString(tool.Code).Trim().ToUpper();
            if (code == "COPYTOOL" || code == "IMPORTTOOL" || code == "ECOMMODULE" || code == "ORDERPRINT" || code == "MOBILEDESC"
                || code == "DUPLICATE" || code == "BATCHEDIT" || code == "BATCHDEL" || code == "CAIGOUDAN" || code == "MAKEPACKAGE" || code == "JDORDER")
            {
                return false;
            }
            Dictionary<string, IList<string>> allowUserDic = SysBaseDataDao.AllowUserDic;
            if (allowUserDic == null || allowUserDic.Count <= 0)
            {
                return true;
            }
            if (!allowUserDic.ContainsKey(tool.Code))
            {
                return true;
            }
            IList<string> users = allowUserDic[tool.Code];
            if (users == null || users.Count <= 0)
            {
                return false;
            }
            string userName = CurrentLoginUser.UserName.ToLower();
            for (int i = 0; i < users.Count; i++)
            {
                if (users[i] != null && users[i].Trim().ToLower() == userName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取工具支持的系统
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public IList<Tool_SysInfo> GetToolSysInfo(string toolCode)
        {
            string sql = "toolCode={0}";
            object[] paras = new object[] { toolCode };
            return Session.GetEntityListByWhere<Tool_SysInfo>(sql, paras);
        }

        /// <summary>
        /// 获取工具版本
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_version GetToolVer(string toolCode)
        {
            string sql = "toolCode={0}";
            object[] paras = new object[] { toolCode };
            return Session.GetFristEntityByWhere<Tool_version>(sql, paras);
        }

        /// <summary>
        /// 更新工具
        /// </summary>
        /// <param name="tool"></param>
        public void UpdateTool(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return;
            }
            Session.UpdateByKey<Tool_productsInfo>(tool);
        }

        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        public void DeleteShop(int shopId)
        {
            Sys_shop shop = new Sys_shop();
            shop.Isdelete = 1;
            shop.Modifydate = DateTime.Now;
            shop.Id = shopId;
            Session.UpdateByKey<Sys_shop>(shop);
        }

        /// <summary>
        /// 根据Id获取店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>店铺</returns>
        public Sys_shop GetShopById(int shopId)
        {
            return Session.GetEntityByKey<Sys_shop>(shopId, true);
        }

        /// <summary>
        /// 获取店铺数量
        /// </summary>
        /// <returns></returns>
        private int GetShopCount()
        {
            string condition = "isDelete=0";
            return Session.GetCount<Sys_shop>(condition, null, true);
        }

        /// <summary>
        /// 获取所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {          
            string condition = "isDelete=0";
            return Session.GetEntityListByWhere<Sys_shop>(condition, null, true);
        }

        /// <summary>
        /// 获取网店名称
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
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
            else if (sysId == 2)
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
        /// 获取淘宝网时间
        /// </summary>
        /// <returns></returns>
        private DateTime GetTaobaoTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 获取提示
        /// </summary>
        /// <returns></returns>
        public IList<Business.ViewEntity.ToolTipViewEntity> GetToolTips()
        {
            IList<Business.ViewEntity.ToolTipViewEntity> tips = new List<Business.ViewEntity.ToolTipViewEntity>();
            Business.ViewEntity.ToolTipViewEntity tip = null;
            int shopCount = this.GetShopCount();
            if (shopCount <= 0) //没有配置网店
            {
                tip = new Business.ViewEntity.ToolTipViewEntity();
                tip.Level = 5;
                tip.Parms = null;
                tip.Tips = "你还没有配置过任何网店，请先配置至少一个网店，再使用多多管家的各项功能！";
                tip.ToolCode = "ADDSHOP";
                tips.Add(tip);
            }
            else
            {
                DateTime taobaoTime = this.GetTaobaoTime();
                //获取所有网店
                IList<Sys_shop> shopList = this.GetShops();
                for (int i = 0; i < shopList.Count; i++)
                {
                    bool isMall = shopList[i].Istmall == 0 ? false : true;
                    string sysName = this.GetSysName(shopList[i].Sysid, isMall);
                    if (shopList[i].Sysid != 12 && shopList[i].OrderDeadLine <= new DateTime(2000, 1, 1)) //没有订购
                    {
                        tip = new Business.ViewEntity.ToolTipViewEntity();
                        tip.ToolCode = "EDITSHOP";
                        tip.Parms = new string[] { shopList[i].Id.ToString() };
                        tip.Level = 4;
                        tip.Tips = sysName + " 网店 [" + shopList[i].Username + "] 未订购或未授权，请先订购授权";
                        tips.Add(tip);
                    }
                    else if (shopList[i].Sysid != 12 && shopList[i].OrderDeadLine <= taobaoTime)
                    {
                        tip = new Business.ViewEntity.ToolTipViewEntity();
                        tip.ToolCode = "ORDERSHOP";
                        tip.Parms = new string[] { shopList[i].Id.ToString() };
                        tip.Level = 4;
                        tip.Tips = sysName + " 网店 [" + shopList[i].Username + "]订购已过期，请续订";
                        tips.Add(tip);
                    }
                    else if (shopList[i].Sysid != 12 && (shopList[i].OrderDeadLine - taobaoTime).TotalDays <= 3)
                    {
                        tip = new Business.ViewEntity.ToolTipViewEntity();
                        tip.ToolCode = "ORDERSHOP";
                        tip.Parms = new string[] { shopList[i].Id.ToString() };
                        tip.Level = 3;
                        tip.Tips = sysName + " 网店 [" + shopList[i].Username + "] 订购即将过期，请续订";
                        tips.Add(tip);
                    }
                }                
            }

            Array toolEnumArray = Enum.GetValues(typeof(Tool.FunToolEnum));
            foreach (Tool.FunToolEnum toolEnum in toolEnumArray)
            {
                tip = this.GetTooTip(toolEnum);
                if (tip != null)
                {
                    tips.Add(tip);
                }
            }            
            return tips;
        }

        /// <summary>
        /// 获取工具提示信息
        /// </summary>
        /// <param name="toolEnum"></param>
        /// <returns></returns>
        private Business.ViewEntity.ToolTipViewEntity GetTooTip(Tool.FunToolEnum toolEnum)
        {
            try
            {
                return null;     
            }
            catch (Exception e)
            {
               Renrafen.CommonUtil.Log.WriteLog("获取工具提示信息时出现异常",e);
            }
            return null;            
        }

        /// <summary>
        /// 获取导入工具和搬家工具的提示信息
        /// </summary>
        /// <param name="toolEnum"></param>
        /// <returns></returns>
        private Business.ViewEntity.ToolTipViewEntity GetToolTipForImportOrCopyTool(Tool.FunToolEnum toolEnum)
        {
            string connString = this.GetDbConnString(toolEnum);
            if (string.IsNullOrEmpty(connString))
            {
                return null;
            }


            string sql = "select count(*) from sp_task where dataType=1 and uploadState<=10";
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.SQLite, connString);
            int count = session.ExecuteScalarToInt(sql);
            if (count > 0)
            {
                Business.ViewEntity.ToolTipViewEntity tip = new Business.ViewEntity.ToolTipViewEntity();
                tip.Level = 1;
                tip.ToolCode = toolEnum.ToString().ToUpper();
                tip.Parms = null;
                tip.Tips = "共有" + count + "条任务待处理";
                return tip;
            }
            return null;
        }

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <param name="toolEnum"></param>
        /// <returns></returns>
        private string GetDbConnString(Tool.FunToolEnum toolEnum)
        {
            string toolName = toolEnum.ToString();
            string connString = Tool.ToolServer.GetDbConnString(toolName);
            if (!string.IsNullOrEmpty(connString))
            {
                return connString;
            }

            string dbPath = this.CurrentDomainDirectory + @"Tool\" + toolName + @"\DB\nsdata.sdf";
            if (!System.IO.File.Exists(dbPath))
            {
                return string.Empty;
            }            
            connString = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + @";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            return connString;
        }

        /// <summary>
        /// 当前程序域的路径
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!path.EndsWith(@"\")) path += @"\";
                return path;
            }
        }

    }
}
