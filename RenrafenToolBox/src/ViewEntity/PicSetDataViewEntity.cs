/*
 * Holds the three picture settings as on or off flags: high-quality saving, saving into one
 * folder, and fast download.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 图片设置视图实体
    /// </summary>
    class PicSetDataViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 保存高清画质
        /// </summary>
        public bool KeepHighQuality
        {
            // All three flags are false until a caller sets them.
            get;
            set;
        }

        /// <summary>
        /// 保存在同一个文件夹
        /// </summary>
        public bool SaveInOneDirectory
        {
            get;
            set;
        }

        /// <summary>
        /// 开启极速下载
        /// </summary>
        public bool DownloadSeepUp
        {
            get;
            set;
        }
    }
}
