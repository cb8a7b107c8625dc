/*
 * Holds the data for the backup settings screen: whether to prompt for a backup on exit, and the
 * interval counted in days.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 备份数据视图实体
    /// </summary>
    class BackDataViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 退出程序之前提醒备份数据
        /// </summary>
        public bool AlertBackWhenExit
        {
            get;
            set;
        }

        /// <summary>
        /// 统计时间间隔
        /// 如1天,则为1
        /// </summary>
        public int Interval
        {
            // Nothing here checks the range, so zero or negative values are stored as given.
            get;
            set;
        }
    }
}
