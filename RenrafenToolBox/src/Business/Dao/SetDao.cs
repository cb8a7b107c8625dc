using Renrafen.DataUtil;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Dao
{
    class SetDao : BaseDao, ISetDao
    {
        /// <summary>
        /// 获取最近登录的用户
        /// </summary>
        /// <returns></returns>
        public Sys_user GetLastLoginUser()
        {
            return Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc");
        }

        public void SaveAutoLogin(bool autoLogin)
        {
            Sys_user user = Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc");
            if (user == null)
            {
                return;
            }
            user.AutoLogin = autoLogin;
            Session.UpdateByKey<Sys_user>(user);
        }
    }
}
