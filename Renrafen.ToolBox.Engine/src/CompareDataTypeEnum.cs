using System;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 比较的数值类型
    /// </summary>
    public enum CompareDataTypeEnum
    {
        /// <summary>
        /// 字符
        /// </summary>
        String = 0,

        /// <summary>
        /// 数字
        /// </summary>
        Numeric = 1,

        /// <summary>
        /// 日期
        /// </summary>
        DateTime = 2,

        /// <summary>
        /// 文件
        /// </summary>
        File = 3,
    }
}
