/*
 * Service that saves a password change, returning false and a message when it is refused.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    interface IPwdService : IServiceBase
    {
        bool Save(string oldPwd, string newPwd1, string newPwd2, out string msg);
    }
}
