/*
 * Groups the settings screens into one object: the exit, backup and picture settings, plus the
 * auto-login flag.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    class SetViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 退出程序设置信息
        /// </summary>
        public ExitAppViewEntity ExitApp
        {
            // The nested entities start null, so callers must create them before setting their
            // fields.
            get;
            set;
        }

        /// <summary>
        /// 备份设置信息
        /// </summary>
        public BackDataViewEntity BackData
        {
            get;
            set;
        }

        /// <summary>
        /// 图片设置信息
        /// </summary>
        public PicSetDataViewEntity PicSetData
        {
            get;
            set;
        }

        /// <summary>
        /// 自动登录
        /// </summary>
        public bool AutoLogin
        {
            get;
            set;
        }
    }
}
