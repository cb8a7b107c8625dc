namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 店铺登录状态类型
    /// </summary>
    public enum ShopLoginStateEnum
    {
        /// <summary>
        /// 未登录
        /// </summary>
        NotLogin=0,

        /// <summary>
        /// 正在登录中
        /// </summary>
        InLoging=1,

        /// <summary>
        /// 已登录
        /// </summary>
        HasLogin=2
    }
}
