/*
 * Dispatches a parsed inter-process command. Operate first logs the command name and text when
 * WriteCmdLog is on. It then handles the three login-window commands itself, through
 * LoginController or SysLogin, and hands every other command to the virtual OperateFact for
 * subclasses.
 */
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    public class BaseProcessSycnCmdOperater
    {
        public bool WriteCmdLog { get; set; }
        internal bool Operate(ProcessSycnCmd processSycnCmd)
        {
            if (this.WriteCmdLog)
            {
                ExceptionLog.WriteLog(processSycnCmd.CmdEnum.ToString() + processSycnCmd.ToCommondText());
            }
            if (processSycnCmd.CmdEnum == ProcessSycnCmdEnum.APPLY_SHOW_LOGIN_WIN)
            {
                LoginController.GetLoginController().ApplyLogin(processSycnCmd);
                return true;
            }
            if (processSycnCmd.CmdEnum == ProcessSycnCmdEnum.END_SHOW_LOGIN_WIN)
            {
                LoginController.GetLoginController().EndLogin(processSycnCmd);
                return true;
            }
            if (processSycnCmd.CmdEnum == ProcessSycnCmdEnum.ALLOW_SHOW_LOGIN_WIN)
            {
                SysLogin.ShowLoginFormSafe();
                return true;
            }
            return OperateFact(processSycnCmd);
        }
        /// <summary>
        /// This is the hook for subclasses. The base version returns true, so Operate reports
        /// success for any command that is not overridden here.
        /// </summary>
        protected virtual bool OperateFact(ProcessSycnCmd processSycnCmd)
        {
            return true;
        }
    }
}
