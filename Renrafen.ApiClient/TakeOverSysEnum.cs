/*
 * Platform numbers with gaps (3, 4, 6, 14, 16 and 17 are unused). Explicit values keep each
 * platform's number fixed if members are added or reordered.
 */
namespace Renrafen.Api
{
    /// <summary>
    /// 平台（网店的 Sysid），取值同 ShopServiceTypeEnum；WPH 和 JDZY 在代码中没有出现取值
    /// </summary>
    public enum TakeOverSysEnum
    {
        Common = 0,
        TaoBao = 1,
        PaiPai = 2,
        YaMaXun = 5,
        AliBaBa = 7,
        QQBuy = 8,
        JingDong = 9,
        Yhd = 10,
        Gys = 11,
        SuNing = 12,
        DangDang = 13,
        MeiLiShuo = 15,
        WEIDIAN = 18,
        WPH = 19,
        MogujieX = 20,
        Zhe800 = 21,
        YouZan = 22,
        JDZY = 23
    }
}
