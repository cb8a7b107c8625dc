namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 插入的位置
    /// </summary>
    public enum DesElementPosEnum
    {
        /// <summary>
        /// 将要上传的数据作为上传内容，替换原来上传内容中的全部文本
        /// </summary>
        All = 0,

        /// <summary>
        /// 个性化设置中的升序加载
        /// </summary>
        CustomAsc = 1,

        /// <summary>
        /// 个性化设置中的降序加载
        /// </summary>
        CustomDesc = 2,

        /// <summary>
        /// 操作元素自身
        /// </summary>
        Self = 3
    }
}
