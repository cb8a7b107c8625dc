namespace Renrafen.ToolBox.IDao
{
   /// <summary>
    /// 小工具同步用户表数据表
    /// </summary>
    public enum UserBaseDataTypeEnum
    {

        ShopData = 2
    }
}
