namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 比较类型
    /// </summary>
    public enum CompareTypeEnum
    {
        /// <summary>
        /// 任意(无)
        /// </summary>
        None = 0,

        /// <summary>
        /// 等于
        /// </summary>
        Equal = 1,

        /// <summary>
        /// 大于
        /// </summary>
        MoreThan = 2,

        /// <summary>
        /// 大于等于
        /// </summary>
        MoreEqualThan = 4,

        /// <summary>
        /// 小于
        /// </summary>
        LessThan = 8,

        /// <summary>
        /// 小于等于
        /// </summary>
        LessEqualThan = 16,

        /// <summary>
        /// 包含
        /// </summary>
        Contain = 32,

        /// <summary>
        /// 不包含
        /// </summary>
        NotContain = 64,

        /// <summary>
        /// 以...开头
        /// </summary>
        StartWith = 128,

        /// <summary>
        /// 以...结束
        /// </summary>
        EndWith = 256,
    }
}
