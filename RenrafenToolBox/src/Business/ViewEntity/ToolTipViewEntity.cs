namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 起始页待办提示视图实体
    /// </summary>
    class ToolTipViewEntity
    {
        /// <summary>
        /// 点击提示时打开的工具（或ADDSHOP、EDITSHOP、ORDERSHOP）
        /// </summary>
        public string ToolCode { get; set; }

        public string Tips { get; set; }

        /// <summary>
        /// 提示级别，越大越重要
        /// </summary>
        public int Level { get; set; }

        public string[] Parms { get; set; }
    }
}
