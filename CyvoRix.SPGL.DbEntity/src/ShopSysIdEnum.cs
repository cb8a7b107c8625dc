/*
 * Shop platform ids start at 1, so a zero-initialized value matches no member.
 */
namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 店铺所属系统枚举
    /// </summary>
    public enum ShopSysIdEnum
    {
        Taobao = 1,
        Paipai = 2
    }
}
