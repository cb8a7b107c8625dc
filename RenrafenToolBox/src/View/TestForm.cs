/*
 * Gives a developer a panel of buttons. InitializeComponent wires each button to one handler, and
 * each handler makes a single fixed call into ToolServer services or into presenters fetched from
 * ObjectGetter, then reports the outcome in a message box or the log. The handlers share no state
 * beyond the controls, except that the product-sort presenter is kept in a field. The key check
 * reads two tables, joins them in memory by username and passes each stored secret through
 * GetAppSecret before logging the accounts it keeps. RefreshResult describes a JSON reply carrying
 * session, token and error fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.View
{
    internal class TestForm : Form
    {
        /// <summary>
        /// Starts null and is replaced with a freshly resolved presenter on every click of button1.
        /// </summary>
        ISelectPrdSortPresenter _selectPrdSortPresenter = null;

        public TestForm()
        {
            InitializeComponent();
            // The window shares the application-wide icon held by ToolServer.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            _selectPrdSortPresenter = ObjectGetter.GetPresenter<ISelectPrdSortPresenter>();
            _selectPrdSortPresenter.SelectPrdSort(1);
        }

        private void btnSelectShopSort_Click(object sender, EventArgs e)
        {
            ISelectShopSortsPresenter presenter = ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
            // Uses the same presenter type as the next handler; only the first argument differs, 1
            // here and 2 there, and the second argument is null in both.
            presenter.SelectShopSorts(1, null);
        }

        private void btnSelectPaipaiShopSort_Click(object sender, EventArgs e)
        {
            ISelectShopSortsPresenter presenter = ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
            presenter.SelectShopSorts(2, null);
        }

        private void btnDownloadTaobaoItem_Click(object sender, EventArgs e)
        {

        }

        private void btnGetPropertyDefValue_Click(object sender, EventArgs e)
        {
            // Fixed test inputs; the default-value lookup below takes its own fixed id and key
            // pair rather than sortId.
            int sortId = 58342;
            IList<Sys_sysProperty> syspropertys = ToolServer.ProductData.GetPropertyBySortId(sortId);
            Sys_productDefaultValue defValue = ToolServer.ProductData.GetDefaultValue(4195, "28069:84629");
            // A null result is reported as no default value found.
            if (defValue != null)
            {
                XtraMessageBox.Show("获取到默认值：" + defValue.Defaultvalue);
            }
            else
            {
                XtraMessageBox.Show("未获取到默认值");
            }
        }

        //刷新淘宝基础数据
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Elapsed time is measured with wall-clock DateTime.Now around the refresh call only
            // and shown as fractional seconds.
            DateTime begin = DateTime.Now;
            ToolServer.ShopData.RefreshShopBaseData(19);
            TimeSpan ts = DateTime.Now - begin;
            MessageBox.Show("刷新时间：" + ts.TotalSeconds);
        }

        //刷新拍拍基础数据
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            DateTime begin = DateTime.Now;
            // Only shops returned for system id 2 are searched; a null or empty list stops here
            // with a message.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 2 });//获取拍拍店
            if (shops == null || shops.Count <= 0)
            {
                MessageBox.Show("未获取到拍拍店");
                return;
            }
            string uin = "100000001";
            // Linear scan for the first shop whose Username equals uin. On a match it refreshes
            // that shop by Id, reports the elapsed time (which includes the shop lookup) and
            // returns, so the final message runs only when no shop matches.
            for (int i = 0; i < shops.Count; i++)
            {
                if (shops[i].Username == uin)
                {
                    ToolServer.ShopData.RefreshShopBaseData(shops[i].Id);
                    TimeSpan ts = DateTime.Now - begin;
                    MessageBox.Show("刷新时间：" + ts.TotalSeconds);
                    return;
                }
            }
            MessageBox.Show("未获取到对应的拍拍店");
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 获取SqlServer数据库连接字符串
        /// </summary>
        private string SqlServer_Conn
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// 获取SqlServer--Winuisappinfo数据库连接字符串
        /// </summary>
        private string SqlServer_Conn1
        {
            get { return string.Empty; }
        }



        /// <summary>
        /// 获取appsecret
        /// </summary>
        /// <returns></returns>
        private string GetAppSecret(Dictionary<string, string> dicUser, string userName, string odriSecret)
        {
            // A null or empty stored secret is returned as it is, so the caller's IsNullOrEmpty
            // check drops it without touching the user map.
            if (string.IsNullOrEmpty(odriSecret))
                return odriSecret;

            // When the owner has no row in the user map, the result is an empty string, which the
            // caller also skips.
            if (!dicUser.ContainsKey(userName))
                return string.Empty;

            string ascIV = dicUser[userName];
            // The map value was built as myKey + "|" + myIV, so element 0 is the key and element 1
            // the IV handed to the cipher.
            string[] arrivkey = ascIV.Split('|');
            RijndaelCryptThreaSafe rsaor = new RijndaelCryptThreaSafe(arrivkey[0], arrivkey[1]);
            // An empty decrypted result is treated by the caller the same as a missing secret.
            string appsecret = rsaor.DecryptTo(odriSecret);
            return appsecret;
        }

        //测试appkey正确性
        private void simpleButton4_Click_1(object sender, EventArgs e)
        {
            //首先获取用户密钥和用户名的对应数据
            Session session = new Session(DbTypeEnum.SqlServer, this.SqlServer_Conn1);
            // Only users whose delstate is 0 are loaded.
            string cmdtext = "select username,myKey,myIV from sys_users where delstate=0";
            DataTable dtUser = session.GetDataTable(cmdtext, null);
            string username = "";
            Dictionary<string, string> dicUser = new Dictionary<string, string>();
            // Builds a map from username to "key|IV"; when a username appears twice, the later row
            // overwrites the earlier one.
            for (int i = 0; i < dtUser.Rows.Count; i++)
            {
                username = dtUser.Rows[i]["username"].ToString();
                dicUser[username] = dtUser.Rows[i]["myKey"].ToString() + "|" + dtUser.Rows[i]["myIV"].ToString();
            }
            //获取旺铺授权的appkey信息
            Session session2 = new Session(DbTypeEnum.SqlServer, this.SqlServer_Conn);
            // distinct only removes rows that match in all four columns, so the same appkey can
            // still come back under different accounts or usernames, which the loop below handles.
            string cmdText2 = @"select distinct username,account,appkey,appsecret from user_shop where shoptype=1 and del=0 
                            and appkey is not null and appkey!='' and authcode is not null and authcode !=''";

            DataTable dtShop = session2.GetDataTable(cmdText2, null);
            string account = "";
            string appkey = "";
            string appsecret = "";
            StringBuilder sbWrong = new StringBuilder();
            Dictionary<string, string> dicAppKey = new Dictionary<string, string>();
            for (int i = 0; i < dtShop.Rows.Count; i++)
            {
                username = dtShop.Rows[i]["username"].ToString();
                account = dtShop.Rows[i]["account"].ToString();
                appkey = dtShop.Rows[i]["appkey"].ToString();
                appsecret = dtShop.Rows[i]["appsecret"].ToString();

                // A row is skipped when its secret is empty, when its user is unknown, or when
                // decryption gives empty text.
                appsecret = GetAppSecret(dicUser, username, appsecret);
                if (string.IsNullOrEmpty(appsecret))
                    continue;
                // dicAppKey acts as a set, so only the first qualifying row for each appkey is
                // written. For rows (shopA, key1), (shopB, key1) and (shopC, key2), only shopA and
                // shopC appear.
                if (dicAppKey.ContainsKey(appkey))
                    continue;
                dicAppKey[appkey] = appkey;
                // Each entry is a line break followed by the account, a tab and the appkey, so the
                // collected text begins with a line break.
                sbWrong.Append("\r\n");
                sbWrong.Append(account);
                sbWrong.Append("\t");
                sbWrong.Append(appkey);
            }

            // The collected list goes only to the log; nothing is shown on screen when the check
            // ends.
            Log.WriteLog(sbWrong.ToString());

        }

        //是否安装甩手
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            string file = string.Empty;
            // NeedSetupTool returns whether setup is needed and hands back a file path through the
            // out parameter, which both messages display.
            bool need = ToolServer.RenrafenData.NeedSetupTool("NETSHOP_NEW", out file);
            if (need)
            {
                MessageBox.Show("需要安装甩手，file:" + file);
            }
            else
            {
                MessageBox.Show("不需要安装甩手，file:" + file);
            } 
        }
        //在线安装甩手
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            string file = string.Empty;
            // Setup uses the same tool code as the check and launch handlers.
            ToolServer.RenrafenData.SetupTool("NETSHOP_NEW");
          
        }
        //启动甩手
        private void simpleButton7_Click(object sender, EventArgs e)
        {
            ToolServer.RenrafenData.OpenTool("NETSHOP_NEW",string.Empty);
        }

        //Base16加密
        private void button2_Click(object sender, EventArgs e)
        {
            // Input is trimmed before encoding; any exception is swallowed, leaving the output box
            // unchanged.
            try
            {
                this.txtNewPwd.Text = Base16.ToBase16(this.txtOrdPwd.Text.Trim());
            }
            catch { }
        }

        //Base16解密
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                // Decoding input that is not valid for the helper lands in the empty catch, so the
                // previous output stays visible.
                this.txtNewPwd.Text = Base16.FromBase16(this.txtOrdPwd.Text.Trim());
            }
            catch { }
        }

         //是否需要更高版本测试版
        private void simpleButton8_Click(object sender, EventArgs e)
        {
            // Uses a different tool code from the setup handlers, together with a feature
            // description and true.
            ToolServer.RenrafenData.NeedOrderHighVer("SNATCH", "描述图片加水印",true);
        }

        private void btnToBase64_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same trim-and-swallow pattern as the Base16 handlers, through the
                // Base64 helper.
                this.txtNewPwd.Text = Renrafen.CommonUtil.Base64.ToBase64(this.txtOrdPwd.Text.Trim());
            }
            catch { }
        }

        private void btnFromBase64_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtNewPwd.Text = Renrafen.CommonUtil.Base64.FromBase64(this.txtOrdPwd.Text.Trim());
            }
            catch (Exception ex)
            {
                this.txtNewPwd.Text = string.Empty;
                MessageBox.Show("解密失败：" + ex.Message);
            }
        }

        private void btnGetQQCK_Click(object sender, EventArgs e)
        {
            
        }

        private void btnRefreshSession_Click(object sender, EventArgs e)
        {
            // Loads only Taobao shops by casting the Sys enum member to its int id.
            IList<Sys_shop> syss = ToolServer.ShopData.GetShopsBySys(new int[] { (int)Sys.Taobao });
            // flag is overwritten on every pass, so the message reflects only the last shop's
            // refresh; with no shops it stays false and the failure message is shown.
            bool flag = false;
            foreach (var model in syss)
            {
                flag = ToolServer.ShopData.RefreshTaobaoSession(model.Id);
            }
            if (flag)
            {
                MessageBox.Show("刷新成功");
            }
            else
            {
                MessageBox.Show("刷新失败");
            }
        }

        private void simpleButton9_Click(object sender, EventArgs e)
        {
            // All four arguments are fixed; nothing is shown to the user after the conversion.
            ToolServer.ProductData.ConvertSortToOtherSysNew(116953, 9, "女童冬装童装2014新款儿童棉服韩版碎花棉衣厚外套3-4-5-6-7-9岁", 36);
        }

        #region Win 窗体设计器生成的代码

        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.SimpleButton btnSelectShopSort;
        private DevExpress.XtraEditors.SimpleButton btnDownloadTaobaoItem;
        private DevExpress.XtraEditors.SimpleButton btnGetPropertyDefValue;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// txtOrdPwd is the shared input box, and txtNewPwd the output box, for all four encode and
        /// decode handlers.
        /// </summary>
        private System.Windows.Forms.TextBox txtOrdPwd;
        private System.Windows.Forms.Button btnToBase64;
        private System.Windows.Forms.Button btnFromBase64;
        private System.Windows.Forms.TextBox txtNewPwd;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton btnRefreshSession;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the managed-release path, when disposing is true;
            // base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectShopSort = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownloadTaobaoItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetPropertyDefValue = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.txtOrdPwd = new System.Windows.Forms.TextBox();
            this.btnToBase64 = new System.Windows.Forms.Button();
            this.btnFromBase64 = new System.Windows.Forms.Button();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefreshSession = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(125, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "选择商品类目";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSelectShopSort
            // 
            this.btnSelectShopSort.Location = new System.Drawing.Point(12, 41);
            this.btnSelectShopSort.Name = "btnSelectShopSort";
            this.btnSelectShopSort.Size = new System.Drawing.Size(125, 23);
            this.btnSelectShopSort.TabIndex = 22;
            this.btnSelectShopSort.Text = "选择淘宝自定义分类";
            this.btnSelectShopSort.Click += new System.EventHandler(this.btnSelectShopSort_Click);
            // 
            // btnDownloadTaobaoItem
            // 
            this.btnDownloadTaobaoItem.Location = new System.Drawing.Point(12, 70);
            this.btnDownloadTaobaoItem.Name = "btnDownloadTaobaoItem";
            this.btnDownloadTaobaoItem.Size = new System.Drawing.Size(125, 23);
            this.btnDownloadTaobaoItem.TabIndex = 25;
            this.btnDownloadTaobaoItem.Text = "下载淘宝商品";
            this.btnDownloadTaobaoItem.Click += new System.EventHandler(this.btnDownloadTaobaoItem_Click);
            // 
            // btnGetPropertyDefValue
            // 
            this.btnGetPropertyDefValue.Location = new System.Drawing.Point(12, 99);
            this.btnGetPropertyDefValue.Name = "btnGetPropertyDefValue";
            this.btnGetPropertyDefValue.Size = new System.Drawing.Size(125, 23);
            this.btnGetPropertyDefValue.TabIndex = 26;
            this.btnGetPropertyDefValue.Text = "获取属性默认值";
            this.btnGetPropertyDefValue.Click += new System.EventHandler(this.btnGetPropertyDefValue_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(12, 128);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(125, 23);
            this.simpleButton1.TabIndex = 27;
            this.simpleButton1.Text = "刷新淘宝基础数据";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // txtOrdPwd
            // 
            this.txtOrdPwd.Location = new System.Drawing.Point(163, 14);
            this.txtOrdPwd.Name = "txtOrdPwd";
            this.txtOrdPwd.Size = new System.Drawing.Size(324, 21);
            this.txtOrdPwd.TabIndex = 32;
            // 
            // btnToBase64
            // 
            this.btnToBase64.Location = new System.Drawing.Point(163, 41);
            this.btnToBase64.Name = "btnToBase64";
            this.btnToBase64.Size = new System.Drawing.Size(75, 23);
            this.btnToBase64.TabIndex = 33;
            this.btnToBase64.Text = "Base64加密";
            this.btnToBase64.UseVisualStyleBackColor = true;
            this.btnToBase64.Click += new System.EventHandler(this.btnToBase64_Click);
            // 
            // btnFromBase64
            // 
            this.btnFromBase64.Location = new System.Drawing.Point(244, 41);
            this.btnFromBase64.Name = "btnFromBase64";
            this.btnFromBase64.Size = new System.Drawing.Size(75, 23);
            this.btnFromBase64.TabIndex = 34;
            this.btnFromBase64.Text = "Base64解密";
            this.btnFromBase64.UseVisualStyleBackColor = true;
            this.btnFromBase64.Click += new System.EventHandler(this.btnFromBase64_Click);
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(163, 72);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.Size = new System.Drawing.Size(324, 21);
            this.txtNewPwd.TabIndex = 35;
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(12, 157);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(133, 23);
            this.simpleButton4.TabIndex = 36;
            this.simpleButton4.Text = "测试appkey正确性";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click_1);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(12, 186);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(133, 23);
            this.simpleButton5.TabIndex = 37;
            this.simpleButton5.Text = "是否已安装甩手";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(12, 212);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(133, 41);
            this.simpleButton6.TabIndex = 38;
            this.simpleButton6.Text = "在线安装甩手";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Location = new System.Drawing.Point(12, 259);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(133, 41);
            this.simpleButton7.TabIndex = 39;
            this.simpleButton7.Text = "启动甩手";
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(331, 41);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 40;
            this.button2.Text = "Base16加密";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(412, 41);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 41;
            this.button3.Text = "Base16解密";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Location = new System.Drawing.Point(12, 304);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(133, 41);
            this.simpleButton8.TabIndex = 42;
            this.simpleButton8.Text = "测试版本控制";
            this.simpleButton8.Click += new System.EventHandler(this.simpleButton8_Click);
            // 
            // btnRefreshSession
            // 
            this.btnRefreshSession.Location = new System.Drawing.Point(163, 113);
            this.btnRefreshSession.Name = "btnRefreshSession";
            this.btnRefreshSession.Size = new System.Drawing.Size(133, 23);
            this.btnRefreshSession.TabIndex = 43;
            this.btnRefreshSession.Text = "测试淘宝session刷新";
            this.btnRefreshSession.Click += new System.EventHandler(this.btnRefreshSession_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Location = new System.Drawing.Point(163, 151);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(133, 23);
            this.simpleButton9.TabIndex = 44;
            this.simpleButton9.Text = "测试类目转换";
            this.simpleButton9.Click += new System.EventHandler(this.simpleButton9_Click);
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 405);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.btnRefreshSession);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.simpleButton7);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.btnFromBase64);
            this.Controls.Add(this.btnToBase64);
            this.Controls.Add(this.txtOrdPwd);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.btnGetPropertyDefValue);
            this.Controls.Add(this.btnDownloadTaobaoItem);
            this.Controls.Add(this.btnSelectShopSort);
            this.Controls.Add(this.button1);
            this.Name = "TestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "测试窗体";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Maps the snake_case keys of a JSON reply onto properties through their JsonProperty
        /// names.
        /// </summary>
        [JsonObject]
		public class RefreshResult
		{
			[JsonProperty("r2_expires_in")]
			public string R2_expires_in { get; set; }

			[JsonProperty("sign")]
			public string Sign { get; set; }

			/// <summary>
			/// Re_expires_in and Expires_in are int, so Json.NET must read these two values as
			/// whole numbers, while r2_expires_in is kept as a string.
			/// </summary>
			[JsonProperty("re_expires_in")]
			public int Re_expires_in { get; set; }

			[JsonProperty("expires_in")]
			public int Expires_in { get; set; }

			[JsonProperty("top_session")]
			public string Top_session { get; set; }

			[JsonProperty("refresh_token")]
			public string Refresh_token { get; set; }

			/// <summary>
			/// Error and Error_description hold the failure fields of the same reply shape.
			/// </summary>
			[JsonProperty("error")]
			public string Error { get; set; }

			[JsonProperty("error_description")]
			public string Error_description { get; set; }
		}
        #endregion
    }
}
