/*
 * Changes the password of the most recently logged-in user. It returns false with a user-facing
 * message in msg when a check fails, and true once the new value is stored. Passwords are never
 * compared as plain text: old and new values both pass through the same Base16, Base64 and
 * Rijndael chain. Stored and computed forms therefore match only while this exact order of
 * encodings is kept.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service
{
    class PwdService : IPwdService
    {
        #region private members

        IPwdDao _dao = null;

        #endregion

        #region 构造函数

        public PwdService(IPwdDao dao)
        {
            _dao = dao;
        }

        #endregion

        #region IPwdService 成员

        public bool Save(string oldPwd, string newPwd1, string newPwd2, out string msg)
        {
            if (oldPwd == null)
                oldPwd = string.Empty;
            if (newPwd1 == null)
                newPwd1 = string.Empty;
            if (newPwd2 == null)
                newPwd2 = string.Empty;
            // Null inputs become empty strings and are then trimmed, so " abc " and "abc" count as
            // the same password in every check below.
            msg = string.Empty;
            oldPwd = oldPwd.Trim();
            newPwd1 = newPwd1.Trim();
            newPwd2 = newPwd2.Trim();
            Sys_user user = _dao.GetLastLoginUser();
            if (user == null)
            {
                msg = "未找到当前登录用户";
                return false;
            }
            else
            {
                // The old password is verified before any rule on the new one, so a wrong old
                // password always reports that error first, whatever the new values are.
                if (user.Password != CommonUtil.RijndaelCrypt.EncryptTo(CommonUtil.Base64.ToBase64(CommonUtil.Base16.ToBase16(oldPwd))))
                {
                    msg = "旧密码不正确";
                    return false;
                }
            }
            if (newPwd1 == oldPwd)
            {
                msg = "新密码不能与旧密码一致";
                return false;
            }
            // Lengths of 20 or more are rejected: a 19-character password passes and a
            // 20-character one fails.
            if (newPwd1.Length >= 20)
            {
                msg = "新密码长度不能超过20个字符";
                return false;
            }
            if (newPwd1 != newPwd2)
            {
                msg = "新密码和确认密码不一致，请输入一样的值";
                return false;
            }
            newPwd1 = CommonUtil.RijndaelCrypt.EncryptTo(CommonUtil.Base64.ToBase64(CommonUtil.Base16.ToBase16(newPwd1)));
            _dao.SaveNewPwd(user.Id, newPwd1);
            return true;
        }

        #endregion
    }
}
