namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 写执行日志
    /// </summary>
    public enum WriteExcLogEnum
    {
        /// <summary>
        /// 不写日志
        /// </summary>
        NotWriteLog = 0,

        /// <summary>
        /// 总是写日志
        /// </summary>
        AllwaysWriteLog = 1,

        /// <summary>
        /// 当出现异常或失败时写日志
        /// </summary>
        WriteLogWhenExcFail = 2,
    }
}
