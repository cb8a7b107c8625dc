using jalrero.PDDKeFuManagement.DbEntity;
using jalrero.PDDKeFuManagement.IDao;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.PDDKeFuManagement.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Only rows with isdelete = 0 are returned; soft-deleted agents are left out.
        /// </summary>
        public IList<dd_UserInfo> GetAllUser()
        {
            return Session.GetEntityListByWhere<dd_UserInfo>("isdelete =0");
        }

        /// <summary>
        /// Returns the next id to assign: if the highest id is 41, this gives 42.
        /// </summary>
        public int GetUserMaxId()
        {
            var maxId = this.Session.ExecuteScalarToInt("select Max(id) from dd_userInfo") + 1;
            return maxId;
        }

        public dd_UserInfo GetUserInfpByUserId(string userId)
        {
            // Doubles single quotes so the value stays inside the quoted literal, e.g. O'Brien
            // becomes O''Brien.
            string safeUserId = userId == null ? null : userId.Replace("'", "''");
            return Session.GetFristEntityByWhere<dd_UserInfo>(string.Format("userId ='{0}'", safeUserId));
        }

        /// <summary>
        /// The caller chooses update or insert. Any error is logged and reported as false rather
        /// than thrown.
        /// </summary>
        public bool InsertOrdUpdateUserInfo(dd_UserInfo userInfo, bool update)
        {
            try
            {
                if (update)
                {
                    Session.UpdateByKey(userInfo);
                }
                else
                {
                    Session.Insert(userInfo);
                }
                return true;
            }
            catch (Exception ex)
            {

                Log.WriteLog(ex);
                return false;
            }
        }

        public void DeleteUserById(string id)
        {
            Session.DeleteByKey<dd_UserInfo>(id);
        }

        public MessageEntity GetMessage()
        {
            return Session.GetFristEntityByWhere<MessageEntity>("isRead=0");
        }

        /// <summary>
        /// IsRead is set on the caller's object before saving, so the object shows it as read even
        /// if the update throws.
        /// </summary>
        public void UpdateMessage(MessageEntity messageEntity)
        {
            messageEntity.IsRead = true;
            Session.UpdateByKey(messageEntity);
        }

        public IList<UserCountEntity> GetUserCount()
        {
            return Session.GetAllEntity<UserCountEntity>();
        }

        /// <summary>
        /// Sets each counter to 0 and saves it, one update per row. An empty or null list does
        /// nothing.
        /// </summary>
        public void UserCountClear()
        {
            var userCountEntitys = Session.GetAllEntity<UserCountEntity>();
            if (userCountEntitys != null && userCountEntitys.Count > 0)
            {
                foreach (var item in userCountEntitys)
                {
                    item.Count = 0;
                    this.Session.UpdateByKey<UserCountEntity>(item);
                }
            }
        }
    }
}
