/*
 * Serves calls from page JavaScript into the host. CEF invokes Execute with the name of the
 * registered function and its V8 arguments. Each argument is converted by GetClrValue, then by
 * DataConvert.ToString, and handed to Common.Global. A recognised name returns true with an
 * optional string result. If a branch throws, the error is logged and control falls through to the
 * final return false. Global receives the browser captured at construction, so each handler
 * instance belongs to one browser.
 */
using Renrafen.CommonUtil;
using System;
using System.Windows.Forms;
using Xilium.CefGlue;

namespace jalrero.Demo.Browser
{
    /// <summary>
    /// js与客户端交互处理类
    /// </summary>
    public class WebJsExtendHandler : CefV8Handler
    {
        #region 属性

        private CefBrowser activeBrowser;

        #endregion 属性

        #region 构造函数

        public WebJsExtendHandler(CefBrowser browser)
        {
            activeBrowser = browser;
        }

        #endregion 构造函数

        protected override bool Execute(string name, CefV8Value obj, CefV8Value[] arguments, out CefV8Value returnValue, out string exception)
        {
            // exception is never set on any path, so no JavaScript exception is thrown back to the
            // page; failures appear only in the log.
            exception = null;
            #region 调用C#方法
            if (name == "CallCSharpMethod")
            {
                try
                {
                    // Needs at least two arguments: the method name first, then one parameter.
                    // With fewer, the call still counts as handled and the script gets null.
                    if (arguments != null && arguments.Length > 1)
                    {
                        var methodName = DataConvert.ToString(GetClrValue(arguments[0])); // 方法名称
                        var paramValue = DataConvert.ToString(GetClrValue(arguments[1])); // 参数
                        var result = Common.Global.CallMethod(methodName, paramValue);

                        // Global.CallMethod returns an empty string, so the script receives an
                        // empty JavaScript string here.
                        returnValue = CefV8Value.CreateString(result);
                    }
                    else
                    {
                        returnValue = null;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("执行CallCSharpMethod出错" + ex);
                }
            }
            #endregion

            #region 获取server发送的消息
            if (name == "GetSendMessage")
            {
                try
                {
                    // Requires four arguments, and any extra ones are ignored. An empty result
                    // from GetSendMessage is returned as null rather than as an empty string, so
                    // the script always sees null today.
                    if (arguments != null && arguments.Length > 3)
                    {
                        var paramValue1 = DataConvert.ToString(GetClrValue(arguments[0])); // 群ID,客服昵称,客服ID
                        var paramValue2 = DataConvert.ToString(GetClrValue(arguments[1])); // 昵称
                        var paramValue3 = DataConvert.ToString(GetClrValue(arguments[2])); // 手机
                        var paramValue4 = DataConvert.ToString(GetClrValue(arguments[3])); // 备注
                        var result = Common.Global.GetSendMessage(activeBrowser, paramValue1, paramValue2, paramValue3, paramValue4); // 获取发送给服务器的消息

                        if (!string.IsNullOrEmpty(result))
                        {
                            returnValue = CefV8Value.CreateString(result);
                        }
                        else
                        {
                            returnValue = null;
                        }
                    }
                    else
                    {
                        returnValue = null;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("执行GetSendMessage出错" + ex);
                }
            }

            // Uses only the first argument: it is logged, then passed to ShowUserCount with this
            // handler's browser. A call without arguments still returns handled.
            if (name == "ShowTest")
            {
                try
                {
                    if (arguments != null && arguments.Length > 0)
                    {
                        var paramValue1 = DataConvert.ToString(GetClrValue(arguments[0]));
                        Log.WriteLog(paramValue1);
                        Common.Global.ShowUserCount(activeBrowser, paramValue1);
                    }
                    returnValue = null;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("执行ShowTest出错" + ex);
                }
            }

            // The first argument, the customer information, goes to GetUserInfo, and the script
            // receives nothing back.
            if (name == "GetUserMessage")
            {
                try
                {
                    if (arguments != null && arguments.Length > 0)
                    {
                        var paramValue = DataConvert.ToString(GetClrValue(arguments[0])); // 客户信息
                        Common.Global.GetUserInfo(activeBrowser, paramValue);
                    }
                    returnValue = null;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("执行GetUserMessage出错" + ex);
                }
            }

            // Takes no arguments; anything the script passes is ignored.
            if (name == "openSound")
            {
                try
                {
                    Common.Global.OpenSound();
                    returnValue = null;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("执行openSound出错" + ex);
                }
            }
            #endregion

            // Reached for unknown names and for any branch whose try block threw, so to CEF a
            // failed call looks like an unrecognised function.
            returnValue = null;
            return false;
        }

        /// <summary>
        /// Converts a V8 value into a CLR object. Arrays become object[] with each element
        /// converted recursively; primitives map to their .NET types; null and undefined become
        /// null. Other objects are returned as the CefV8Value itself, and functions or anything
        /// unmatched become an empty string. Arrays, dates and functions are also JavaScript
        /// objects, so they are tested before IsObject.
        /// </summary>
        private object GetClrValue(CefV8Value v)
        {
            if (v.IsArray)
            {
                var n = v.GetArrayLength();
                var list = new object[n];
                for (int i = 0; i < n; i++)
                {
                    var item = v.GetValue(i);
                    list[i] = GetClrValue(item);
                }
                return list;
            }
            else if (v.IsBool) return v.GetBoolValue();
            else if (v.IsDate) return v.GetDateValue();
            else if (v.IsInt) return v.GetIntValue();
            else if (v.IsDouble) return v.GetDoubleValue();
            else if (v.IsFunction)
            {
                return "";
            }
            else if (v.IsNull) return null;
            else if (v.IsObject)
            {
                return v;
            }
            else if (v.IsString) return v.GetStringValue();
            else if (v.IsUInt) return v.GetUIntValue();
            else if (v.IsUndefined) return null;
            else if (v.IsUserCreated)
            {
                return "";
            }
            return "";
        }
    }
}
