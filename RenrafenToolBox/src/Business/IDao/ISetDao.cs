/*
 * Data access that reads the last login user and stores the auto-login setting.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao
{
    interface ISetDao : IDaoBase
    {
        Sys_user GetLastLoginUser();

        void SaveAutoLogin(bool autoLogin);
    }
}
