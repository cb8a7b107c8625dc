/*
 * Carries one feedback record for display: its record number, the feedback text, and the
 * write-back reply together with its flag and time.
 */
using System;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 反馈信息视图实体
    /// </summary>
    class FeedBackInfoViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 记录号
        /// </summary>
        public int IndexNum
        {
            get;
            set;
        }

        /// <summary>
        /// 反馈的信息
        /// </summary>
        public string FeedBackInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 是否回写反馈信息
        /// </summary>
        public bool IsWriteBack
        {
            // Nothing links this flag to WriteBackInfo or WriteBackTime; callers set all three
            // themselves.
            get;
            set;
        }

        /// <summary>
        /// 回写的信息
        /// </summary>
        public string WriteBackInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 回写的时间
        /// </summary>
        public DateTime WriteBackTime
        {
            // This is DateTime.MinValue when no write-back time was set, so check IsWriteBack
            // before showing it.
            get;
            set;
        }
    }
}
