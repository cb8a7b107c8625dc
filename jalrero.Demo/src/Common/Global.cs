/*
 * Static entry points that WebJsExtendHandler calls for each JavaScript bridge function, plus a
 * sender for inter-process messages and a shared browser list. Bridge methods receive the calling
 * browser and string arguments. The lookup methods return strings that the handler passes back to
 * the page.
 */
using jalrero.Demo.Browser;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using Xilium.CefGlue;

namespace jalrero.Demo.Common
{
    class Global
    {
        #region js调用c#
        /// <summary>
        /// js要调用的c#方法
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="paramValues"></param>
        internal static string CallMethod(string methodName, string paramValues)
        {
            // Returns an empty string for every method name and parameter.
            string resultMessage = "";
            return resultMessage;
        }

        /// <summary>
        /// 获取发送给排队预报的消息
        /// </summary>
        /// <param name="paramValue1">群,客服昵称,客服ID</param>
        /// <returns></returns>
        internal static string GetSendMessage(CefBrowser browser, string paramValue1,string paramValue2,string paramValue3,string paramValue4)
        {
            // Always returns an empty string. WebJsExtendHandler turns an empty result into null,
            // so the page always receives null from GetSendMessage.
            string result = "";
            return result;
        }

        /// <summary>
        /// 获取用户0400的客户数量 已结束
        /// </summary>
        /// <param name="paramValue1"></param>
        internal static void ShowUserCount(CefBrowser browser, string paramValue1)
        {
            try
            { 
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        internal static void GetUserInfo(CefBrowser browser, string paramValue1)
        {
            try
            {
                if (!string.IsNullOrEmpty(paramValue1))
                { 
         
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        #endregion

        #region 远程过程
        /// <summary>
        /// 发送会话结束消息
        /// </summary>
        /// <param name="userMessage"></param>
        internal static void SendProcessMessageCommand(CefBrowser browser, string userMessage)
        {
            try
            {
                // A null browser is skipped without any message. Otherwise the text goes to the
                // browser process as argument 0 of a process message named userMessage; any
                // receiver must match that name and read index 0.
                if (browser != null)
                {
                    // 新建
                    var message = CefProcessMessage.Create("userMessage");
                    // 获取传递到B进程需要传递的数据
                    var messageArgument = message.Arguments;
                    messageArgument.SetString(0, userMessage);
                    // 将数据发送到B进程
                    browser.SendProcessMessage(CefProcessId.Browser, message);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 声音提醒
        /// </summary>
        internal static void OpenSound()
        {
            try
            { 

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        #endregion


        #region 全局属性
        /// <summary>
        /// Static and unsynchronised, so all reads and changes must stay on one thread.
        /// </summary>
        internal static List<CefWebBrowser> BrowserList = new List<CefWebBrowser>();
        #endregion
    }
}
