/*
 * Drives pages in an embedded browser from C#, either by building JavaScript call text that is run
 * in a frame or by invoking named page functions with arguments and reading back their results.
 * The frame is always found through GetWBByUrlSafe using frameUrl, and each script call passes
 * through ExecScriptSafe or InvokeScriptSafe, which switch onto the thread that owns
 * WebBrowserDisposer.CommonLabel when needed. Selectors are first rewritten by
 * HtmlUtil.TransCssSelector, and strings placed inside quoted script text are also escaped with
 * JsCharOpe. Gathering either runs a regular expression over the frame body's outerHTML or calls a
 * page function. Results for several matches are joined with '|', then trimmed by prefix and
 * suffix, matched to image elements for download, or read from the URL query.
 */
using System;
using System.Collections.Generic;
using csExWB;
using IfacesEnumsStructsClasses;
using System.Collections;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class JOperate
    {
        /// <summary>
        /// Same signature as ExecScript, so ExecScript can be handed to CommonLabel.Invoke when the
        /// caller is not on the label's thread.
        /// </summary>
        private delegate void ExecScriptDelegate(WebBrowserInfo wbInfo, string script);

        /// <summary>
        /// Same signature as InvokeScript, so the script's return value comes back as the return
        /// value of CommonLabel.Invoke.
        /// </summary>
        private delegate object InvokeScriptDelegate(
        WebBrowserInfo wbInfo, string scriptMethod, params object[] parms);
        

        #region 浏览器操作

        /// <summary>
        /// Moves the frame's history backwards with history.go. A positive step is negated, so an
        /// index of 2 runs "history.go(-2);". Negative values pass through unchanged, and 0 runs
        /// history.go(0).
        /// </summary>
        public static void GoBack(MyWebBrowser wb, string frameUrl, int index)
        {
            // Only values above zero are flipped, so callers can pass the step either as a count
            // or as an already negative offset.
            if (index > 0)
            {
                index = -index;
            }

            string script = "history.go(" + index.ToString() + ");";
            JOperate.ExecScriptSafe(wb, frameUrl, script);
        }

        #endregion

        #region js常规操作

        #region 判断在该URL下，两个css是否映射同一Dom元素

        /// <summary>
        /// Returns false when the browser is null or either selector is blank. Otherwise both
        /// selectors are translated, and case-insensitive text equality settles the answer without
        /// touching the page. For any other pair, the page's IfTheSameDom function decides.
        /// </summary>
        public static bool IfTheSameDom(MyWebBrowser wb, string frameUrl, 
            string css1, string css2)
        {
            if (wb == null)
            {
                return false;
            }

            if (css1 == null || css1.Trim().Length <= 0)
            {
                return false;
            }

            if (css2 == null || css2.Trim().Length <= 0)
            {
                return false;
            }

            css1 = HtmlUtil.TransCssSelector(css1);
            css2 = HtmlUtil.TransCssSelector(css2);

            if (css1 == null || css1 == null)
            {
                return false;
            }

            // For example, "INPUT#a " and "input#a" compare equal here and return true without a
            // script round trip.
            if (css1.ToLower().Trim() == css2.ToLower().Trim())
            {
                return true;
            }

            // A null result means no frame matched frameUrl or the page function returned nothing,
            // and both count as "not the same element".
            object result = JOperate.InvokeScriptSafe(wb, frameUrl, "IfTheSameDom", css1, css2);
            if (result == null)
            {
                return false;
            }

            return DataConvert.ToBoolean(result);
        }
       

        #endregion

        #region 判断一个HTML元素是否是灰色（不可以相应各类事件）

        /// <summary>
        /// Reads the disabled state through the page's GetDisabled function. A null browser, a
        /// blank selector, a missing frame or a null script result all report true, so a missing
        /// element reads as disabled rather than usable.
        /// </summary>
        public static bool IfHtmlElementDisabled(MyWebBrowser wb, string frameUrl, string cssSelector)
        {
            if ( wb == null)
            {
                return true;
            }

            if (cssSelector == null || cssSelector.Trim().Length <= 0)
            {
                return true;
            }

            cssSelector = HtmlUtil.TransCssSelector(cssSelector);

            object result = JOperate.InvokeScriptSafe(wb, frameUrl,
                "GetDisabled", cssSelector);
            if (result == null)
            {
                return true;
            }

            return DataConvert.ToBoolean(result);
        }

        #endregion

        #region 设置一个dom元素为灰色

        /// <summary>
        /// Runs a SetDisabled call built as text. Nothing happens for a null browser or a blank
        /// selector.
        /// </summary>
        public static void SetHtmlElementDisabled(MyWebBrowser wb, string frameUrl, string cssSelector, bool disabled)
        {
            if ( wb == null)
            {
                return;
            }

            if (cssSelector == null || cssSelector.Trim().Length <= 0)
            {
                return;
            }

            cssSelector = HtmlUtil.TransCssSelector(cssSelector);
            // Escaping runs after translation, so characters introduced by TransCssSelector are
            // also escaped before the selector is wrapped in double quotes.
            cssSelector = JOperate.JsCharOpe(cssSelector);

            // C# prints a bool as "True" or "False", so it is lowercased to form a JavaScript
            // literal. For the selector "#btn" and true, the script becomes '
            // SetDisabled("#btn",true);'.
            string jsVoid = " SetDisabled(\"" + cssSelector +
                 "\"," + disabled.ToString().ToLower() + ");";

            JOperate.ExecScriptSafe(wb, frameUrl, jsVoid);
        }

        #endregion

        #region 上传文件

        /// <summary>
        /// 通过属性名及索引获取html元素
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static IHTMLElement GetInputFileElementByName(IHTMLDocument3 doc, string name, int index, bool nameFullMatch)
        {
            // Scans INPUT elements whose type attribute is "file" (case-insensitive) and matches
            // their name either exactly or by prefix. Matches are counted from zero, and the scan
            // stops at the match numbered index. With fewer matches than index+1, or with a
            // negative index, the last match is returned rather than null. Null comes back only
            // when nothing matches. For example, with three file inputs named "up", index 1 gives
            // the second and index 5 gives the third.
            if (doc == null || name == null || name.Trim().Length <= 0)
            {
                return null;
            }

            // The search name is lowered and trimmed. In the exact branch the element's name is
            // lowered but not trimmed, while the prefix branch also trims it.
            name = name.ToLower().Trim();

            IHTMLElementCollection allElements = doc.getElementsByTagName("INPUT") as IHTMLElementCollection;
            // The counter starts at -1, so the first match is number 0, the same zero-based
            // numbering the caller's index uses.
            int curIndex = -1;
            IHTMLElement tempEle = null;
            for (int i = 0; i < allElements.length; i++)
            {
                IHTMLElement ele = (IHTMLElement)allElements.item(i, 0);
                if (HtmlUtil.GetAttribute(ele, "type").ToLower() == "file")
                {
                    if (nameFullMatch)
                    {
                        if (HtmlUtil.GetAttribute(ele, "name").ToLower() == name)
                        {
                            tempEle = ele;
                            curIndex++;

                            if (curIndex == index)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (HtmlUtil.GetAttribute(ele, "name").ToLower().Trim().StartsWith(name))
                        {
                            tempEle = ele;
                            curIndex++;

                            if (curIndex == index)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return tempEle;
        }

        /// <summary>
        /// Finds an OBJECT element by asking the page whether each object's computed selector
        /// (HtmlUtil.GetCssSelector) is the same element as css. Unless the strings are equal, this
        /// costs one IfTheSameDom script call per object. The index rules are those of
        /// GetInputFileElementByName: the numbered match, otherwise the last match, and null when
        /// there is none.
        /// </summary>
        private static IHTMLElement GetObjectElementByCss(MyWebBrowser wb, string frameUrl, string css, int index)
        {
            if (wb == null)
            {
                return null;
            }

            if (css == null)
            {
                return null;
            }

            // css is translated here, and IfTheSameDom translates both selectors again before
            // comparing.
            css = HtmlUtil.TransCssSelector(css);

            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
            IList<IHTMLElement> lis = new List<IHTMLElement>();
            IWebBrowser2 wb2 = wbInfo.WB;
            IHTMLDocument3 doc = wb2.Document as IHTMLDocument3;
            IHTMLElementCollection objs =
                (IHTMLElementCollection)doc.getElementsByTagName("object");
            for (int i = 0; i < objs.length; i++)
            {
                IHTMLElement obj = objs.item(i, 0) as IHTMLElement;

                if (obj != null)
                {
                    lis.Add(obj);
                }
            }

            // A document without OBJECT elements returns null before any script is run.
            if (lis.Count <= 0)
            {
                return null;
            }

            string curCss = null;
            IHTMLElement curObj = null;
            IHTMLElement tempObj = null;
            int curIndex = -1;
            for (int i = 0; i < lis.Count; i++)
            {
                curObj = (IHTMLElement)lis[i];
                curCss = HtmlUtil.GetCssSelector(curObj);

                if (JOperate.IfTheSameDom(wb, frameUrl, css, curCss))
                {
                    tempObj = curObj;
                    curIndex++;

                    if (curIndex == index)
                    {
                        break;
                    }
                }
            }

            return tempObj;
        }

        /// <summary>
        /// 通过css选择方法（这里的选择符只写允许的）获取html元素
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="frameUrl"></param>
        /// <param name="css"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static IHTMLElement GetInputFileElementByCss(MyWebBrowser wb, string frameUrl, string css, int index)
        {
            // Works like GetObjectElementByCss, but the candidates are INPUT elements whose type
            // is "file". Each candidate is compared with css through IfTheSameDom, and the index
            // picks which match is returned.
            if (wb == null)
            {
                return null;
            }

            if (css == null)
            {
                return null;
            }

            css = HtmlUtil.TransCssSelector(css);

            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
            IList<IHTMLElement> lis = new List<IHTMLElement>();
            IWebBrowser2 wb2 = wbInfo.WB;
            IHTMLDocument3 doc = wb2.Document as IHTMLDocument3;          
            IHTMLElementCollection objs =
                (IHTMLElementCollection)doc.getElementsByTagName("INPUT");
            for (int i = 0; i < objs.length; i++)
            {
                IHTMLElement obj = objs.item(i, 0) as IHTMLElement;
                // The type attribute is lowercased first, so an input with type "FILE" also
                // qualifies.
                if (HtmlUtil.GetAttribute(obj, "type").ToLower() == "file")
                {
                    lis.Add(obj);
                }
            }

            if (lis.Count <= 0)
            {
                return null;
            }

            string curCss = null;
            IHTMLElement curObj = null;
            IHTMLElement tempObj = null;
            int curIndex = -1;
            for (int i = 0; i < lis.Count; i++)
            {
                curObj = (IHTMLElement)lis[i];
                curCss = HtmlUtil.GetCssSelector(curObj);

                if (IfTheSameDom(wb, frameUrl, css, curCss))
                {
                    tempObj = curObj;
                    curIndex++;

                    if (curIndex == index)
                    {                    
                        break;
                    }
                }
            }

            return tempObj;
        }

        /// <summary>
        /// 格式：input[id=kaka|name='hehe'] 或者 input[id="kaka"|name='hehe']
        /// 或者 input[name^='hehe'] 
        /// 获取方式：id有最优先性，其次是name全匹配或名字开始匹配
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="frameUrl"></param>
        /// <param name="cssSelection"></param>
        /// <returns></returns>
        private static IHTMLElement GetInputFileByCss(MyWebBrowser wb, string frameUrl, string cssSelection, int index)
        {
            // Resolves a file input in stages. A bare "#id" with no space goes to getElementById.
            // Otherwise the text after the last "input[" is searched for [id=...], then [name=...]
            // (exact), then [name^=...] (prefix). Single quotes around the value are stripped. The
            // id lookups ignore index; the name lookups and the script fallbacks below use it.
            if (wb == null)
            {
                return null;
            }

            if (cssSelection == null)
            {
                return null;
            }

            cssSelection = HtmlUtil.TransCssSelector(cssSelection);


            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
            IWebBrowser2 wb2 = wbInfo.WB;
            IHTMLDocument3 doc = wb2.Document as IHTMLDocument3;
            if (doc == null)
            {
                return null;
            }

            IHTMLElement ele = null;
            string idValue = null;
            string cssTemp = cssSelection;
            // "#up1" gives the id "up1". "#f .x" contains a space, so it goes to the attribute
            // parsing instead.
            if (cssTemp.StartsWith("#") && cssTemp.IndexOf(' ') < 0)
            {
                idValue = cssTemp.TrimStart(new char[] { '#' });
                ele = (IHTMLElement)(doc.getElementById(idValue));
            }
            else
            {
                // Trace for "form input[id='f1']": the substring starts at "[id='f1']", "[id=" is
                // found at 0, the text after it is "'f1']", cutting at "]" leaves "'f1'", and
                // trimming quotes gives "f1".
                int index1 = cssTemp.LastIndexOf("input[", StringComparison.OrdinalIgnoreCase);
                if (index1 >= 0)
                {
                    // Skipping only five characters keeps the "[" of "input[", so the bracketed
                    // attribute searches below can match at position 0.
                    cssTemp = cssTemp.Substring(index1 + 5);
                    // The "[id=" search is case-sensitive, unlike the name searches, which use
                    // OrdinalIgnoreCase.
                    index1 = cssTemp.IndexOf("[id=");
                    if (index1 >= 0)
                    {
                        idValue = cssTemp.Substring(index1 + 4);
                        index1 = idValue.IndexOf("]");
                        if (index1 >= 0)
                        {
                            idValue = idValue.Substring(0, index1);                            
                            idValue = idValue.TrimStart(new char[] { '\'' }).TrimEnd(new char[] { '\'' });

                            ele = (IHTMLElement)(doc.getElementById(idValue));
                        }
                    }
                    else
                    {
                        index1 = cssTemp.IndexOf("[name=", StringComparison.OrdinalIgnoreCase);
                        if (index1 >= 0)
                        {
                            // Skips the six characters of "[name=", leaving the value followed by
                            // "]".
                            cssTemp = cssTemp.Substring(index1 + 6);
                            index1 = cssTemp.IndexOf("]");
                            if (index1 >= 0)
                            {
                                idValue = cssTemp.Substring(0, index1);                            
                                idValue = idValue.TrimStart(new char[] { '\'' }).TrimEnd(new char[] { '\'' });

                                ele = GetInputFileElementByName(doc, idValue, index, true);
                            }
                        }
                        else
                        {
                            index1 = cssTemp.IndexOf("[name^=", StringComparison.OrdinalIgnoreCase);
                            if (index1 >= 0)
                            {
                                // Skips the seven characters of "[name^=" before cutting at the
                                // closing bracket.
                                cssTemp = cssTemp.Substring(index1 + 7);
                                index1 = cssTemp.IndexOf("]");
                            }
                            if (index1 >= 0)
                            {
                                idValue = cssTemp.Substring(0, index1);                                
                                idValue = idValue.TrimStart(new char[] { '\'' }).TrimEnd(new char[] { '\'' });

                                // A prefix match, so "[name^='up']" selects inputs named "up",
                                // "upload" or "up_2".
                                ele = GetInputFileElementByName(doc, idValue, index, false);
                            }
                        }
                    }
                }
            }

            // If the parsed lookup found nothing, the selector falls back to comparing it against
            // every file input or object element through the page script. By now cssTemp may have
            // been shortened by the parsing above, so the full selector is what gets passed on.
            if (ele == null)
            {
                // The test is case-insensitive, so "INPUT[" also leads to the file-input scan.
                if (cssSelection.LastIndexOf("input[", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ele = GetInputFileElementByCss(wb, frameUrl, cssSelection, index);
                }
                else if (cssSelection.LastIndexOf("OBJECT[", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // A selector that mentions neither "input[" nor "object[" leaves ele null.
                    ele = GetObjectElementByCss(wb, frameUrl, cssSelection, index);
                }
            }           

            return ele;
        }     

        public static void InputFile(MyWebBrowser wb, string frameUrl, string cssSelector, string value)
        {
            // Index 0 selects the first matching file input.
            InputFile(wb, frameUrl, cssSelector, value, 0);
        }

        /// <summary>
        /// css 格式：input[id=kaka|name='hehe'][type=file][style=..]
        /// </summary>
        /// <param name="cssSelector"></param>
        /// <param name="value"></param>
        public static void InputFile(MyWebBrowser wb, string frameUrl, 
            string cssSelector, string value, int index)
        {
            // A null browser or a blank selector does nothing. The selector is translated here and
            // again inside GetInputFileByCss.
            if (wb == null)
            {
                return;
            }

            if (cssSelector == null || cssSelector.Trim().Length <= 0)
            {
                return;
            }

            //cssSelector应该是input[id=aa]的形式
            string temp = HtmlUtil.TransCssSelector(cssSelector).Trim();
            IHTMLElement html = GetInputFileByCss(wb, frameUrl, temp, index);
            if (html != null)
            {                
                // Setting the file path is left to FileSelector.SelectFile with the located
                // element.
                FileSelector.SelectFile(wb, html, value);
            }
            else
            {
                // When nothing is found, a message containing the translated selector is logged
                // and no exception is raised.
                ExceptionLog.WriteLog("未找到css：" + temp + "对应的html元素");
            }

        }

        #endregion

        #region 一般html元素赋值

        public static void InputValue(MyWebBrowser wb, string frameUrl, 
            string cssSelector, string value, bool isAllowNull)
        {
            // Uses the defaults for everything else: no key, no attribute or event replacement, no
            // row scoping, and row index 0.
            InputValue(wb, frameUrl, cssSelector, value, isAllowNull, null, false, null, null,
                false, null, null, null, null, 0);
        }

        /// <summary>
        /// Every string that generated script text places between double quotes passes through
        /// this, so quotes and similar characters in selectors or values do not end the JavaScript
        /// string early.
        /// </summary>
        private static string JsCharOpe(string str)
        {
            return HtmlUtil.JsCharOpe(str);           
        }

        /// <summary>
        /// Builds one InputValueHasKey call as script text with 13 arguments, in the order the page
        /// function expects. Strings are quoted, the bools are lowercased literals, and the row
        /// index is a bare number. A null browser or a blank selector does nothing.
        /// </summary>
        public static void InputValue(MyWebBrowser wb, string frameUrl, 
            string cssSelector, string value, bool isAllowNull,
            string key, bool needReplacePro, string replaceProName,
            string replaceProText, bool needReplaceEvent, string replaceEventName,
            string replaceEventMethod,
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr)
        {
            if ( wb == null)
            {
                return;
            }

            if (cssSelector == null || cssSelector.Trim().Length <= 0)
            {
                return;
            }

            cssSelector = HtmlUtil.TransCssSelector(cssSelector);

            cssSelector = JOperate.JsCharOpe(cssSelector);
            // The attribute name is escaped first and then mapped with GetIEAttrNameByAttrStr to
            // the form the browser uses.
            replaceProName = HtmlUtil.GetIEAttrNameByAttrStr(JsCharOpe(replaceProName));
            replaceProText = JOperate.JsCharOpe(replaceProText);
            replaceEventMethod = JOperate.JsCharOpe(replaceEventMethod);

            // A null value skips escaping. C# string concatenation treats null as empty, so the
            // page then receives "".
            if (value != null)
            {
                value = JOperate.JsCharOpe(value);
            }

            key = JOperate.JsCharOpe(key);
            // The key is trimmed after escaping, so surrounding spaces never reach the page.
            if (key != null)
            {
                key = key.Trim();
            }

            cssOfOpeWhereInOneTr = JOperate.JsCharOpe(cssOfOpeWhereInOneTr);
            keyOfOpeWhereInOneTr = JOperate.JsCharOpe(keyOfOpeWhereInOneTr);          

            // The result has the shape
            // InputValueHasKey("sel","val",false,"key",false,"attr","text",false,"evt","fn","rowCss","rowKey",0);
            // with a leading space and a trailing semicolon.
            string jsVoid =
                    " InputValueHasKey(\"" + cssSelector +
                    "\",\"" + value +
                    "\"," + isAllowNull.ToString().ToLower() +
                    ",\"" + key + "\"" +
                    "," + needReplacePro.ToString().ToLower()
                 + ",\"" + replaceProName +
                    "\",\"" + replaceProText +
                    "\"," + needReplaceEvent.ToString().ToLower() +
                    ",\"" + replaceEventName +
                    "\",\"" + replaceEventMethod +
                      "\",\"" + cssOfOpeWhereInOneTr +
                        "\",\"" + keyOfOpeWhereInOneTr +
                        "\"," + indexOfOpeWhereInOneTr +")"+";";

           

            JOperate.ExecScriptSafe(wb, frameUrl, jsVoid);
        }
       
        #endregion

        #region 判断条件

        public static bool Judge(MyWebBrowser wb, string frameUrl, string judgeCondition,
            string gatherValue, string uploadValue, string cssSelector, int index)
        {
            // Shorthand that passes no key.
            return Judge(wb, frameUrl, judgeCondition, gatherValue, uploadValue, cssSelector,
                index, null);
        }

        public static bool Judge(MyWebBrowser wb, string frameUrl, string judgeCondition,
            string gatherValue, string uploadValue, string cssSelector, int index,
            string key)
        {
            // Shorthand that turns off row scoping: null row selector and key, and row index 0.
            return Judge(wb, frameUrl, judgeCondition, gatherValue, uploadValue,
                cssSelector, index, key, null, null, 0);
        }

        public static bool Judge(MyWebBrowser wb, string frameUrl, string judgeCondition,
            string gatherValue, string uploadValue, string cssSelector, int index,
            string key,
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr)
        {
            // Calls the page's Judge function with the condition, the gathered and uploaded
            // values, the target and the row scope. The strings go as call arguments rather than
            // as script text, so they are not escaped with JsCharOpe. Unlike the other entry
            // points, a null or blank selector is not rejected here and goes straight to
            // TransCssSelector.
            if (wb == null)
            {
                return false;
            }

            cssSelector = HtmlUtil.TransCssSelector(cssSelector);

            if (key != null)
            {
                key = key.Trim();
            }

            object result = JOperate.InvokeScriptSafe(wb, frameUrl,
                "Judge", judgeCondition, gatherValue, uploadValue, cssSelector,
                index, key, cssOfOpeWhereInOneTr,
                keyOfOpeWhereInOneTr, indexOfOpeWhereInOneTr);
            // A missing frame or an empty script result counts as the condition failing.
            if (result == null)
            {
                return false;
            }

            return DataConvert.ToBoolean(result);
        }
        #endregion

        #region 模拟鼠标点击页面

        public static void ClickHtmlElement(MyWebBrowser wb, string frameUrl, 
            string cssSelector, string key)
        {
            // Clicks the first match (index 0) without replacements or row scoping.
            ClickHtmlElement(wb, frameUrl, cssSelector, 0, key, false, null, null, false, null, 
                null, null, null, 0);
        }

        public static void ClickHtmlElement(MyWebBrowser wb, string frameUrl, 
            string cssSelector, string key, int index)
        {
            // Like the previous overload, but clicks the match at the given index.
            ClickHtmlElement(wb, frameUrl, cssSelector, index, key, false, null, null, false, null,
                null, null, null, 0);
        }

        public static void ClickHtmlElement(MyWebBrowser wb, string frameUrl, string cssSelector, int index,
            string key, bool needReplacePro, string replaceProName, string replaceProText, bool needReplaceEvent, string replaceEventName,
            string replaceEventMethod, 
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr)
        {            
            // Builds one ClickHtmlElementHasKey call as script text with 12 arguments. The element
            // index goes second as a bare number, and the row index goes last. Escaping and
            // trimming work as in InputValue.
            if (  wb == null)
            {
                return;
            }

            if (cssSelector == null || cssSelector.Trim().Length <= 0)
            {
                return;
            }

            cssSelector = HtmlUtil.TransCssSelector(cssSelector);

            cssSelector = JOperate.JsCharOpe(cssSelector);
            replaceProName = HtmlUtil.GetIEAttrNameByAttrStr(JsCharOpe(replaceProName));
            replaceProText = JOperate.JsCharOpe(replaceProText);
            replaceEventMethod = JOperate.JsCharOpe(replaceEventMethod);

            key = JOperate.JsCharOpe(key);
            if (key != null)
            {
                key = key.Trim();
            }

            cssOfOpeWhereInOneTr = JOperate.JsCharOpe(cssOfOpeWhereInOneTr);
            keyOfOpeWhereInOneTr = JOperate.JsCharOpe(keyOfOpeWhereInOneTr);           

            // A blank event name forces needReplaceEvent to false, so the page is never asked to
            // replace an unnamed event.
            if (replaceEventName == null || replaceEventName.Trim().Length <= 0)
            {
                needReplaceEvent = false;
            }

            // For example, ' ClickHtmlElementHasKey("#ok",0,"",false,"","",false,"","","","",0);'
            // when every string arrives as empty.
            string jsVoid =
                 " ClickHtmlElementHasKey(\"" + cssSelector + "\"," + index + ",\"" + key +
                 "\"," + needReplacePro.ToString().ToLower()
                 + ",\"" + replaceProName +
                    "\",\"" + replaceProText +
                    "\"," + needReplaceEvent.ToString().ToLower() +
                    ",\"" + replaceEventName +
                    "\",\"" + replaceEventMethod +
                    "\",\"" + cssOfOpeWhereInOneTr +
                        "\",\"" + keyOfOpeWhereInOneTr +
                        "\"," + indexOfOpeWhereInOneTr + ")" +
                 ";";

            JOperate.ExecScriptSafe(wb, frameUrl, jsVoid);

        }

        #endregion     

        #region js操作安全

        public static void ExecScriptSafe(MyWebBrowser wb, string frameUrl, string script)
        {
            // Nothing runs when no frame matches frameUrl.
            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
            if (wbInfo == null)
            {
                return;
            }

            // Control.Invoke runs ExecScript synchronously on the label's thread, and the calling
            // thread waits until it finishes.
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                WebBrowserDisposer.CommonLabel.Invoke(new JOperate.ExecScriptDelegate(JOperate.ExecScript),
                    new object[] { wbInfo, script });
            }
            else
            {
                JOperate.ExecScript(wbInfo, script);
            }
        }

        private static void ExecScript(WebBrowserInfo wbInfo, string script)
        {           
            // The helper functions are injected once per frame, before the first script runs. A
            // call such as SetDisabled or InputValueHasKey would fail to resolve without them.
            if (!wbInfo.JsFunctionInserted)
            {
                wbInfo.InsertJsFunction();
            }

            wbInfo.ExecScript(script);
        }

        /// <summary>
        /// 线程安全的调用脚本
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="frameUrl"></param>
        /// <param name="scriptMethod"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static object InvokeScriptSafe(MyWebBrowser wb, string frameUrl,
            string scriptMethod, params object[] parms)
        {
            // Returns null when no frame matches, and callers treat that the same as an empty
            // script result.
            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
            if (wbInfo == null)
            {
                return null;
            }

            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                // parms is passed as one element of the Invoke array, so the three entries line up
                // with the delegate's three parameters and the argument array reaches InvokeScript
                // intact.
                return WebBrowserDisposer.CommonLabel.Invoke(new JOperate.InvokeScriptDelegate(JOperate.InvokeScript),
                    new object[] { wbInfo, scriptMethod, parms });
            }
            else
            {
                return JOperate.InvokeScript(wbInfo, scriptMethod, parms);
            }
        }

        private static object InvokeScript(WebBrowserInfo wbInfo, string scriptMethod, params object[] parms)
        {
            // There is no JsFunctionInserted check on this path, unlike ExecScript.
            return wbInfo.InvokeScript(scriptMethod, parms);
        }

        #endregion

        # endregion

        #region 捕获js操作

        
        #region wb文档操作

        /// <summary>
        /// Returns "" rather than null when the frame or its body is missing, so regular-expression
        /// counting and gathering see no matches instead of failing on null input.
        /// </summary>
        private static string GetHtmlOfWb(MyWebBrowser wb, string frameUrl)
        {
            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);

            if (wbInfo != null && wbInfo.Body != null)
            {
                return wbInfo.Body.outerHTML;
            }

            return "";
        }
        #endregion

        #region 获取匹配数量

        /// <summary>
        /// Counts matches for a selector. The order of the checks matters: the UrlParm and Url
        /// positions are handled before gatherWithRegular is looked at, so the regex flag has no
        /// effect for them. UrlParm gives 0 or 1 from the query string, and Url always counts as 1.
        /// With gatherWithRegular, cssSelector is a regular expression run over the body HTML.
        /// Otherwise, the page's GetHtmlElementCount counts, limited by maxcount.
        /// </summary>
        public static int GetHtmlElementCount(MyWebBrowser wb, string frameUrl,
            bool gatherWithRegular, GatherPosEnum pos, string cssSelector, string key,
            int maxcount)
        {
            if (wb == null)
            {
                return 0;
            }

            if (cssSelector == null || cssSelector.Trim().Length <= 0)
            {
                return 0;
            }

            if (pos == GatherPosEnum.UrlParm)
            {
                return GetCountFromUrl(wb, frameUrl, cssSelector);
            }

            if (pos == GatherPosEnum.Url)
            {
                return 1;
            }

            if (gatherWithRegular)
            {
                string html = JOperate.GetHtmlOfWb(wb, frameUrl);

                // An invalid pattern makes Regex.Matches throw ArgumentException, and this method
                // does not catch it.
                System.Text.RegularExpressions.MatchCollection mc =
                    System.Text.RegularExpressions.Regex.Matches(html, cssSelector,
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                return mc.Count;
            }
            else
            {
                cssSelector = HtmlUtil.TransCssSelector(cssSelector);

                object result = JOperate.InvokeScriptSafe(wb, frameUrl,
                    "GetHtmlElementCount", cssSelector, key, maxcount);

                if (result == null)
                {
                    return 0;
                }

                // A missing frame or an empty result gives 0.
                return DataConvert.ToInt(result);
            }
        }

        #endregion   
     
        #region 格式化 Html发方便操作

        /// <summary>
        /// Normalises HTML so that an element's own outerHTML and the same element cut from a
        /// larger HTML string produce identical text. GatherImg relies on this when it compares
        /// them. Line breaks become spaces, each tag is moved onto its own "\n\r"-separated line,
        /// spaces after "=" and "&gt;" are dropped, and "/&gt;" is padded to " /&gt;".
        /// </summary>
        private static string FormatHtml(string html)
        {
            if (html == null)
            {
                return null;
            }

            // The two-character "\n\r" is replaced first, so the pair becomes one space instead of
            // two.
            html = html.Replace("\n\r", " ");
            html = html.Replace("\n", " ");
            html = html.Replace("\r", " ");
            // Puts every img tag on a fresh line even when text comes before it.
            html = html.Replace("<img ", "\n\r<img ");

            html = html.Replace("/>", " />");
            html = html.Replace("= ", "=");
            html = html.Replace("> ", ">");
            html = html.Replace("><", ">\n\r<");
            html = html.Trim();

            // After whitespace, this matches one letter that is 'o' or 'n' (case-insensitive),
            // then a lazy run up to '=' and a value that is closed by the same quote character
            // that opened it. Attributes such as onclick="..." or name="..." are therefore
            // removed.
            string reg = @"\s[on].+?=([\""|\'])(.*?)\1";
            System.Text.RegularExpressions.Regex r = new
                System.Text.RegularExpressions.Regex(reg, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            html = r.Replace(html, "");

            //处理图片<img src=*/>
            reg = @"<img.*?\ssrc=([^\""\'\s][^\""\'\s>]*).*?>";
            // Rewrites an img whose src is unquoted into a bare quoted form, dropping its other
            // attributes. For example, '<img alt=x src=a.jpg>' becomes '<img src="a.jpg" />'. An
            // src that is already quoted does not match, because the first character class
            // excludes quotes.
            r = new
                System.Text.RegularExpressions.Regex(reg, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            html = r.Replace(html, @"<img src=""$1"" />");

            return html;
        }

        /// <summary>
        /// Returns the full text of every img tag with a quoted src in the formatted HTML, or null
        /// when there is none. The entries are whole tags, not URLs, so GatherImg can compare them
        /// with the formatted outerHTML of live elements.
        /// </summary>
        private static string[] GetImgs(string html)
        {
            if (html == null)
            {
                return null;
            }

            html = FormatHtml(html);

            //处理图片<img src=*/>
            string reg = @"<img.*?\ssrc=([\""\'])([^\""\']+?)\1.*?>";
            System.Text.RegularExpressions.Regex r = new
                System.Text.RegularExpressions.Regex(reg, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            System.Text.RegularExpressions.MatchCollection mc = r.Matches(html, 0);
            if (mc.Count <= 0)
            {
                return null;
            }

            string[] imgs = new string[mc.Count];

            for (int i = 0; i < mc.Count; i++)
            {
                imgs[i] = mc[i].Value;
            }

            return imgs;
        }

        /// <summary>
        /// Decides whether a selector targets images. It splits on spaces, '[' and ':' and looks
        /// for a token equal to "img", ignoring case. "div img[src]" gives "div", "img" and "src]",
        /// so true. "img.pic" and "a&gt;img" stay single tokens, so false. A null selector or one
        /// with no tokens counts as an image selector.
        /// </summary>
        private static bool IfCssIsImg(string cssSelector)
        {
            if (cssSelector == null)
            {
                return true;
            }

            string[] splits = cssSelector.Split(new char[] { ' ', '[', ':' },
                StringSplitOptions.RemoveEmptyEntries);
            if (splits.Length <= 0)
            {
                return true;
            }

            for (int i = splits.Length - 1; i >= 0; i--)
            {
                if (splits[i].ToLower() == "img")
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 图组操作

        /// <summary>
        /// Asks GatherUtil.GetImg for each element and joins the non-null results with '|'. It
        /// returns null for an empty list or when no element yields a result.
        /// </summary>
        private static string GatherImgFromHtmlElementList(MyWebBrowser wb, 
            IList<IHTMLElement> listImg,
            string property, bool gatherFromWebBrowser)
        {
            string result = null;
            string temp = null;
            foreach (IHTMLElement img in listImg)
            {
                temp = GatherUtil.GetImg(wb, img, property, gatherFromWebBrowser);
                if (temp != null)
                {
                    if (result == null)
                    {
                        result = temp;
                    }
                    else
                    {
                        result = result + "|" + temp;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Downloads each URL with GatherUtil.DownLoadPicture and joins the non-null results with
        /// '|'. It returns null for null or empty input, or when every download gives null.
        /// </summary>
        private static string GatherImgFromUrls(string[] urls)
        {
            string result = null;
            string temp = null;
            if (urls == null || urls.Length <= 0)
            {
                return null;
            }

            foreach (string url in urls)
            {
                temp = GatherUtil.DownLoadPicture(url);
                if (temp != null)
                {
                    if (result == null)
                    {
                        result = temp;
                    }
                    else
                    {
                        result = result + "|" + temp;
                    }
                }
            }


            return result;
        }
        #endregion

        #region 抓取图片

        public static string GatherImg(MyWebBrowser wb, string frameUrl,
            bool gatherWithRegular, string cssSelector, string key,
            int index, bool gatherFromParent, 
            int parentLevels,
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr, 
            bool gatherAccordingIndex,
            string property, string prefix, string suffix, int groupIndex)
        {
            // Gathers through the page rather than from the browser: gatherFromWebBrowser is
            // false.
            return GatherImg(wb, frameUrl, gatherWithRegular, cssSelector, key, index,
              gatherFromParent, parentLevels,
              cssOfOpeWhereInOneTr, keyOfOpeWhereInOneTr, indexOfOpeWhereInOneTr, gatherAccordingIndex,
              property, prefix, suffix, groupIndex, false);
        }

        /// <summary>
        /// Has two paths. With gatherFromParent, the matched element's inner HTML is read, its img
        /// tags are extracted, and live img elements whose formatted outerHTML equals one of them
        /// have their "src" gathered. property, prefix and suffix are unused on that path.
        /// Otherwise an attribute value is gathered and trimmed by prefix and suffix. For an image
        /// selector, the value is matched back to live img elements. For any other selector, the
        /// value is treated as '|'-separated URLs and downloaded.
        /// </summary>
        public static string GatherImg(MyWebBrowser wb, string frameUrl,
            bool gatherWithRegular, string cssSelector, string key,
            int index, bool gatherFromParent,
            int parentLevels,
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr,
            bool gatherAccordingIndex,
            string property, string prefix, string suffix, int groupIndex,
            bool gatherFromWebBrowser)
        {
            IList<IHTMLElement> lisImg = new List<IHTMLElement>();
            if (gatherFromParent)
            {              
                // property is passed as "", because the InnerHTML position does not read an
                // attribute.
                string html = GetGatherValue(wb, frameUrl, gatherWithRegular,
                        cssSelector, GatherPosEnum.InnerHTML, "", index, gatherFromParent,
                        parentLevels, key,
                        cssOfOpeWhereInOneTr, keyOfOpeWhereInOneTr, indexOfOpeWhereInOneTr,
                        gatherAccordingIndex, groupIndex);

                string[] imgs = GetImgs(html);
                if (imgs == null)
                {
                    return null;
                }                

                #region 获取所有Img标签项
                string imgItem = null;
                WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
               
                IHTMLElementCollection imgElements =
                     (IHTMLElementCollection)wbInfo.Document3.getElementsByTagName("img");
                for (int i = 0; i < imgElements.length; i++)
                {
                    IHTMLElement imgItemElement =
                        (IHTMLElement)imgElements.item(i, 0);                   

                    // Both sides go through FormatHtml, so plain string equality can link a tag
                    // from the inner HTML to its live element.
                    imgItem = FormatHtml(imgItemElement.outerHTML);
                    foreach (string img in imgs)
                    {
                        // The break adds each live img at most once, and the list keeps document
                        // order rather than the order of imgs.
                        if (img == imgItem)
                        {
                            lisImg.Add(imgItemElement);
                            break;
                        }
                    }
                }
                #endregion

                return GatherImgFromHtmlElementList(wb, lisImg, "src", gatherFromWebBrowser);
            }
            else
            {
                if (property == null || property.Trim().Length <= 0)
                {
                    property = "src";
                }

                property = property.Trim();

                string temp = GetGatherValue(wb, frameUrl, gatherWithRegular,
                        cssSelector, GatherPosEnum.Property, property, index, gatherFromParent,
                        parentLevels, key,
                        cssOfOpeWhereInOneTr, keyOfOpeWhereInOneTr, indexOfOpeWhereInOneTr,
                        gatherAccordingIndex, groupIndex);

                // A null defaultValue means a failed prefix or suffix trim returns null at once.
                // When index is negative, the trim is applied once to the whole '|'-joined string,
                // not to each piece.
                temp = OperateGatherValue(temp, prefix, suffix, null);
                if (temp == null)
                {
                    return null;
                }

                #region 处理采集得到的结果
                if (IfCssIsImg(cssSelector))
                {
                    // Lowercased because the attribute values it is compared with are lowercased
                    // too.
                    temp = temp.ToLower();
                   
                    #region 处理采集到的img属性采集
                    string value = null;
                    WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
                    
                    IHTMLElementCollection imgElements =
                         (IHTMLElementCollection)wbInfo.Document3.getElementsByTagName("img");

                    if (index < 0)
                    {
                        #region -1为全部
                        // Each '|' piece is matched to the first img whose attribute equals it. If
                        // two pieces hold the same value, that element is added twice.
                        string[] splits = temp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string split in splits)
                        {
                            if (split != null)
                            {
                                for (int i = 0; i < imgElements.length; i++)
                                {
                                    IHTMLElement imgElement =
                                        (IHTMLElement)imgElements.item(i, 0);
                                    value = HtmlUtil.GetAttribute(imgElement, property);

                                    if (value != null)
                                    {
                                        value = value.Trim().ToLower();
                                        if (split.Trim() == value)
                                        {
                                            lisImg.Add(imgElement);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region 以第一次获取图片为准
                        // For a single value, only the first img with an equal attribute is
                        // collected.
                        for (int i = 0; i < imgElements.length; i++)
                        {
                            IHTMLElement imgElement =
                                (IHTMLElement)imgElements.item(i, 0);
                            value = HtmlUtil.GetAttribute(imgElement, property);

                            if (value != null)
                            {
                                value = value.Trim().ToLower();
                                if (temp == value)
                                {
                                    lisImg.Add(imgElement);
                                    break;
                                }
                            }
                        }
                        #endregion
                    }

                    return GatherImgFromHtmlElementList(wb, lisImg, property, gatherFromWebBrowser);

                    #endregion
                }
                else
                {
                #region 在线下载
                    // Split without RemoveEmptyEntries, so "a||b" passes an empty entry to
                    // DownLoadPicture.
                    string[] urls = temp.Split(new char[] { '|' });
                    return GatherImgFromUrls(urls);
                #endregion
                }
                
                #endregion
            }
        }
        #endregion

        #region 采集文本

        /// <summary>
        /// Trims first and then turns each "&amp;nbsp;" into a plain space, so an "&amp;nbsp;" at
        /// either end becomes a space that stays in place.
        /// </summary>
        private static string OperateTranschar(string str)
        {
            if (str == null)
            {
                return null;
            }

            return str.Trim().Replace("&nbsp;", " ");
        }

        /// <summary>
        /// Keeps the text after the first occurrence of prefix and cuts it before the first
        /// occurrence of suffix. Null text gives defaultValue, but a failed trim gives null. Trace:
        /// text "Price: 12 USD" with prefix "Price:" leaves " 12 USD". With suffix "USD", IndexOf
        /// gives 4, so the result is " 12 ", not trimmed.
        /// </summary>
        private static string OperateGatherValue(string text, string prefix, string suffix,
            string defaultValue)
        {
            if (text == null)
            {
                return defaultValue;
            }

            #region 处理前后缀

            prefix = OperateTranschar(prefix);

            int index = -1;
            if (prefix != null && prefix.Length > 0)
            {
                // A prefix longer than the text cannot occur in it, so the result is null.
                if (prefix.Length > text.Length)
                {
                    return null;
                }

                index = text.IndexOf(prefix);

                // A prefix that is missing, or that reaches the end of the text, leaves nothing
                // after it. For example, text "ab" with prefix "ab" returns null.
                if (index == -1 || index + prefix.Length >= text.Length)
                {
                    return null;
                }
                else
                {
                    text = text.Substring(index + prefix.Length);
                }
            }

            suffix = OperateTranschar(suffix);
            if (suffix != null && suffix.Length > 0)
            {
                if (suffix.Trim().Length > text.Length)
                {
                    return null;
                }

                // Both branches cut at the first occurrence of the suffix. A suffix found at
                // position 0 or not found at all (index below 1) returns null.
                if (text.EndsWith(suffix.Trim()))
                {
                    index = text.IndexOf(suffix.Trim());
                    if (index >= 1)
                    {
                        text = text.Substring(0, index);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    index = text.IndexOf(suffix);
                    if (index >= 1)
                    {
                        text = text.Substring(0, index);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            #endregion

            if (text == null)
            {
                return defaultValue;
            }

            return text;
        }

        #region 抓取选择框的值
        /// <summary>
        /// 抓取选择框的值
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="frameUrl"></param>
        /// <param name="selectCssSelector"></param>
        /// <param name="selectValue"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static string GetSelectOptionProperty(MyWebBrowser wb, string frameUrl, string selectCssSelector,
            string selectValue, string property)
        {
            // Returns null for a null selector. Otherwise the page's GetSelectOptionProperty
            // receives the translated selector, the option value and the mapped attribute name,
            // and the result comes back trimmed. Any exception is logged and gives null.
            if (selectCssSelector == null)
            {
                return null;
            }

            try
            {
                property = HtmlUtil.GetIEAttrNameByAttrStr(property);

                selectCssSelector = HtmlUtil.TransCssSelector(selectCssSelector);

                object value = JOperate.InvokeScriptSafe(wb, frameUrl,
                    "GetSelectOptionProperty", selectCssSelector, selectValue, property);
                if (value == null)
                {
                    return null;
                }

                return value.ToString().Trim();
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex);
            }

            return null;
        }
        #endregion
        public static string GatherText(MyWebBrowser wb, string frameUrl,
             bool gatherWithRegular, string cssSelector, string key,
            string defaultValue, GatherPosEnum pos, string property,
            string prefix, string suffix, int index, int groupIndex)
        {
            // Uses the defaults: no gathering from the parent, zero parent levels, no row scoping,
            // and gatherAccordingIndex false.
            return GatherText(wb, frameUrl, gatherWithRegular, cssSelector, key,
                defaultValue, pos, property, prefix, suffix, index, false, 0,null,null,0,false,
                groupIndex);
        }          

        public static string GatherText(MyWebBrowser wb, string frameUrl,
            bool gatherWithRegular, string cssSelector, string key,
            string defaultValue, GatherPosEnum pos, string property,
            string prefix, string suffix, int index, 
            bool gatherFromParent, int parentLevels,
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr,
            bool gatherAccordingIndex, int groupIndex)
        {
            // pos chooses the source. UrlParm reads one query parameter. Url gives the browser's
            // own Url when frameUrl is blank and the frame's Url otherwise. Any other position
            // goes through GetGatherValue. A null source value gives defaultValue.
            string text = null;

            if (pos == GatherPosEnum.UrlParm)
            {
                text = GatherTextFromUrl(wb, frameUrl, cssSelector);
            }
            else if (pos == GatherPosEnum.Url)
            {
                if (frameUrl == null || frameUrl.Trim().Length <= 0)
                {
                    text = wb.Url;
                }
                else
                {
                    text = wb.GetWBByUrlSafe(frameUrl).Url;
                }
            }
            else
            {
                text = GetGatherValue(wb, frameUrl, gatherWithRegular, cssSelector, pos, property, index,
                        gatherFromParent, parentLevels, key,
                        cssOfOpeWhereInOneTr, keyOfOpeWhereInOneTr, indexOfOpeWhereInOneTr,
                        gatherAccordingIndex, groupIndex);
            }

            if (text == null)
            {
                return defaultValue;
            }

            // With a negative index, the '|'-joined values are trimmed one by one, after empty
            // pieces have been dropped. A piece that fails its trim gives null, which concatenates
            // as nothing. Pieces "x=1", "y", "x=3" with prefix "x=" become "1||3". If the first
            // piece fails, the next piece is treated as the first.
            if (index < 0)
            {
                #region 当index<0时，那么需要分解到每段分别赋值
                string[] splits = text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                text = null;
                for (int i = 0; i < splits.Length; i++)
                {
                    if (text == null)
                    {
                        text = OperateGatherValue(splits[i], prefix, suffix, defaultValue);
                    }
                    else
                    {
                        text = text + "|" + OperateGatherValue(splits[i], prefix, suffix, defaultValue);
                    }
                }
                #endregion
            }
            else
            {
                text = OperateGatherValue(text, prefix, suffix, defaultValue);
            }

            // Covers the case where trimming a single value fails.
            if (text == null)
            {
                return defaultValue;
            }

            return text;
        }
        #endregion

        #region 从URL抓取

        /// <summary>
        /// Reads the frame's Uri.Query, which is in escaped form, and drops the leading '?'. A
        /// blank name returns the whole query for every opeType. Otherwise the first '&amp;' pair
        /// that starts with "name=" (ignoring case) decides the result: opeType 0 returns its raw
        /// value, opeType 1 returns a boxed 1, and any other opeType returns null. For example,
        /// "?id=5&amp;Page=2" with "page" and opeType 0 gives "2".
        /// </summary>
        private static object OperateFromUrl(MyWebBrowser wb, string frameUrl,
            string cssSelection, int opeType)
        {
            WebBrowserInfo wbInfo = wb.GetWBByUrlSafe(frameUrl);
            string str = wbInfo.Uri.Query;

            if ( str != null && str.Length > 0)
            {
                str = str.TrimStart(new char[]{'?'});
                if (cssSelection == null || cssSelection.Trim().Length <= 0)
                {                   
                    return str;
                }
               
                string[] splits = str.Split(new char[] { '&' });              
                string toMatch = cssSelection.Trim();
                for (int i = 0; i < splits.Length; i++)
                {
                    int index = splits[i].IndexOf(toMatch + "=", StringComparison.OrdinalIgnoreCase);
                    // The match must start at position 0, so "xpage=3" is not taken for "page".
                    if (index == 0)
                    {
                        if (opeType == 0)
                        {
                            return splits[i].Substring(index + toMatch.Length + 1);
                        }
                        else if (opeType == 1)
                        {
                            return 1;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return null;
        }

        private static int GetCountFromUrl(MyWebBrowser wb, string frameUrl,
            string cssSelection)
        {
            // A blank name returns the query string, which is non-null when the query is not
            // empty, so it counts as 1.
            object result = OperateFromUrl(wb, frameUrl, cssSelection, 1);
            if (result == null)
            {
                return 0;
            }
            return 1;
        }

        private static string GatherTextFromUrl(MyWebBrowser wb, string frameUrl, string cssSelection)
        {
            // With a blank name, the whole query (without '?') is returned as the text.
            object result = OperateFromUrl(wb, frameUrl, cssSelection, 0);
            if (result == null)
            {
                return null;
            }

            return result.ToString();
            
        }
        #endregion

        #region 模拟抓取

        private static string GetGatherValue(MyWebBrowser wb, string frameUrl,
            bool gatherWithRegular, string cssSelector, GatherPosEnum pos,
            string property, int index, 
            bool gatherFromParent, int parentLevels, string key,
            string cssOfOpeWhereInOneTr, string keyOfOpeWhereInOneTr, int indexOfOpeWhereInOneTr,
            bool gatherAccordingIndex, int groupIndex)
        {
            // Returns null for a null selector, and for the Property position when no attribute
            // name is given.
            if (cssSelector == null)
            {
                return null;
            }

            if (pos == GatherPosEnum.Property && property == null)
            {
                return null;
            }

            try
            {
                if (gatherWithRegular)
                {
                    string html = JOperate.GetHtmlOfWb(wb, frameUrl);

                    System.Text.RegularExpressions.MatchCollection mc =
                        System.Text.RegularExpressions.Regex.Matches(html, cssSelector,
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    // In regex mode, pos and property are ignored. For a negative index, all
                    // matches are joined with '|', and no matches gives null. Pattern "id=(\d+)"
                    // on "id=4 id=7" with groupIndex 1 gives "4|7".
                    if (index < 0)
                    {
                        string result = null;
                        for (int i = 0; i < mc.Count; i++)
                        {
                            if (i == 0)
                            {
                                // A groupIndex that is negative or beyond the group count falls
                                // back to the whole match. Group 0 is the whole match anyway.
                                if (groupIndex >= 0 && groupIndex < mc[i].Groups.Count)
                                {
                                    result = mc[i].Groups[groupIndex].Value;
                                }
                                else
                                {
                                    result = mc[i].Value;
                                }
                            }
                            else
                            {
                                if (groupIndex >= 0 && groupIndex < mc[i].Groups.Count)
                                {
                                    result = result + "|" + mc[i].Groups[groupIndex].Value;
                                }
                                else
                                {
                                    result = result + "|" + mc[i].Value;
                                }
                            }

                        }

                        return result;
                    }
                    else
                    {                        
                        // An index past the last match gives null. With the example above, index 1
                        // and groupIndex 1 give "7", and groupIndex 5 gives "id=7".
                        if (index < mc.Count)
                        {
                            if (groupIndex >= 0 && groupIndex < mc[index].Groups.Count)
                            {
                                return mc[index].Groups[groupIndex].Value;
                            }

                            return mc[index].Value;
                        }                        

                        return null; 
                    }
                }
                else
                {
                    #region 模拟执行
                    // The attribute name is mapped to the browser's form only on the script path.
                    property = HtmlUtil.GetIEAttrNameByAttrStr(property);

                    if (key != null)
                    {
                        key = key.Trim();
                    }


                    cssSelector = HtmlUtil.TransCssSelector(cssSelector);
                    // The page function receives pos as its numeric enum value, plus the parent,
                    // key, row-scope and index options as separate arguments.
                    object value = JOperate.InvokeScriptSafe(wb, frameUrl,
                        "GatherValueHasKey", cssSelector, key,
                        index, gatherFromParent, parentLevels,
                        (int)pos, property,
                        cssOfOpeWhereInOneTr, keyOfOpeWhereInOneTr, indexOfOpeWhereInOneTr,
                        gatherAccordingIndex);

                    if (value == null)
                    {
                        return null;
                    }

                    return value.ToString().Trim();
                    #endregion
                }
               

            }
            catch (Exception ex)
            {
                // Any exception, including an invalid regular expression in regex mode, is logged
                // and gives null.
                ExceptionLog.WriteLog(ex);
            }

            return null;
        }
        #endregion

        #endregion
    }
}
