/*
 * One loaded page, top-level or frame, reached through its IWebBrowser2. Document interfaces are
 * cast from the live Document on every access, so they are null until a suitable document exists.
 * InsertJsFunction injects the engine's script and records success in JsFunctionInserted, and
 * InvokeScript calls script functions by name.
 */
using System;
using System.Reflection;
using IfacesEnumsStructsClasses;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 浏览器中一个已加载的页面（顶层页面或框架）及其文档
    /// </summary>
    public class WebBrowserInfo
    {
        public WebBrowserInfo(MyWebBrowser browser, IWebBrowser2 wb, string url, bool isTopLevel)
        {
            this.WB = wb;
            // A null url becomes "", so LowerUrl and UrlNoQuery never dereference null.
            this.Url = url == null ? "" : url;
            this.IsTopLevel = isTopLevel;
        }

        public IWebBrowser2 WB { get; private set; }
        public string Url { get; private set; }
        public bool IsTopLevel { get; private set; }
        public bool IsCompete { get; set; }
        public bool JsFunctionInserted { get; private set; }

        public string LowerUrl
        {
            get { return Url.ToLower(); }
        }

        public string UrlNoQuery
        {
            get { return LowerUrl.Split('?')[0]; }
        }

        public Uri Uri
        {
            // Throws for an empty or relative Url.
            get { return new Uri(Url); }
        }

        public object Document
        {
            get { return WB == null ? null : WB.Document; }
        }

        public IHTMLDocument2 Document2
        {
            // Null when there is no document yet or it is not an HTML document.
            get { return Document as IHTMLDocument2; }
        }

        public IHTMLDocument3 Document3
        {
            get { return Document as IHTMLDocument3; }
        }

        public IHTMLElement Body
        {
            get { return Document2 == null ? null : Document2.body; }
        }

        public MyHtmlDocument MyDocument
        {
            // A new wrapper is created on each read, so handlers attached to one instance's Click
            // are not seen by the next.
            get { return Document2 == null ? null : new MyHtmlDocument(Document2); }
        }

        /// <summary>
        /// 向页面插入引擎使用的js函数；页面尚未可用时保持未插入
        /// </summary>
        public void InsertJsFunction()
        {
            // A failure is logged and swallowed, and JsFunctionInserted stays false so insertion
            // can be tried again later.
            try
            {
                ExecScript(JFunction.AllJsFunction);
                JsFunctionInserted = true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("插入js函数失败，" + ex.Message);
            }
        }

        public void ExecScript(string script)
        {
            // There is no null check, so with no document this throws, which InsertJsFunction
            // catches.
            Document2.parentWindow.execScript(script, "javascript");
        }

        public object InvokeScript(string scriptMethod, params object[] parms)
        {
            object script = Document2 == null ? null : Document2.Script;
            if (script == null)
            {
                return null;
            }
            // Late-bound call on the page's script object through reflection. It returns null when
            // there is no document or no script object.
            return script.GetType().InvokeMember(scriptMethod, BindingFlags.InvokeMethod, null, script, parms);
        }
    }
}
