namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 登录视图的注册名称
    /// </summary>
    enum LoginViewEnum
    {
        COMMON_LOGIN_VIEW
    }
}
