/*
 * Data access that stores a user's new password and returns the last login user.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao
{
    interface IPwdDao : IDaoBase
    {
        void SaveNewPwd(int userId, string newPwd);

        Sys_user GetLastLoginUser();
    }
}
