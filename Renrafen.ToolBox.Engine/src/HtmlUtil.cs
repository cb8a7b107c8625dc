/*
 * Wraps the browser's COM element interfaces with static helpers that search an element tree, read
 * and write attributes, derive CSS selectors and call script methods by name. The search methods
 * walk `children` collections level by level. Those that match attributes go through GetAttribute
 * after mapping each name with GetIEAttrNameByAttrStr, so matching depends on the browser version
 * that GetIEVersion reads once from the registry and caches in ieVersion. GetCssSelector climbs
 * parentElement links and joins one GetNodeSelector fragment per level, and TransCssSelector
 * rewrites class attribute selectors into the form that version accepts. InvokeMember resolves a
 * name to a dispatch id, packs arguments into a native VARIANT block built by ArrayToVARIANTVector
 * and always releases it through FreeVARIANTVector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// HTML工具类
    /// </summary>
    public class HtmlUtil
    {
        /// <summary>
        /// Packed layout used only for measuring: with Pack = 1 the byte field sits directly after
        /// the VARIANT, so the byte's offset equals the native VARIANT size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct FindSizeOfVariant
        {
            /// <summary>
            /// Marshalled as a native VARIANT, so the offset counts the unmanaged size rather than
            /// the size of a managed reference.
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            public object var;
            public byte b;
        }

        /// <summary>
        /// Stride of one native VARIANT in the argument block, for example 16 bytes in a 32-bit
        /// process, where three arguments take 48 bytes at offsets 0, 16 and 32. Both the packing
        /// and the freeing routine step by this value, so they always agree on where each entry
        /// starts.
        /// </summary>
        private static readonly int VariantSize = (int)Marshal.OffsetOf(typeof(FindSizeOfVariant), "b");

        /// <summary>
        /// Cached major browser version. Zero means it has not been read yet or did not parse, and
        /// either case makes GetIEVersion go back to the registry on its next call.
        /// </summary>
        private static int ieVersion = 0;

        /// <summary>
        /// Releases a block made by ArrayToVARIANTVector. Each of the len VARIANTs is cleared
        /// first, so any strings, interfaces or arrays it holds are released, and then the block
        /// itself is freed. len must equal the count the block was built with; a smaller count
        /// leaves entries uncleared, and a larger one clears memory past the end.
        /// </summary>
        internal static void FreeVARIANTVector(IntPtr mem, int len)
        {
            unsafe
            {
                byte* ptr = (byte*)mem;

                for (int i = 0; i < len; i++)
                {
                    NativeMethods.VariantClear(
                        new HandleRef(null, (IntPtr)(ptr + (int)VariantSize * i)));
                }
            }

            // Freed only after every entry is cleared, because clearing reads the entries that
            // live inside this memory.
            Marshal.FreeCoTaskMem(mem);
        }

        /// <summary>
        /// Allocates one contiguous COM task-memory block of args.Length VARIANTs and fills entry i
        /// from args[i]. The caller owns the block and must pass it to FreeVARIANTVector with the
        /// same count.
        /// </summary>
        internal static IntPtr ArrayToVARIANTVector(object[] args)
        {
            int nb = args.Length;
            IntPtr mem = Marshal.AllocCoTaskMem(nb * VariantSize);

            unsafe
            {
                byte* ptr = (byte*)mem;

                for (int i = 0; i < nb; i++)
                {
                    // Each value is written at its own VariantSize offset, so entry i starts at i
                    // times the stride.
                    Marshal.GetNativeVariantForObject(args[i], (IntPtr)(ptr + VariantSize * i));
                }
            }
            return mem;
        }


        /// <summary>
        /// Calls a method that takes no arguments. The explicit null reaches the params overload as
        /// a null array, which that overload treats as zero arguments.
        /// </summary>
        public static object InvokeMember(IfacesEnumsStructsClasses.IHTMLElement he, string methodName)
        {
            return InvokeMember(he, methodName, null);
        }

        /// <summary>
        /// Calls a script-visible method on the element through IDispatch late binding: the name is
        /// resolved to a dispatch id, the arguments are packed into a VARIANT block, and Invoke
        /// runs with that block. Returns the method's return value, or null when the element has no
        /// IDispatch, the name does not resolve, Invoke reports failure, or a non-critical
        /// exception occurs.
        /// </summary>
        public static object InvokeMember(IfacesEnumsStructsClasses.IHTMLElement he, string methodName, params object[] parameter)
        {
            object objectToReturn = null;
            NativeMethods.tagDISPPARAMS dispParameters = new NativeMethods.tagDISPPARAMS();
            // Starting at IntPtr.Zero lets the finally block tell whether a VARIANT block was ever
            // allocated.
            dispParameters.rgvarg = IntPtr.Zero;

            try
            {
                NativeMethods.IDispatch document = he as NativeMethods.IDispatch;
                if (document == null)
                {
                    return objectToReturn;
                }

                // The empty Guid is passed as the interface id in both dispatch calls.
                Guid g = Guid.Empty;
                String[] rgszNames = new String[] { methodName };
                // Seeded with -1, so a call that succeeds without writing an id is still caught by
                // the check below.
                int[] rgdispid = { -1 };
                if (NativeMethods.Succeeded(document.GetIDsOfNames(ref g, rgszNames,
                                    1, NativeMethods.GetThreadLCID(), rgdispid)))
                {
                    if (rgdispid[0] == -1)
                    {
                        return objectToReturn;
                    }
                    else
                    {
                        // Dispatch arguments are laid out last to first, so the array is reversed
                        // before packing. This reverses the caller's own array in place: a call
                        // made with an explicit array (a, b) leaves that array as (b, a).
                        if (parameter != null)
                            Array.Reverse(parameter);

                        dispParameters.rgvarg = parameter == null
                            ? IntPtr.Zero
                            : ArrayToVARIANTVector(parameter);

                        dispParameters.cArgs = parameter == null ? 0 : parameter.Length;
                        dispParameters.rgdispidNamedArgs = IntPtr.Zero;
                        dispParameters.cNamedArgs = 0;

                        object[] pVarResult = new object[1];
                        // Only a zero return stores the result. Any other return leaves the result
                        // null, and the exception details are not read.
                        if (document.Invoke(rgdispid[0], ref g,
                            NativeMethods.GetThreadLCID(), 1, dispParameters,
                            pVarResult, new NativeMethods.tagEXCEPINFO(),
                            null) == 0)
                        {
                            objectToReturn = pVarResult[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Security and critical exceptions propagate; every other failure is swallowed and
                // the method returns null.
                if (IsSecurityOrCriticalException(ex))
                {
                    throw;
                }
            }
            finally
            {
                // Runs on every path, including the rethrow. rgvarg is non-zero only when
                // parameter was non-null, so parameter is never null when its Length is read here.
                if (dispParameters.rgvarg != IntPtr.Zero)
                    FreeVARIANTVector(dispParameters.rgvarg, parameter.Length);
            }
            return objectToReturn;
        }


        /// <summary>
        /// 将IHTMLElementCollection转换为IList
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static IList<IfacesEnumsStructsClasses.IHTMLElement> GetList(IfacesEnumsStructsClasses.IHTMLElementCollection col)
        {
            // Copies items in index order. An item that is not an IHTMLElement is added as null
            // rather than skipped, so the list keeps one entry per index. A null collection gives
            // an empty list.
            IList<IfacesEnumsStructsClasses.IHTMLElement> list = new List<IfacesEnumsStructsClasses.IHTMLElement>();
            if (col == null)
            {
                return list;
            }
            IfacesEnumsStructsClasses.IHTMLElement obj = null;

            for (int i = 0; i < col.length; i++)
            {
                obj = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                list.Add(obj);
            }
            return list;
        }

        /// <summary>
        /// 取得当前节点元素的上一个兄弟元素
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        public static IfacesEnumsStructsClasses.IHTMLElement GetLastSibling(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Returns the element just before he among its parent's children. Returns null when he
            // has no parent, is the first child, or is not found by Equals in that collection.
            if (he == null || he.parentElement == null)
            {
                return null;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = he.parentElement.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            IfacesEnumsStructsClasses.IHTMLElement eTemp = null;
            IfacesEnumsStructsClasses.IHTMLElement eCurr = null;
            for (int i = 0; i < col.length; i++)
            {
                eCurr = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                if (eCurr.Equals(he))
                {
                    return eTemp;
                }
                // eTemp trails one step behind eCurr, so when he is found it holds the previous
                // element; for the first child it is still null.
                eTemp = eCurr;
            }
            return null;
        }

        /// <summary>
        /// 取得当前节点元素的下一个兄弟元素
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        public static IfacesEnumsStructsClasses.IHTMLElement GetNextSibling(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Returns the element just after he among its parent's children, or null when he has
            // no parent, is the last child, or is not found.
            if (he == null || he.parentElement == null)
            {
                return null;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = he.parentElement.children as IfacesEnumsStructsClasses.IHTMLElementCollection;

            // Set when he is seen, so the next iteration returns the following element; if he is
            // the last child the loop ends and null is returned.
            bool getNext = false;
            IfacesEnumsStructsClasses.IHTMLElement eCurr = null;
            for (int i = 0; i < col.length; i++)
            {
                eCurr = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                if (getNext)
                {
                    return eCurr;
                }
                if (eCurr.Equals(he))
                {
                    getNext = true;
                }
            }
            return null;
        }

        /// <summary>
        /// Recursive worker that appends matches to list. Every direct child of parent is tested
        /// first; then, unless onlySun is set, each child is searched the same way. An empty
        /// tagNames admits every tag, and a non-empty attrList requires a tag match to satisfy
        /// every attribute pair as well.
        /// </summary>
        private static void GetChildrenByTagNames(IList<IfacesEnumsStructsClasses.IHTMLElement> list,
            IfacesEnumsStructsClasses.IHTMLElement parent, bool onlySun,
            IList<Bean> attrList, params string[] tagNames)
        {
            try
            {
                IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;

                IfacesEnumsStructsClasses.IHTMLElement he = null;
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    bool foundTag = false;
                    if (tagNames == null || tagNames.Length <= 0)
                    {
                        foundTag = true;
                    }
                    else
                    {
                        for (int j = 0; j < tagNames.Length; j++)
                        {
                            // Tag names are compared case-insensitively after trimming both sides,
                            // so "DIV" matches "div ".
                            if (he.tagName != null && he.tagName.ToLower().Trim() == tagNames[j].ToLower().Trim())
                            {
                                foundTag = true;
                                break;
                            }
                        }
                    }
                    if (foundTag)
                    {
                        if (attrList != null && attrList.Count > 0)
                        {//元素属性值匹配
                            foundTag = true;
                            string val = null;
                            foreach (Bean item in attrList)
                            {
                                // The name is first mapped for the installed browser version, and
                                // GetAttribute then maps it again into its version-7 form. As a
                                // result, "class" is read as "className" on any version.
                                val = HtmlUtil.GetAttribute(he, HtmlUtil.GetIEAttrNameByAttrStr(item.Name));
                                if (val != null)
                                {
                                    val = val.Trim().ToLower();
                                }
                                // The element value is trimmed and lowercased, but item.Value is
                                // only lowercased, so an item.Value with surrounding spaces never
                                // matches. An absent attribute reads as an empty string and
                                // matches an empty item.Value. A null item.Value throws and ends
                                // this level's scan through the catch below.
                                if (item.Value.ToLower() != val)
                                {
                                    foundTag = false;
                                    break;
                                }
                            }
                            if (foundTag)
                            {
                                list.Add(he);
                            }
                        }
                        else
                        {//元素tagname匹配
                            list.Add(he);
                        }
                    }
                }
                // Descent starts only after the whole level has been scanned. For example, if
                // parent has children [div A, span B] and span C sits inside A, a search for span
                // returns [B, C].
                if (!onlySun)
                {
                    for (int i = 0; i < col.length; i++)
                    {
                        he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                        GetChildrenByTagNames(list, he, onlySun, attrList, tagNames);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and list keeps the matches added before
                // it. Each recursion level has its own handler, so a failure inside one child's
                // subtree stops only that subtree and the parent continues with its next child.
                ExceptionLog.WriteLog(ex);
            }
        }

        /// <summary>
        /// Tag-only search that returns the matching children, or all matching descendants when
        /// onlySun is false, in a new list. The list is empty when parent is null or has no
        /// children, and a null tagNames becomes an empty array, which matches every element.
        /// </summary>
        public static IList<IfacesEnumsStructsClasses.IHTMLElement> GetChildrenByTagNames(IfacesEnumsStructsClasses.IHTMLElement parent, bool onlySun, params string[] tagNames)
        {
            IList<IfacesEnumsStructsClasses.IHTMLElement> list = new List<IfacesEnumsStructsClasses.IHTMLElement>();
            if (parent == null)
            {
                return list;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            if (col == null || col.length <= 0)
            {
                return list;
            }
            if (tagNames == null)
            {
                tagNames = new string[0];
            }
            GetChildrenByTagNames(list, parent, onlySun, null, tagNames);
            return list;
        }
        /// <summary>
        /// 获取元素的子元素个数
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static int GetChildCount(IfacesEnumsStructsClasses.IHTMLElement parent)
        {
            // Counts direct children only. A null parent, or a children value that is not a
            // collection, gives 0.
            if (parent == null)
            {
                return 0;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            if (col == null)
            {
                return 0;
            }
            return col.length;
        }

        /// <summary>
        /// 根据tagname或匹配的属性列表返回元素列表
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="onlySun">是否只匹配一代子元素</param>
        /// <param name="attrList">属性名称列表 当设置了该项属性值优先级高于tagname</param>
        /// <param name="tagNames"></param>
        /// <returns></returns>
        public static IList<IfacesEnumsStructsClasses.IHTMLElement> GetChildrenByTagNames(
            IfacesEnumsStructsClasses.IHTMLElement parent, bool onlySun,
            IList<Bean> attrList, params string[] tagNames)
        {
            // Same search as the tag-only overload with attribute pairs added; a null or empty
            // attrList leaves a pure tag search.
            IList<IfacesEnumsStructsClasses.IHTMLElement> list = new List<IfacesEnumsStructsClasses.IHTMLElement>();
            if (parent == null)
            {
                return list;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            if (col == null || col.length <= 0)
            {
                return list;
            }
            if (tagNames == null)
            {
                tagNames = new string[0];
            }
            try
            {
                GetChildrenByTagNames(list, parent, onlySun, attrList, tagNames);
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex);
            }
            return list;
        }
        /// <summary>
        /// Returns the first matching element, testing all direct children before any deeper one
        /// and then descending depth-first, child by child. With no tagNames it returns the first
        /// child even when onlySun is false. For example, with children [div A, span B] and span C
        /// under A, a search for span returns B, not C.
        /// </summary>
        public static IfacesEnumsStructsClasses.IHTMLElement GetFisrtChildByTagNames(IfacesEnumsStructsClasses.IHTMLElement parent, bool onlySun, params string[] tagNames)
        {
            if (parent == null)
            {
                return null;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            if (col == null || col.length <= 0)
            {
                return null;
            }
            if (tagNames == null || tagNames.Length <= 0)
            {
                return col.item(0, 0) as IfacesEnumsStructsClasses.IHTMLElement;
            }
            try
            {
                IfacesEnumsStructsClasses.IHTMLElement he = null;
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    if (he.tagName != null)
                    {
                        foreach (string tn in tagNames)
                        {
                            if (he.tagName.ToLower().Trim() == tn.ToLower().Trim())
                            {
                                return he;
                            }
                        }
                    }
                }
                if (onlySun)
                {
                    return null;
                }
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    // Children whose tagName is null are not descended into.
                    if (he.tagName != null)
                    {
                        IfacesEnumsStructsClasses.IHTMLElement eTemp = HtmlUtil.GetFisrtChildByTagNames(he, onlySun, tagNames);
                        if (eTemp != null)
                        {
                            return eTemp;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the method returns null as if nothing had matched.
                ExceptionLog.WriteLog(ex);
            }
            return null;
        }
        /// <summary>
        /// Finds the first element whose tag equals tagName and whose innerText contains innerText,
        /// both compared case-insensitively after trimming. A null or empty tagName matches any tag
        /// and a null innerText skips the text test, so passing both as null returns the first
        /// child. Direct children are tested before any descent.
        /// </summary>
        public static IfacesEnumsStructsClasses.IHTMLElement GetFisrtChildByTagName(IfacesEnumsStructsClasses.IHTMLElement parent,
            bool onlySun, string tagName, string innerText)
        {
            if (parent == null)
            {
                return null;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            if (col == null || col.length <= 0)
            {
                return null;
            }
            if (tagName == null)
            {
                tagName = "";
            }
            else
            {
                tagName = tagName.ToLower().Trim();
            }
            if (innerText != null)
            {
                // Text matching is containment after lowercasing and trimming: innerText "Sub"
                // matches an element whose text is " Submit order ". A string that is empty after
                // trimming matches any non-null text.
                innerText = innerText.ToLower().Trim();
            }
            try
            {
                IfacesEnumsStructsClasses.IHTMLElement he = null;
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    if (tagName.Length <= 0)
                    {//匹配innertext
                        if (innerText == null)
                        {
                            return he;
                        }
                        else
                        {
                            if (he.innerText != null && he.innerText.ToLower().Trim().IndexOf(innerText) >= 0)
                            {
                                return he;
                            }
                        }
                    }
                    else
                    {//匹配tag
                        if (he.tagName != null && he.tagName.ToLower().Trim() == tagName)
                        {
                            if (innerText == null)
                            {
                                return he;
                            }
                            else
                            {
                                if (he.innerText != null && he.innerText.ToLower().Trim().IndexOf(innerText) >= 0)
                                {
                                    return he;
                                }
                            }
                        }
                    }
                }
                if (onlySun)
                {
                    return null;
                }
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    // The already normalized tagName and innerText are passed down, so the
                    // callee's normalization leaves them unchanged.
                    IfacesEnumsStructsClasses.IHTMLElement eTemp = HtmlUtil.GetFisrtChildByTagName(he, onlySun, tagName, innerText);
                    if (eTemp != null)
                    {
                        return eTemp;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the method returns null as if nothing had matched.
                ExceptionLog.WriteLog(ex);
            }
            return null;
        }
        /// <summary>
        /// 匹配element
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="onlySun"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static IfacesEnumsStructsClasses.IHTMLElement GetFisrtChildByTagName(IfacesEnumsStructsClasses.IHTMLElement parent,
            bool onlySun, string tagName)
        {
            // Tag-only form; the null innerText disables the text test.
            return GetFisrtChildByTagName(parent, onlySun, tagName, null);
        }

        /// <summary>
        /// 根据tagName和属性名称值匹配
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="onlySun">是否只匹配子对象</param>
        /// <param name="tagName"></param>
        /// <param name="attrList"></param>
        /// <returns></returns>
        public static IfacesEnumsStructsClasses.IHTMLElement GetFirstChild(IfacesEnumsStructsClasses.IHTMLElement parent,
            bool onlySun, string tagName, IList<Bean> attrList)
        {
            // Without attribute pairs this is a plain tag search. Otherwise an element must match
            // tagName, when it is non-empty, and every pair in attrList, with values compared as
            // in the list search.
            if (attrList == null || attrList.Count <= 0)
            {
                return GetFisrtChildByTagName(parent, onlySun, tagName);
            }
            if (parent == null)
            {
                return null;
            }
            IfacesEnumsStructsClasses.IHTMLElementCollection col = parent.children as IfacesEnumsStructsClasses.IHTMLElementCollection;
            if (col == null || col.length <= 0)
            {
                return null;
            }
            if (tagName == null)
            {
                tagName = "";
            }
            else
            {
                tagName = tagName.ToLower().Trim();
            }
            try
            {
                IfacesEnumsStructsClasses.IHTMLElement he = null;
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    // An empty tagName makes the attribute pairs the only test, so an element with
                    // any tag can match.
                    if (tagName.Length <= 0)
                    {//属性值匹配
                        bool foundTag = true;
                        string val = null;
                        foreach (Bean item in attrList)
                        {
                            // Same double name mapping as the list search, so "class" is always
                            // read as "className".
                            val = HtmlUtil.GetAttribute(he, HtmlUtil.GetIEAttrNameByAttrStr(item.Name));
                            if (val != null)
                            {
                                val = val.Trim().ToLower();
                            }
                            if (item.Value.ToLower() != val)
                            {
                                foundTag = false;
                                break;
                            }
                        }
                        if (foundTag)
                        {
                            return he;
                        }
                    }
                    else
                    {//匹配tag
                        if (he.tagName != null && he.tagName.ToLower().Trim() == tagName)
                        {//如果tag名称相等
                            bool foundTag = true;
                            string val = null;
                            foreach (Bean item in attrList)
                            {
                                val = HtmlUtil.GetAttribute(he, HtmlUtil.GetIEAttrNameByAttrStr(item.Name));
                                if (val != null)
                                {
                                    val = val.Trim().ToLower();
                                }
                                if (item.Value.ToLower() != val)
                                {
                                    foundTag = false;
                                    break;
                                }
                            }
                            if (foundTag)
                            {
                                return he;
                            }
                        }
                    }
                }
                if (onlySun)
                {
                    return null;
                }
                // All direct children fail before any subtree is entered. Each child is then
                // searched recursively with the same arguments, and the first hit wins.
                for (int i = 0; i < col.length; i++)
                {
                    he = col.item(i, 0) as IfacesEnumsStructsClasses.IHTMLElement;
                    IfacesEnumsStructsClasses.IHTMLElement eTemp = HtmlUtil.GetFirstChild(he, onlySun, tagName, attrList);
                    if (eTemp != null)
                    {
                        return eTemp;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the method returns null as if nothing had matched.
                ExceptionLog.WriteLog(ex);
            }
            return null;
        }

        /// <summary>
        /// JavaScript字符转译
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string JsCharOpe(string str)
        {
            // Null or empty input is returned unchanged.
            if (str == null || str.Length <= 0)
            {
                return str;
            }
            // Doubles each backslash and puts a backslash before each single quote and double
            // quote, so it's becomes it\'s. Line feed and carriage return characters are written
            // as the escape sequences \n and \r.
            return str.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        }


        /// <summary>
        /// Exceptions in this set are rethrown rather than swallowed; InvokeMember checks for them
        /// through IsSecurityOrCriticalException.
        /// </summary>
        public static bool IsCriticalException(Exception ex)
        {
            return ex is NullReferenceException
                || ex is StackOverflowException
                || ex is OutOfMemoryException
                || ex is System.Threading.ThreadAbortException
                || ex is ExecutionEngineException
                || ex is IndexOutOfRangeException
                || ex is AccessViolationException;
        }


        /// <summary>
        /// Adds SecurityException to the critical set; InvokeMember rethrows any exception for
        /// which this returns true.
        /// </summary>
        public static bool IsSecurityOrCriticalException(Exception ex)
        {
            return (ex is System.Security.SecurityException)
                || IsCriticalException(ex);
        }

        /// <summary>
        /// 获取IE版本号
        /// </summary>
        /// <returns></returns>
        public static int GetIEVersion()
        {
            // Read from HKLM\SOFTWARE\Microsoft\Internet Explorer, value Version, keeping only the
            // part before the first dot, so "9.0.1" gives 9. A missing key or value throws from
            // here. A part that does not parse leaves 0, and the registry is read again on the
            // next call.
            if (ieVersion <= 0)
            {
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey sSoftware = currentUser.OpenSubKey("SOFTWARE");
                Microsoft.Win32.RegistryKey sMicrosoft = sSoftware.OpenSubKey("Microsoft");
                //IE
                sMicrosoft = sMicrosoft.OpenSubKey("Internet Explorer");
                string verStr = sMicrosoft.GetValue("Version").ToString();
                string verTemp = verStr.Split('.')[0];
                int ver = 0;
                int.TryParse(verTemp, out ver);
                ieVersion = ver;
            }
            return ieVersion;
        }

        /// <summary>
        /// Replaces every case-insensitive occurrence of oldStr with newStr, scanning left to
        /// right. For example, input "a[CLASS=x]" with oldStr "[class=" and newStr "[className="
        /// splits into prefix "a" and remainder "x]" and gives "a[className=x]".
        /// </summary>
        public static string ReplaceIgnoreCase(string input, string oldStr, string newStr)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            // An empty oldStr returns the input unchanged. Without this check, IndexOf with an
            // empty string would return 0 every time and the loop would never end.
            if (string.IsNullOrEmpty(oldStr))
            {
                return input;
            }
            int index = input.IndexOf(oldStr, 0, StringComparison.OrdinalIgnoreCase);
            string temp = null;
            string target = null;
            string newString = null;
            if (index >= 0)
            {
                while (index >= 0)
                {
                    if (index > 0)
                    {
                        temp = input.Substring(0, index);
                    }
                    else
                    {
                        temp = "";
                    }
                    if (index + oldStr.Length < input.Length)
                    {
                        target = input.Substring(index + oldStr.Length);
                    }
                    else
                    {
                        target = "";
                    }
                    // newString starts as null, and concatenating null gives just the other text,
                    // so the first pass needs no special case.
                    newString += temp + newStr;
                    // The search continues in the remainder only, so text inserted from newStr is
                    // never matched again.
                    input = target;
                    index = input.IndexOf(oldStr, 0, StringComparison.OrdinalIgnoreCase);
                }
                // After the last match, target holds the unmatched tail, which is appended once;
                // if the last match reached the end of the string, target is empty.
                newString += target;
                return newString;
            }
            // No occurrence at all returns the original input.
            return input;
        }
        /// <summary>
        /// 转换CSSSelector style里的class属性选择器
        /// IE7下不支持[class=*]属性选择器，需要转为[className=*]
        /// 对于8、9、10将className转为class
        /// </summary>
        /// <param name="css"></param>
        /// <returns></returns>
        public static string TransCssSelector(string css)
        {
            // Null or empty css returns null, not the empty string.
            if (string.IsNullOrEmpty(css))
            {
                return null;
            }
            // A cached version of 0, from a value that did not parse, also takes this branch.
            if (GetIEVersion() <= 7)
            {//IE7
                // "[className=" is left alone here because "[class=" requires '=' directly after
                // "class".
                css = ReplaceIgnoreCase(css, "[class=", "[className=");
                css = ReplaceIgnoreCase(css, "[class^=", "[className^=");
                css = ReplaceIgnoreCase(css, "[class!=", "[className!=");
                css = ReplaceIgnoreCase(css, "[class$=", "[className$=");
                css = ReplaceIgnoreCase(css, "[class*=", "[className*=");
                css = ReplaceIgnoreCase(css, "[class]", "[className]");
            }
            else
            {//对于8、9、10将className转为class
                // Reverses the mapping, so selectors from GetCssSelector, which always write
                // [className='...'], become [class='...'] on these versions.
                css = ReplaceIgnoreCase(css, "[className=", "[class=");
                css = ReplaceIgnoreCase(css, "[className^=", "[class^=");
                css = ReplaceIgnoreCase(css, "[className!=", "[class!=");
                css = ReplaceIgnoreCase(css, "[className$=", "[class$=");
                css = ReplaceIgnoreCase(css, "[className*=", "[class*=");
                css = ReplaceIgnoreCase(css, "[className]", "[class]");
            }
            return css;
        }
        /// <summary>
        /// 根据Html属性名称匹配对应于IE版本的属性名称
        /// </summary>
        /// <param name="attributeName"></param>
        ///<param name="iever">IE版本号</param>
        /// <returns></returns>
        private static string GetIEAttrNameByIEVer(string attributeName, int iever)
        {
            // Maps between HTML attribute names and the property-style names. At version 7 or
            // lower, HTML names such as "maxlength" become "maxLength"; above 7, property names
            // such as "htmlFor" become "for". Names without a mapping come back exactly as given,
            // neither lowercased nor trimmed.
            if (attributeName == null)
            {
                return null;
            }
            // Matching uses the lowercased, trimmed name, so "Class " and "CLASS" both map.
            string attrName = attributeName.ToLower().Trim();
            if (iever <= 7)
            {
                switch (attrName)
                {
                    case "class": return "className";
                    case "for": return "htmlFor";
                    case "readonly": return "readOnly";
                    case "maxlength": return "maxLength";
                    case "cellspacing": return "cellSpacing";
                    default: return attributeName;
                }
            }
            else
            {
                switch (attrName)
                {
                    case "classname": return "class";
                    case "htmlfor": return "for";
                    // Above version 7 these names come back lowercased whatever case was passed
                    // in, so "maxLength" becomes "maxlength".
                    case "readonly": return "readonly";
                    case "maxlength": return "maxlength";
                    case "cellspacing": return "cellspacing";
                    default: return attributeName;
                }
            }
        }
        /// <summary>
        /// 根据Html属性名称匹配对应于IE版本的属性名称
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        [Description("获取IE对应的html属性名称")]
        public static string GetIEAttrNameByAttrStr(string attributeName)
        {
            if (attributeName == null)
            {
                return null;
            }
            // The mapping follows the installed version, so the first call can read the registry.
            int iever = GetIEVersion();
            return GetIEAttrNameByIEVer(attributeName, iever);
        }
        /// <summary>
        /// 取IHTMLElement元素的CSS字符串
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        [Description("获取IHTMLElement元素的CSS字符串")]
        public static string GetCssSelector(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Builds a descendant selector by prepending the parent's selector, recursing up to
            // the root or to the nearest element whose fragment carries an id. For example, a span
            // with class x inside a div with id main gives "div[id='main'] span[className='x']",
            // with tag names in the case the browser reports.
            if (he == null)
            {
                return null;
            }
            string link = GetNodeSelector(he);
            // An id filter always follows the tag name, so a match is found at a position above 0;
            // once it is found, no ancestors are needed.
            if (link.IndexOf("[id='") > 0)
            {//已有id标识 只取自身即可
                return link;
            }
            string selector = null;
            if (he.parentElement != null)
            {
                selector = GetCssSelector(he.parentElement) + " " + link;
            }
            else
            {
                selector = link;
            }
            return selector;
        }
        /// <summary>
        /// 取得he元素的NodelSelector
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        private static string GetNodeSelector(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Returns the tag name followed by attribute filters: the id alone when present,
            // otherwise name, className and, for anchors, an href prefix, each added only when
            // non-empty. Returns null when the tag name cannot be read.
            if (he == null)
            {
                return null;
            }
            string tagName = null;
            string temp = null;
            try
            {
                // Any exception from reading tagName is swallowed and leaves temp null.
                temp = he.tagName;
            }
            catch
            {

            }
            tagName = temp;
            if (tagName == null)
            {
                return null;
            }
            string attrVal = Engine.HtmlUtil.GetAttribute(he, "id");
            // GetAttribute never returns null, so Length can be read directly; an empty string
            // means the attribute was not found.
            if (attrVal.Length > 0)
            {
                tagName += "[id='" + attrVal + "']";
                return tagName;
            }
            else
            {
                attrVal = Engine.HtmlUtil.GetAttribute(he, "name");
                if (attrVal.Length > 0)
                {
                    tagName += "[name='" + attrVal + "']";
                }
                attrVal = Engine.HtmlUtil.GetAttribute(he, "className");
                if (attrVal.Length > 0)
                {
                    // Always written as className whatever the version; TransCssSelector converts
                    // it for versions above 7.
                    tagName += "[className='" + attrVal + "']";
                }
                // Anchors add the href text as a ^= prefix filter. The text comes from the raw
                // markup, so entities are decoded first, turning /a?x=1&amp;y=2 into /a?x=1&y=2.
                if (he.tagName.ToString().ToLower() == "a")
                {//要标识href 避免标识问题
                    string hrefUrl = GetHrefAttribute(he);
                    if (hrefUrl != null)
                    {
                        hrefUrl = hrefUrl.Replace("&quot;", @"""");
                        hrefUrl = hrefUrl.Replace("&amp;", "&");
                        hrefUrl = hrefUrl.Replace("&lt;", "<");
                        hrefUrl = hrefUrl.Replace("&gt;", ">");
                        hrefUrl = hrefUrl.Replace("&nbsp;", " ");
                        tagName += "[href^='" + hrefUrl + "']";
                    }
                }
                return tagName;
            }
        }
        /// <summary>
        /// 获取元素的href属性值
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        private static string GetHrefAttribute(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Extracts the href text from outerHTML. It finds the first href= case-insensitively,
            // uses double or single quotes when that quoted form appears anywhere in the markup,
            // and cuts at the closing quote, or at the next space or '>' for an unquoted value. Returns
            // null when no href= appears; <A href='/x' id=y> gives /x.
            string html = he.outerHTML;
            string attrName = "href=";
            if (html.IndexOf(attrName, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return null;
            }
            if (html.IndexOf("href=\"", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                attrName += "\"";
            }
            else if (html.IndexOf("href='", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                attrName += "'";
            }
            // The search covers the whole outerHTML, so when the element's own tag has no href,
            // the first href in a descendant is used.
            string value = html.Substring(html.IndexOf(attrName, StringComparison.OrdinalIgnoreCase) + attrName.Length);
            // attrName ends with the chosen quote character when one was found, and that character
            // decides where the value stops.
            if (attrName.IndexOf('"') > 0)
            {
                value = value.Substring(0, value.IndexOf('"'));
            }
            else if (attrName.IndexOf('\'') > 0)
            {
                value = value.Substring(0, value.IndexOf('\''));
            }
            else
            {
                int end = value.IndexOfAny(new char[] { ' ', '>' });
                if (end >= 0)
                {
                    value = value.Substring(0, end);
                }
            }
            return value;
        }
        /// <summary>
        /// 取IHTMLElement元素的属性值
        /// </summary>
        /// <param name="he"></param>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        [Description("获取IHTMLElement元素的属性值")]
        public static string GetAttribute(IfacesEnumsStructsClasses.IHTMLElement he, string attributeName)
        {
            // Raw value, with no trimming or lowercasing.
            return GetAttribute(he, attributeName, false, false);
        }
        [Description("获取IHTMLElement元素的属性值")]

        public static string GetAttributeAutoTrim(IfacesEnumsStructsClasses.IHTMLElement he, string attributeName)
        {
            return GetAttribute(he, attributeName, true, false);
        }
        [Description("获取IHTMLElement元素的属性值")]

        public static string GetAttributeTrimAndToLower(IfacesEnumsStructsClasses.IHTMLElement he, string attributeName)
        {
            // Value trimmed and then lowercased, so " Main " gives "main".
            return GetAttribute(he, attributeName, true, true);
        }
        [Description("获取IHTMLElement元素的属性值")]
        public static string GetAttribute(IfacesEnumsStructsClasses.IHTMLElement he, string attributeName,
            bool autoTrim)
        {
            return GetAttribute(he, attributeName, autoTrim, false);
        }
        [Description("获取IHTMLElement元素的属性值")]
        public static string GetAttribute(IfacesEnumsStructsClasses.IHTMLElement he, string attributeName,
            bool autoTrim, bool autoToLower)
        {
            // Returns the empty string, never null, for a null element, a null or blank name, or
            // an attribute that no lookup finds.
            if (he == null || attributeName == null || attributeName.Trim().Length <= 0)
            {
                return "";
            }
            // The name is always converted to its version-7 property form whatever browser is
            // installed, so "class" becomes "className" and "for" becomes "htmlFor".
            attributeName = GetIEAttrNameByIEVer(attributeName, 7);//先用IE7进行匹配

            string finalValue = "";
            // The first lookup is outside the try, so an exception from it reaches the caller.
            object value = he.getAttribute(attributeName, 0);
            if (value != null)
            {//转换为字符串
                finalValue = value.ToString();
            }
            else
            {
                try
                {
                    // Second attempt with a different flag value, made only when the first lookup
                    // returned null.
                    value = he.getAttribute(attributeName, 2);
                    if (value != null)
                    {//转换为字符串
                        finalValue = value.ToString();
                    }
                    else
                    {
                        // Last resort: reads the attribute node's value through the newer element
                        // and attribute interfaces when the element exposes them.
                        if (he is IfacesEnumsStructsClasses.IHTMLElement4)
                        {
                            IfacesEnumsStructsClasses.IHTMLElement4 he4 = he as IfacesEnumsStructsClasses.IHTMLElement4;
                            IfacesEnumsStructsClasses.IHTMLDOMAttribute attr = he4.getAttributeNode(attributeName);
                            if (attr is IfacesEnumsStructsClasses.IHTMLDOMAttribute2)
                            {
                                IfacesEnumsStructsClasses.IHTMLDOMAttribute2 attr2 = attr as IfacesEnumsStructsClasses.IHTMLDOMAttribute2;
                                if (attr2.value != null)
                                {
                                    finalValue = attr2.value.ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures in the fallback lookups are only logged and leave finalValue empty.
                    Renrafen.CommonUtil.Log.WriteLog("获取htmlelement值出现异常，" + ex.Message);
                }
            }
            // Trimming and lowercasing also run on the empty result, so callers always receive a
            // string.
            if (autoTrim)
            {
                finalValue = finalValue.Trim();
            }
            if (autoToLower)
            {
                finalValue = finalValue.ToLower();
            }
            return finalValue;
        }
        /// <summary>
        /// 获取IHTMLElement元素的名称
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        [Description("获取IHTMLElement元素的名称")]
        public static string GetName(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Raw name attribute, empty when absent.
            return GetAttribute(he, "name", false, false);
        }
        /// <summary>
        /// 获取IHTMLElement元素的名称
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        [Description("获取IHTMLElement元素的名称")]
        public static string GetNameAutoTrimAndToLower(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Trimmed and lowercased name, so " Btn " gives "btn".
            return GetAttribute(he, "name", true, true);
        }
        /// <summary>
        /// 给IHTMLElement元素的属性赋值
        /// </summary>
        /// <param name="he"></param>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        [Description("给IHTMLElement元素的属性赋值")]
        public static void SetAttribute(IfacesEnumsStructsClasses.IHTMLElement he, string attributeName, string value)
        {
            // Does nothing for a null element or a blank name.
            if (he == null || attributeName == null || attributeName.Trim().Length <= 0)
            {
                return;
            }
            try
            {
                // The name is passed as given, without the version mapping GetAttribute applies.
                // Any exception from the element is swallowed, so a failed write is not reported.
                he.setAttribute(attributeName, value, 0);
            }
            catch { }
        }
    }
}
