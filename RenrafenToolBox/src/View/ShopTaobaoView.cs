/*
 * Collects an account name, password and typed captcha, packs them into a ShopViewEntity and hands
 * it to the presenter's OnSave. Callers open it with ShowViewForAddShop or ShowViewForEditShop.
 * Both are modal and return true only after OnSaveSuc sets DialogResult to OK. Each captcha fetch
 * stores the server token in _token and shows the decoded image. Save sends that token with the
 * typed code, so both must come from the same fetch. ReflushCode adds a relay fallback with one
 * retry for when the direct request returns nothing.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Common;
using System.Drawing;
using System.Web;

namespace Renrafen.ToolBox.View
{
    internal partial class ShopTaobaoView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.IShopTaobaoView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// Created lazily by the ViewEntity getter, so null here means the next access builds a
        /// fresh entity that is already bound to the controls.
        /// </summary>
        private Renrafen.ToolBox.ViewEntity.ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Holds the token from the latest successful captcha fetch. A failed fetch leaves the
        /// previous token in place.
        /// </summary>
        private string _token = "";
        private string _orderUrl = "http://fuwu.taobao.com/ser/detail.htm?service_code=FW_GOODS-1842408";
        public ShopTaobaoView()
        {
            InitializeComponent();
            this.Icon = (System.Drawing.Icon)ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Binds both Acount and ShopName to the same user-name box, matching GetShopViewEntity,
        /// which copies that one text into both. A null entity is ignored, so ViewEntity can be set
        /// to null.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            viewEntity.RelativePropertyToControl("Acount", this.txtUserName);
            viewEntity.RelativePropertyToControl("ShopName", this.txtUserName);
        }

        /// <summary>
        /// The setter re-binds controls for every new entity. Assigning null makes the getter build
        /// a new one on next use.
        /// </summary>
        Renrafen.ToolBox.ViewEntity.ShopViewEntity ViewEntity
        {
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new Renrafen.ToolBox.ViewEntity.ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// The dialog stays open here. The presenter answers through OnSaveSuc, which closes it, or
        /// OnSaveFail, which leaves it open for correction.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ShopViewEntity viewEntity = GetShopViewEntity();
            viewEntity.codeToken = _token;
            viewEntity.code = this.txbCode.Text;
            Presenter.OnSave(viewEntity);
        }


        /// <summary>
        /// Writes into the cached entity rather than a copy, so in edit mode the caller's object is
        /// changed even if the save later fails. The trimmed account text fills both name fields,
        /// and SysId is always set to 26.
        /// </summary>
        private Renrafen.ToolBox.ViewEntity.ShopViewEntity GetShopViewEntity()
        {
            string authCode = this.txtPassword.Text.Trim();
            this.ViewEntity.ShopName = this.txtUserName.Text.Trim();
            this.ViewEntity.Acount = this.txtUserName.Text.Trim();
            this.ViewEntity.AuthCode = authCode;
            this.ViewEntity.SysId = 26;
            return this.ViewEntity;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Clearing ViewEntity makes the save build a new entity. The captcha is fetched once,
        /// directly, with no relay fallback. On failure the old image and token stay as they are.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            txtUserName.Enabled = true;
            this.txtUserName.Text = "";
            this.txtPassword.Text = "";
            this.ViewEntity = null;
            //请求验证码           
            TELBEVEL.getCaptchaCodeRequest req = new TELBEVEL.getCaptchaCodeRequest();
            Random rd = new Random();
            // Next's upper bound is exclusive, so the value runs from 100000 to 999998.
            req.rd = rd.Next(100000, 999999);
            var ret = req.getCaptchaCode();
            if (ret != null && ret.CaptchaCodeData != null)
            {
                _token = ret.CaptchaCodeData.token;
                var bmp = Base64StringToImage(ret.CaptchaCodeData.image.Replace("data:image/png;base64,", ""));
                var oldImage = this.pictureBox1.Image;
                this.pictureBox1.Image = bmp;
                if (oldImage != null) oldImage.Dispose();
            }
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Tries the direct request first, then the relay with a password and URL, then the same
        /// relay request once more, and logs each fallback. The png, jpg and bmp data-URI prefixes
        /// are stripped so only plain base64 reaches the decoder.
        /// </summary>
        private void ReflushCode()
        {
            TELBEVEL.getCaptchaCodeRequest req = new TELBEVEL.getCaptchaCodeRequest();
            Random rd = new Random();
            req.rd = rd.Next(100000, 999999);
            var ret = req.getCaptchaCode();
            if (ret != null && ret.CaptchaCodeData != null)
            {
                _token = ret.CaptchaCodeData.token;
                var bmp = Base64StringToImage(ret.CaptchaCodeData.image.Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/bmp;base64,", ""));
                var oldImage = this.pictureBox1.Image;
                this.pictureBox1.Image = bmp;
                if (oldImage != null) oldImage.Dispose();

            }
            else
            {
                CommonUtil.Log.WriteLog("通过中转服务获取验证码");
                // A fresh request object keeps nothing from the direct attempt. The same Random
                // instance is reused for the new rd.
                req = new TELBEVEL.getCaptchaCodeRequest();
                req.rd = rd.Next(100000, 999999);
                req.sszgpwd = GetSszgpassword();
                req.renrafenUrl = "http://service.vendor.example/Handlers/DefaultPDDClientHandler.ashx";
                ret = req.getCaptchaCode();
                if (ret != null && ret.CaptchaCodeData != null)
                {
                    _token = ret.CaptchaCodeData.token;
                    var bmp = Base64StringToImage(ret.CaptchaCodeData.image.Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/bmp;base64,", ""));
                    var oldImage = this.pictureBox1.Image;
                    this.pictureBox1.Image = bmp;
                    if (oldImage != null) oldImage.Dispose();
                }
                else
                {
                    CommonUtil.Log.WriteLog("通过中转服务获取验证码,重试");
                    // The retry reuses the same request object, so the same rd and password are
                    // sent again.
                    ret = req.getCaptchaCode();
                    if (ret != null && ret.CaptchaCodeData != null)
                    {
                        _token = ret.CaptchaCodeData.token;
                        var bmp = Base64StringToImage(ret.CaptchaCodeData.image.Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "").Replace("data:image/bmp;base64,", ""));
                        var oldImage = this.pictureBox1.Image;
                        this.pictureBox1.Image = bmp;
                        if (oldImage != null) oldImage.Dispose();
                    }
                    else
                    {
                        // If every attempt fails, the previous image and token remain. The
                        // response body is logged only when a response object exists.
                        CommonUtil.Log.WriteLog("获取验证码失败" + (ret != null ? ret.Body : ""));
                    }
                }
            }
        }
        /// <summary>
        /// Appends the minutes elapsed since local midnight to a fixed prefix. For example, at
        /// 01:30:15 TotalMinutes is 90.25, so the result ends in "90.25"; at exactly midnight it
        /// ends in "0". The double is formatted with the current culture, so the decimal separator
        /// follows system settings.
        /// </summary>
        private static string GetSszgpassword()
        {
            string retValue = "PLACEHOLDER_RELAY_PASSWORD";
            string renrafen_zero = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime zeroDate = DateTime.Parse(renrafen_zero);
            TimeSpan tsSpan = DateTime.Now.Subtract(zeroDate);
            return retValue + tsSpan.TotalMinutes; 
        } 
        /// <summary>
        /// Returns null on malformed base64 or image data, and the PictureBox then shows nothing.
        /// </summary>
        protected System.Drawing.Bitmap Base64StringToImage(string strbase64)
        {
            try
            {
                byte[] arr = Convert.FromBase64String(strbase64);
                System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                System.Drawing.Bitmap bmp;
                using (System.Drawing.Bitmap src = new System.Drawing.Bitmap(ms))
                {
                    bmp = new System.Drawing.Bitmap(src);
                }
                ms.Close();
                return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// The fields are filled from the given entity, and the user name is disabled so the
        /// account can't change while editing. ReflushCode runs before ViewEntity is assigned, so
        /// the captcha is already loaded when the dialog opens.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            txtUserName.Enabled = false;
            this.txtUserName.Text = viewEntity.Acount;
            this.txtPassword.Text = viewEntity.AuthCode;
            this.ReflushCode();
            this.ViewEntity = viewEntity;
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            // A null result is ignored silently and no error is shown.
            if (viewEntity == null) return;
            ErrInfoShow.ShowError(ViewEntity);
        }

        public void OnSaveSuc()
        {
            // Setting DialogResult to OK is what makes ShowViewForAddShop and ShowViewForEditShop
            // return true.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string prefix = this.txtUserName.Text.Trim();
            if (this.txtUserName.Text.Trim().Length == 0
                || (prefix.IndexOf(this.txtUserName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && this.txtUserName.Text.Trim().Length + 1 == prefix.Length)
                || (this.txtUserName.Text.Trim().IndexOf(prefix, StringComparison.OrdinalIgnoreCase) == 0
                && this.txtUserName.Text.Trim().Length == prefix.Length + 1))
            {
                this.txtUserName.Text = prefix;
            }
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string redirectUrl = "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL=" + _orderUrl;
            UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "ManualGetTaoBaoAuthCode");
            if (string.IsNullOrEmpty(url))
            {
                url = "http://www.vendor.example/Help.aspx?id=1718";
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string baseUrl = "http://container.api.taobao.com/container?appkey=";
            string appkey = TaobaoAppInfo.TbAppKey;
            baseUrl = UrlUtil.RemoveParmFromUrl(baseUrl, "appkey");
            baseUrl = UrlUtil.AddParmToUrl(baseUrl, "appkey", appkey);
            string url = "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL=" + baseUrl;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Clicking the captcha image fetches a new image and token, replacing the ones the typed
        /// code must match.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.ReflushCode();
        }

    }
}
