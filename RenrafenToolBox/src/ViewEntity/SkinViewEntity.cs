/*
 * Describes one skin choice: its display name, its code, the absolute path of the skin file, and
 * the SkinPreImg string.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    class SkinViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 皮肤名称
        /// </summary>
        public string SkinName
        {
            get;
            set;
        }

        /// <summary>
        /// 皮肤编号
        /// </summary>
        public string SkinCode
        {
            get;
            set;
        }

        /// <summary>
        /// 皮肤文件
        /// 绝对路径
        /// </summary>
        public string SkinFile
        {
            get;
            set;
        }

        public string SkinPreImg
        {
            // This is a string, not an image, so no loading happens here.
            get;
            set;
        }
    }
}
