/*
 * Numeric command codes passed between threads. They cover distributing work and feeding results
 * back, asking for the login state or the login and authorization-code sync task, a login-window
 * exchange that is applied for, allowed and then ended, and sending a message.
 */
namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 跨线程命令
    /// </summary>
    public enum ProcessSycnCmdEnum
    {
        /// <summary>
        /// Zero, so an unset command value reads as UNKNOW.
        /// </summary>
        UNKNOW=0,

        /// <summary>
        /// 分发
        /// </summary>
        DISTRIBUTE = 1,

        /// <summary>
        /// 反馈
        /// </summary>
        FEEDBACK = 2,

        /// <summary>
        /// 申请查看登录状态LoginState
        /// </summary>
        ViewLoginState=3,

        /// <summary>
        /// 申请查看登录以及授权码同步任务SycnTask
        /// </summary>
        ViewSycnTask = 4,

        /// <summary>
        /// 允许显示登录界面
        /// </summary>
        ALLOW_SHOW_LOGIN_WIN = 5,

        /// <summary>
        /// 需要显示登录界面
        /// </summary>
        APPLY_SHOW_LOGIN_WIN = 6,

        /// <summary>
        /// 结束显示登录界面
        /// </summary>
        END_SHOW_LOGIN_WIN = 7,

        /// <summary>
        /// 发送消息
        /// </summary>
        SEND_MESSAGE = 8
    }
}
