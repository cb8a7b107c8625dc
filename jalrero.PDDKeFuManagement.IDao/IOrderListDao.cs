/*
 * Data-access contract over dd_UserInfo, MessageEntity and UserCountEntity records; every member
 * reappears in IOrderListService, and DaoRegister binds OrderListDao to it as one shared instance.
 */
using System.Collections.Generic;
using jalrero.PDDKeFuManagement.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDKeFuManagement.IDao
{
    public interface IOrderListDao : IDaoBase
    {
        IList<dd_UserInfo> GetAllUser();

        int GetUserMaxId();

        dd_UserInfo GetUserInfpByUserId(string userId);

        bool InsertOrdUpdateUserInfo(dd_UserInfo userInfo, bool update);

        void DeleteUserById(string id);

        MessageEntity GetMessage();

        void UpdateMessage(MessageEntity messageEntity);

        IList<UserCountEntity> GetUserCount();

        void UserCountClear();
    }
}
