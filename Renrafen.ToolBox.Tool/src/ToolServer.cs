/*
 * Process-wide static registry. It holds the data-access interfaces, a per-tool cache of database
 * connection strings, a Label used to marshal calls onto the UI thread, and lookups for the tray
 * icon and platform images. Initial must run first, on the thread that should receive invoked
 * calls, because it creates the Label's window handle and resets the connection cache and
 * UpgradeToolDb. Until Initial or a property setter runs, every data interface here is null.
 * MainCode is read again from the update configuration XML on every access.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Api;
using System.Drawing;
using Renrafen.ToolBox.Tool.Properties;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Tool
{
    public static class ToolServer
    {
        //升级工具数据库
        private static IUpgradeToolDb _upgradeToolDb = null;
        //基础数据库
        private static IBaseData _baseData = null;
        //商品数据库
        private static IProductData _productData = null;
        //配置数据库
        private static IShopData _shopData = null;

        /// <summary>
        /// Like the other data fields, this is set only by Initial or its property setter and stays
        /// null until then.
        /// </summary>
        private static IConfigData _configData = null;

        //系统信息数据库
        private static ISysData _sysData;

        //官网数据
        private static IRenrafenData _renrafenData;

        public static string MainCode
        {
            get
            {
                try
                {
                    //生成工具包中的更新配置文件路径名称
                    string updateConfigPath = "{0}{1}\\updateConfig.xml";
                    updateConfigPath = string.Format(updateConfigPath, AppConfig.CurrentDomainDirectory, AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath"));

                    XmlConfigUtil _xmlConfigUtil = new XmlConfigUtil(updateConfigPath);
                    string code = DataConvert.ToString(_xmlConfigUtil.GetXmlConfig("proCode")).Trim();
                    return code;
                }
                catch
                {
                    // Any exception while building the path or reading proCode falls back to this
                    // fixed code instead of propagating.
                    return "CYVORIX4";
                }
            }
        }


        /// <summary>
        /// Initial does not set this, so it stays null until some caller assigns it.
        /// </summary>
        public static string MainText { get; set; }

        /// <summary>
        /// Replaces all six data interfaces at once and clears UpgradeToolDb, which must be
        /// assigned afterwards through its own property.
        /// </summary>
        public static void Initial(IBaseData baseData, IProductData productData, IShopData shopData, IConfigData configData, ISysData sysData, IRenrafenData renrafenData)
        {
            _baseData = baseData;
            _productData = productData;
            _shopData = shopData;
            _configData = configData;
            _sysData = sysData;
            _renrafenData = renrafenData;

            _upgradeToolDb = null;

           

            _invokeLabel = new Label();
            // Reading Handle forces the label's window handle to be created now, on the calling
            // thread, so later Invoke calls through InvokeLabel run on this thread.
            IntPtr handle = _invokeLabel.Handle;
            // A new dictionary replaces the old one, so connection strings stored before Initial
            // are lost.
            _dbConnCache = new Dictionary<string, string>();
        }
        

        /// <summary>
        /// The field initializer lets the Set and Get methods work even before Initial runs.
        /// </summary>
        private static Dictionary<string, string> _dbConnCache = new Dictionary<string, string>();
        public static void SetDdConnString(string toolCode, string dbConnString)
        {
            // Indexer assignment adds or overwrites, so a repeated toolCode keeps the last string;
            // a null toolCode throws ArgumentNullException from the dictionary.
            _dbConnCache[toolCode] = dbConnString;
        }
        /// <summary>
        /// Unknown codes give string.Empty rather than null, so callers should test for empty.
        /// </summary>
        public static string GetDbConnString(string toolCode)
        {
            if (_dbConnCache.ContainsKey(toolCode))
                return _dbConnCache[toolCode];
            else
                return string.Empty;
        }
        /// <summary>
        /// 用于主线程呼叫
        /// </summary>
        private static Label _invokeLabel = null;
        /// <summary>
        /// Null until Initial runs.
        /// </summary>
        public static Label InvokeLabel
        {
            get { return _invokeLabel; }
        }
        public static Icon ToolBoxIcon
        {
            get
            {
                // Each call returns a separate Icon cloned from the tray icon resource, and the
                // caller owns that copy.
                return (Icon)Resources.TrayIcon.Clone();
            }
        }

        /// <summary>
        /// Picks an image by TakeOverSysEnum value, and only the TaoBao and PaiPai branches consult
        /// isMall. For example, TaoBao with true gives tmall and with false gives taobao_14, while
        /// PaiPai with true gives qqbuy, the same image as QQBuy. Any id without a branch,
        /// including unknown values, gets the 全部任务 image.
        /// </summary>
        public static Image GetSysImg(int sysId,bool isMall)
        {
            if (sysId == (int)TakeOverSysEnum.Common)
            {
                return Resources.通;
            }
            else if (sysId == (int)TakeOverSysEnum.TaoBao)
            {
                if (isMall)
                {
                    return Resources.tmall;
                }
                else
                {
                    return Resources.taobao_14;
                }
            }
            else if (sysId == (int)TakeOverSysEnum.PaiPai)
            {
                if (isMall)
                {
                    return Resources.qqbuy;
                }
                else
                {
                    return Resources.paipai_14;
                }
            }
            else if (sysId == (int)TakeOverSysEnum.YaMaXun)
            {
                return Resources.yamaxun;
            }
            else if (sysId == (int)TakeOverSysEnum.AliBaBa)
            {
                return Resources.alibaba;
            }
            else if (sysId == (int)TakeOverSysEnum.QQBuy)
            {
                return Resources.qqbuy;
            }
            else if (sysId == (int)TakeOverSysEnum.JingDong)
            {
                return (Resources.jingdong);
            }
            else if (sysId == (int)TakeOverSysEnum.Yhd)
            {
                return (Resources.yhd);
            }
            else if (sysId == (int)TakeOverSysEnum.Gys)
            {
                return Resources.gys;
            }
            else if (sysId == (int)TakeOverSysEnum.SuNing)
            {
                return Resources.suning14;
            }
            else if (sysId == (int)TakeOverSysEnum.DangDang)
            {
                return Resources.dangdang;
            }
            else if (sysId == (int)TakeOverSysEnum.MeiLiShuo)
            {
                return Resources.美丽说_14;
            }
            else if (sysId == (int)TakeOverSysEnum.WEIDIAN)
            {
                return Resources.weidian;
            }
            else if (sysId == (int)TakeOverSysEnum.WPH)
            {
                return Resources.vip;
            }
            else if (sysId == (int)TakeOverSysEnum.MogujieX)
            {
                return Resources.mgj;
            }
            else if (sysId == (int)TakeOverSysEnum.Zhe800)
            {
                return Resources.zhe800_14;
            }
            else if (sysId == (int)TakeOverSysEnum.YouZan)
            {
                return Resources.youzan_14;
            }
            else if (sysId == (int)TakeOverSysEnum.JDZY)
            {
                return Resources._0Gou_14;
            }
            else
            {
                return Resources.全部任务;
            }
        }

        /// <summary>
        /// Gives the same mapping as the overload above with isMall false, so an edit to one table
        /// must be repeated in the other.
        /// </summary>
        public static Image GetSysImg(int sysId)
        {
            if (sysId == (int)TakeOverSysEnum.Common)
            {
                return Resources.通;
            }
            else if (sysId == (int)TakeOverSysEnum.TaoBao)
            {
                return Resources.taobao_14;
            }
            else if (sysId == (int)TakeOverSysEnum.PaiPai)
            {
                return Resources.paipai_14;
            }
            else if (sysId == (int)TakeOverSysEnum.YaMaXun)
            {
                return Resources.yamaxun;
            }
            else if (sysId == (int)TakeOverSysEnum.AliBaBa)
            {
                return Resources.alibaba;
            }
            else if (sysId == (int)TakeOverSysEnum.QQBuy)
            {
                return Resources.qqbuy;
            }
            else if (sysId == (int)TakeOverSysEnum.JingDong)
            {
                return (Resources.jingdong);
            }
            else if (sysId == (int)TakeOverSysEnum.Yhd)
            {
                return (Resources.yhd);
            }
            else if (sysId == (int)TakeOverSysEnum.Gys)
            {
                return Resources.gys;
            }
            else if (sysId == (int)TakeOverSysEnum.SuNing)
            {
                return Resources.suning14;
            }
            else if (sysId == (int)TakeOverSysEnum.DangDang)
            {
                return Resources.dangdang;
            }
            else if (sysId == (int)TakeOverSysEnum.MeiLiShuo)
            {
                return Resources.美丽说_14;
            }
            else if (sysId == (int)TakeOverSysEnum.WEIDIAN)
            {
                return Resources.weidian;
            }
            else if (sysId == (int)TakeOverSysEnum.WPH)
            {
                return Resources.vip;
            }
            else if (sysId == (int)TakeOverSysEnum.MogujieX)
            {
                return Resources.mgj;
            }
            else if (sysId == (int)TakeOverSysEnum.Zhe800)
            {
                return Resources.zhe800_14;
            }
            else if (sysId == (int)TakeOverSysEnum.YouZan)
            {
                return Resources.youzan_14;
            }
            else if (sysId == (int)TakeOverSysEnum.JDZY)
            {
                return Resources._0Gou_14;
            }
            else
            {
                return Resources.全部任务;
            }
        }

        /// <summary>
        /// Initial resets this to null, so assign it after Initial rather than before.
        /// </summary>
        public static IUpgradeToolDb UpgradeToolDb
        {
            get 
            {
                return _upgradeToolDb; 
            }
            set 
            {
                _upgradeToolDb = value;
            }
        }

        public static IRenrafenData RenrafenData
        {
            get
            {
                return _renrafenData;
            }
            set
            {
                _renrafenData = value;
            }
        }

        /// <summary>
        /// Each setter swaps one service without re-running Initial or touching the others.
        /// </summary>
        public static IBaseData BaseData
        {
            get { return _baseData; }
            set { _baseData = value; }
        }
        public static IProductData ProductData
        {
            get { return _productData; }
            set { _productData = value; }
        }
        public static IShopData ShopData
        {
            get { return _shopData; }
            set { _shopData = value; }
        }

        public static IConfigData ConfigData
        {
            get { return _configData; }
            set { _configData = value; }
        }

        public static ISysData SysData
        {
            get
            {
                return _sysData;
            }
            set
            {
                _sysData = value;
            }
        }
    }
}
