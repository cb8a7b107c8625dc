// Stand-in for TELBEVEL, the shopping platform's SDK (can't be had): sign-in and captcha, the shop's
// account info, the category tree and its rules, freight templates and the fabric lists.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace TELBEVEL
{
    public class LoginResponse : BaseResponse
    {
        public string mall_id { get; set; }
        public string cookie { get; set; }
    }

    /// <summary>
    /// 账号密码（和验证码）登录，回店铺的 mall_id 和 cookie
    /// </summary>
    public class LoginRequest
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string codeToken { get; set; }
        public string code { get; set; }

        public LoginResponse Login()
        {
            return PlatformData.Run(data =>
            {
                // 带验证码 token 时，验证码须是该 token 最近一次取到的
                string expected;
                if (!string.IsNullOrEmpty(codeToken) && (data.captchas == null || !data.captchas.TryGetValue(codeToken, out expected) || expected != code))
                {
                    return new LoginResponse { error_msg = "验证码错误" };
                }
                Shop shop = data.shops.FirstOrDefault(s => s.user_name == UserName && s.password == Password);
                return shop == null ? new LoginResponse { error_msg = "账号或密码错误" } : new LoginResponse { mall_id = shop.mall_id, cookie = shop.cookie };
            });
        }
    }

    public class CaptchaCode
    {
        public string image { get; set; }
        public string token { get; set; }
    }

    public class getCaptchaCodeResponse : BaseResponse
    {
        public CaptchaCode CaptchaCodeData { get; set; }
    }

    /// <summary>
    /// 验证码：四位数字画成 PNG，最近一次的 token 和数字记在数据文件的 captchas 里
    /// </summary>
    public class getCaptchaCodeRequest
    {
        public int rd { get; set; }
        public string renrafenUrl { get; set; }
        public string sszgpwd { get; set; }

        public getCaptchaCodeResponse getCaptchaCode()
        {
            return PlatformData.Run(data =>
            {
                string code = new Random(rd).Next(1000, 10000).ToString();
                string token = Guid.NewGuid().ToString("N");
                data.captchas = new Dictionary<string, string> { { token, code } };
                data.Save();
                using (Bitmap bmp = new Bitmap(80, 30))
                using (Graphics g = Graphics.FromImage(bmp))
                using (Font font = new Font(FontFamily.GenericSansSerif, 14))
                using (MemoryStream ms = new MemoryStream())
                {
                    g.Clear(Color.White);
                    g.DrawString(code, font, Brushes.Black, 8, 3);
                    bmp.Save(ms, ImageFormat.Png);
                    return new getCaptchaCodeResponse { CaptchaCodeData = new CaptchaCode { image = "data:image/png;base64," + Convert.ToBase64String(ms.ToArray()), token = token } };
                }
            });
        }
    }

    public class UserinfoResult
    {
        public string mall_id { get; set; }
        public string username { get; set; }
    }

    public class UserinfoGetResponse : BaseResponse
    {
        public UserinfoResult Result { get; set; }
    }

    public class UserinfoGetRequest : ShopRequest
    {
        public UserinfoGetResponse UserinfoGet()
        {
            return Send<UserinfoGetResponse>((data, shop) => new UserinfoGetResponse { Result = new UserinfoResult { mall_id = shop.mall_id, username = shop.user_name } });
        }
    }

    public class Sort
    {
        public string id { get; set; }
        public string name { get; set; }
        public string cat_name { get; set; }
    }

    public class GetSortResponse : BaseResponse
    {
        public IList<Sort> SortList { get; set; }
    }

    /// <summary>
    /// 类目 parentId 的下级类目（"0" 为一级类目）
    /// </summary>
    public class GetSortRequest : ShopRequest
    {
        public string level { get; set; }
        public bool isFirstSort { get; set; }
        public string parentId { get; set; }

        public GetSortResponse GetSort()
        {
            return Send<GetSortResponse>((data, shop) => new GetSortResponse
            {
                SortList = data.categories.Where(c => c.parent_id.ToString() == parentId).Select(c => new Sort { id = c.id.ToString(), name = c.name }).ToList()
            });
        }
    }

    public class RuleLimit
    {
        public bool fabric_and_content_must_fill { get; set; }
    }

    public class RuleLimitGetResponse : BaseResponse
    {
        public RuleLimit ruleLimit { get; set; }
    }

    /// <summary>
    /// 类目规则：该类目（或上级类目）标了 fabric 的须填面料和成分
    /// </summary>
    public class RuleLimitGetRequest : ShopRequest
    {
        public string catId { get; set; }

        public RuleLimitGetResponse RuleLimitGet()
        {
            return Send<RuleLimitGetResponse>((data, shop) => new RuleLimitGetResponse
            {
                ruleLimit = new RuleLimit { fabric_and_content_must_fill = data.categories.Any(c => c.fabric && data.CategoryTree(c.id).Any(id => id.ToString() == catId)) }
            });
        }
    }

    public class CostTemplate
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class CostTemplateResult
    {
        public IList<CostTemplate> costTemplateList { get; set; }
        public string total { get; set; }
    }

    public class CastTemplateListGetResponse : BaseResponse
    {
        public CostTemplateResult UploadResult { get; set; }
    }

    /// <summary>
    /// 店铺的运费模板，pageNo/pageSize 为空时取全部
    /// </summary>
    public class CastTemplateListGetRequest : ShopRequest
    {
        public string pageNo { get; set; }
        public string pageSize { get; set; }

        public CastTemplateListGetResponse CastTemplateListGet()
        {
            return Send<CastTemplateListGetResponse>((data, shop) =>
            {
                IList<CostTemplate> list = shop.cost_templates ?? new List<CostTemplate>();
                return new CastTemplateListGetResponse
                {
                    UploadResult = new CostTemplateResult
                    {
                        total = list.Count.ToString(),
                        costTemplateList = string.IsNullOrEmpty(pageSize) ? list : PlatformData.PageOf(list, int.Parse(pageNo), int.Parse(pageSize))
                    }
                };
            });
        }
    }

    public class ClothesFabricListGetResponse : BaseResponse
    {
        public IList<string> result { get; set; }
    }

    public class ClothesFabricListGetRequest : ShopRequest
    {
        public ClothesFabricListGetResponse ClothesFabricListGet()
        {
            return Send<ClothesFabricListGetResponse>((data, shop) => new ClothesFabricListGetResponse { result = data.fabrics });
        }
    }

    public class ClothesFabricContentListGetResponse : BaseResponse
    {
        public IList<string> result { get; set; }
    }

    public class ClothesFabricContentListGetRequest : ShopRequest
    {
        public ClothesFabricContentListGetResponse ClothesFabricContentListGet()
        {
            return Send<ClothesFabricContentListGetResponse>((data, shop) => new ClothesFabricContentListGetResponse { result = data.fabric_contents });
        }
    }
}
