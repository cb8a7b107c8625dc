using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Dao
{
    class PwdDao : BaseDao, IPwdDao
    {
        /// <summary>
        /// 保存新密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newPwd"></param>
        public void SaveNewPwd(int userId, string newPwd)
        {
            Sys_user user = new Sys_user();
            user.Id = userId;
            user.Password = newPwd;
            user.AutoLogin = false;
            user.Rememberpwd = false;
            Session.UpdateByKey<Sys_user>(user,userId);
        }

        /// <summary>
        /// 获取最近登录的用户
        /// </summary>
        /// <returns></returns>
        public Sys_user GetLastLoginUser()
        {
            return Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc");
        }
    }
}
