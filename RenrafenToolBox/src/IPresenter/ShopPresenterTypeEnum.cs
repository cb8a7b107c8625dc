namespace Renrafen.ToolBox.IPresenter
{
    public enum ShopPresenterTypeEnum
    {
        /// <summary>
        /// 无状态
        /// </summary>
        None = 0,
        /// <summary>
        /// 淘宝店店铺
        /// </summary>
        ShopPresenter_Taobao = 1,
        /// <summary>
        /// 拍拍
        /// </summary>
        ShopPresenter_Paipai = 2,
        /// <summary>
        /// 亚马逊
        /// </summary>
        ShopPresenter_Amazon = 5,
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        ShopPresenter_Alibaba = 7,
        /// <summary>
        /// 微信
        /// </summary>
        ShopPresenter_QQ = 8,
        /// <summary>
        /// 京东
        /// </summary>
        ShopPresenter_JD=9,
        /// <summary>
        /// 供销商
        /// </summary>
        ShopPresenter_Supplier=11,
        /// <summary>
        /// 苏宁
        /// </summary>
        ShopPresenter_Suning=12,
        /// <summary>
        /// 当当
        /// </summary>
        ShopPresenter_DD = 13,
        /// <summary>
        /// 麦乐竖
        /// </summary>
        ShopPresenter_MLS = 15,
        /// <summary>
        /// 1号店
        /// </summary>
        ShopPresenter_YHD = 10,

        #region 新加入那个9个店铺 以后ID倒着来

        /// <summary>
        /// 易网折
        /// </summary>
        ShopPresenter_YouZ = 22,
        /// <summary>
        /// Zhe800
        /// </summary>
        ShopPresenter_Zhe800 = 21,
        /// <summary>
        /// 蘑菇街
        /// </summary>
        ShopPresenter_MGJ = 20,
        /// <summary>
        /// V当网
        /// </summary>
        ShopPresenter_VDain = 18,
        #endregion

        #region 起始页按平台账号选择（拼多多为网店SysId 26）
        Taobao_Sycm = 30,
        Taobao_Zhitongche = 31,
        Taobao_Dmp = 32,
        Taobao_TuiJianVisitor = 33,
        Taobao_TuiJianBuyer = 34,
        Taobao_ALiMaMa = 35,
        Taobao_Jushita = 36,
        Tmall = 37,
        Paipai = 38,
        Paipai_Qcast = 39,
        Jd = 40,
        Jd_App = 41,
        Jd_App_Workbench = 42,
        Jd_Jos = 43,
        Pdd = 26,
        #endregion

    }
}
