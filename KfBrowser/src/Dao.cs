/*
 * Each read of the Session property opens a new SQLite Session on the path currently held in
 * BrowserTabUserControl.ConnectPath, so a change to that path takes effect on the next call. The
 * read-modify-write methods look up the account's row, create it when it is absent and save it
 * with InsertOrUpdateByKey.
 */
namespace KfBrowser
{
    using jalrero.PDDKeFuManagement.DbEntity;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using System.Collections.Generic;

    /// <summary>
    /// 客服浏览器的数据，在工具数据库（BrowserTabUserControl.ConnectPath）中：关键词自动回复、自动回复开关、
    /// 未读消息数和写给工具的消息
    /// </summary>
    public class Dao
    {
        private Session Session
        {
            get
            {
                return new Session(DbTypeEnum.SQLite, "Data source=" + BrowserTabUserControl.ConnectPath);
            }
        }

        public IList<AutoReplyEntity> GetAllAutoReply(string userId)
        {
            // Returns every rule for the account, enabled or not; the browser tab filters on
            // IsUse.
            return Session.GetEntityListByWhere<AutoReplyEntity>("userId={0}", userId);
        }

        public void AddAutoReply(AutoReplyEntity autoReply)
        {
            Session.Insert(autoReply);
        }

        public void DeleteAutoReply(int id)
        {
            Session.DeleteByKey<AutoReplyEntity>(id);
        }

        public bool GetAutoReplyUse(string userId)
        {
            AutoReplyUseEntity use = Session.GetFristEntityByWhere<AutoReplyUseEntity>("userId={0}", userId);
            // An account with no stored row counts as switched off.
            return use != null && use.IsUse;
        }

        public void SaveAutoReplyUse(string userId, bool isUse)
        {
            AutoReplyUseEntity use = Session.GetFristEntityByWhere<AutoReplyUseEntity>("userId={0}", userId);
            // Same lookup-or-create pattern as AddUserCount; on an existing row only IsUse
            // changes.
            if (use == null)
            {
                use = new AutoReplyUseEntity();
                use.UserId = userId;
            }
            use.IsUse = isUse;
            Session.InsertOrUpdateByKey(use);
        }

        /// <summary>
        /// 账号的未读消息数加一
        /// </summary>
        public void AddUserCount(string userId)
        {
            UserCountEntity count = Session.GetFristEntityByWhere<UserCountEntity>("userId={0}", userId);
            // On the first message for an account, a new row keyed by that account is created and
            // then incremented like an existing one.
            if (count == null)
            {
                count = new UserCountEntity();
                count.UserId = userId;
            }
            count.Count = count.Count + 1;
            Session.InsertOrUpdateByKey(count);
        }

        /// <summary>
        /// 写给工具的消息（未读），工具读到后标为已读
        /// </summary>
        public void AddMessage(string message)
        {
            MessageEntity entity = new MessageEntity();
            entity.Message = message;
            entity.IsRead = false;
            Session.Insert(entity);
        }
    }
}
