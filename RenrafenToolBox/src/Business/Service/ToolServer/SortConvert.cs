/*
 * Maps a product's category from one system onto categories of another target system, given a
 * category name, a '>'-separated category path and an item title. It first tries to follow the
 * path through the target's top-level categories and fuzzily match the name among the children it
 * reaches. If that finds nothing, it splits the name and title into short substrings and collects
 * every target category whose name segments overlap one of them, merged by Id. Category lists per
 * system are loaded once through the data access object and kept in per-instance caches, so one
 * instance serves repeated conversions without reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 分类转换
    /// </summary>
    internal class SortConvert
    {
        /// <summary>
        /// Data source for category lists; it is set only by the constructor and used without a
        /// null check.
        /// </summary>
        IProductDataDao _productDataDao = null;
        /// <summary>
        /// Per system Id, an index from one category-name segment to the categories whose names
        /// contain that segment, filled by GetSysSortCacheBySysId.
        /// </summary>
        private Dictionary<int, Dictionary<string, IList<Sys_sysSort>>> _sysSortCache = null;
        /// <summary>
        /// Per system Id, the full category list returned by the data access object, never null
        /// once stored.
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _sysSortListCache = null;
        /// <summary>
        /// Per system Id, the parent category list the data access object returns alongside the
        /// full list; the path walk and the child filter both rely on it.
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _parentSysSortListCache = null;
        /// <summary>
        /// All three caches start empty and are filled lazily per system Id, so the first request
        /// for a system pays for the database call.
        /// </summary>
        public SortConvert(IProductDataDao productDataDao)
        {
            this._productDataDao = productDataDao;
            _sysSortCache = new Dictionary<int, Dictionary<string, IList<Sys_sysSort>>>();
            _sysSortListCache = new Dictionary<int, IList<Sys_sysSort>>();
            _parentSysSortListCache = new Dictionary<int, IList<Sys_sysSort>>();
        }

        /// <summary>
        /// Returns the cached parent list, or loads it and also stores the full list, because one
        /// data access call yields both through its out parameter.
        /// </summary>
        private IList<Sys_sysSort> GetParentSysSortListBySysId(int sysId)
        {
            if (_parentSysSortListCache.ContainsKey(sysId))
            {
                return _parentSysSortListCache[sysId];
            }
            else
            {
                IList<Sys_sysSort> parentSysSortList = null;
                var sortListTmp = _productDataDao.GetSysSortListBySysId(sysId, out parentSysSortList);
                // Null results are replaced by empty lists so that callers can read Count without
                // checking for null.
                if (sortListTmp == null)
                {
                    sortListTmp = new List<Sys_sysSort>();
                }

                if (parentSysSortList == null)
                {
                    parentSysSortList = new List<Sys_sysSort>();
                }
                _sysSortListCache[sysId] = sortListTmp;
                _parentSysSortListCache[sysId] = parentSysSortList;
                return parentSysSortList;
            }
        }

        /// <summary>
        /// Mirror of GetParentSysSortListBySysId that returns the full list; whichever of the two
        /// runs first fills both caches for that system.
        /// </summary>
        private IList<Sys_sysSort> GetSysSortListBySysId(int sysId)
        {
            if (_sysSortListCache.ContainsKey(sysId))
            {
                return _sysSortListCache[sysId];
            }
            else
            {
                IList<Sys_sysSort> parentSysSortList = null;
                var sortListTmp = _productDataDao.GetSysSortListBySysId(sysId, out parentSysSortList);
                if (sortListTmp == null)
                {
                    sortListTmp = new List<Sys_sysSort>();
                }

                if (parentSysSortList == null)
                {
                    parentSysSortList = new List<Sys_sysSort>();
                }
                _sysSortListCache[sysId] = sortListTmp;
                _parentSysSortListCache[sysId] = parentSysSortList;
                return sortListTmp;
            }
        }

        /// <summary>
        /// Decides whether a name or path segment is ignored during matching: null or empty is
        /// kept, digits only are dropped, and so is any text containing one of two fixed phrases.
        /// For example "123" is dropped and "12a" is kept.
        /// </summary>
        private bool IsInvalid(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                //空的不过滤
                return false;
            }

            string strPattern = "^[0-9]+$";
            Regex r = new Regex(strPattern);
            var result = r.IsMatch(str);
            if (result)
            {
                //纯数字过滤
                return true;
            }
            else
            {
                if (str.IndexOf("自用闲置转让") >= 0 || str.IndexOf("唯品会") >= 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Builds, once per system, a map from each valid name segment to every category whose name
        /// contains it. A name like "A/B&gt;C" is split into A, B and C.
        /// </summary>
        private Dictionary<string, IList<Sys_sysSort>> GetSysSortCacheBySysId(int sysId)
        {
            if (_sysSortCache.ContainsKey(sysId))
            {
                return _sysSortCache[sysId];
            }
            else
            {
                Dictionary<string, IList<Sys_sysSort>> dicSort = new Dictionary<string, IList<Sys_sysSort>>();
                // The empty map is stored in the cache before it is filled, so a later call for
                // the same system gets the same map object.
                _sysSortCache[sysId] = dicSort;
                var sortList = GetSysSortListBySysId(sysId);
                string str = string.Empty;
                char[] split = new char[] { '>', '/', '\\' };
                for (int i = 0; i < sortList.Count; i++)
                {
                    str = sortList[i].Name;
                    string[] arr = str.Split(split, StringSplitOptions.RemoveEmptyEntries);
                    if (arr != null && arr.Length > 0)
                    {
                        foreach (var item in arr)
                        {
                            if (IsInvalid(item))
                            {
                                //过滤掉无效值
                                continue;
                            }
                            IList<Sys_sysSort> curSysSortList = null;
                            if (dicSort.ContainsKey(item))
                            {
                                curSysSortList = dicSort[item];
                            }
                            else
                            {
                                curSysSortList = new List<Sys_sysSort>();
                                dicSort[item] = curSysSortList;
                            }

                            // A category is added once per occurrence, so a name that repeats a
                            // segment appears twice under that key.
                            curSysSortList.Add(sortList[i]);
                        }
                    }
                }

                return dicSort;
            }

        }       

        /// <summary>
        /// 根据Sort名称转换其他系统
        ///item_sort => tbk_cat
        /// =>jdcid_2,jdcid_3
        /// </summary>
        /// <param name="curSortName">分类名称</param>
        /// <param name="curSortPath">路径</param>
        /// <param name="curItemName">标题</param>
        /// <param name="otherSysId">目标系统</param>
        /// <returns>匹配到的分类，没有找到时返回空列表</returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            // The path is split on '>' with empty entries removed, so both "A>B" and "A>>B" give
            // the segments A and B.
            char[] split = new char[] { '>' };
            Sys_sysSort parentSort = null;
            if (!string.IsNullOrEmpty(curSortPath))
            {
                string[] sortPaths = curSortPath.Split(split, StringSplitOptions.RemoveEmptyEntries);

                parentSort = this.GetParentSysSort(sortPaths, otherSysId);
            }

            // First pass: when the path reaches a parent in the target system, its children are
            // matched by name and returned if any match; otherwise control falls through to the
            // word-based search.
            if (parentSort != null)
            {
                var childSortList = GetChildSortList(parentSort, otherSysId);
                if (childSortList.Count>0)
                {
                    IList<Sys_sysSort> curMatchSortList = new List<Sys_sysSort>();
                    string tmpStr = string.Empty;
                    for (int i = 0; i < childSortList.Count; i++)
                    {
                        // Audience words are stripped before comparing, and a trailing '子' is
                        // trimmed. For example "男士裤子" becomes "裤" and then matches a name such as
                        // "休闲裤", because that name contains "裤".
                        tmpStr = childSortList[i].Name.Replace("男士", "")
                                                      .Replace("女士", "")
                                                      .Replace("儿童", "")
                                                      .Replace("情侣", "")
                                                      .Replace("男","")
                                                      .Replace("女", "")
                                                      .Replace("童", "");
                        tmpStr = tmpStr.TrimEnd('子');
                        // The match runs both ways: the cleaned child name inside curSortName
                        // ignoring case, or curSortName inside the cleaned child name using a
                        // plain IndexOf.
                        if (!string.IsNullOrEmpty(curSortName) && !string.IsNullOrEmpty(tmpStr) && (tmpStr.IndexOf(curSortName, StringComparison.OrdinalIgnoreCase) >= 0 || curSortName.IndexOf(tmpStr) >= 0))
                        {
                            curMatchSortList.Add(childSortList[i]);
                        }
                    }
                    if (curMatchSortList.Count>0)
                    {
                        return curMatchSortList;
                    }
                }
            }           
                       
            // Second pass: categories found from 2–4 character substrings of the sort name and of
            // the title, plus those found from words the GST call reports as shared between the
            // name and the title.
            IList<Sys_sysSort> sortListBySortName = new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curSortName))
            {
                sortListBySortName = this.GetSysSortByItemName(otherSysId, curSortName);
            }
            IList<Sys_sysSort> sortListByItemName = new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curItemName))
            {
                sortListByItemName = this.GetSysSortByItemName(otherSysId, curItemName);
            }
            IList<Sys_sysSort> sortListByItemNameWord = new List<Sys_sysSort>();
            //分类名 + 标题 简单分词， 1~4个字的 分词匹配
            if (!string.IsNullOrEmpty(curSortName) && !string.IsNullOrEmpty(curItemName))
            {
                GST gst = new GST();
                string[] matchedWords = null;
                // Only the matchedWords output is used; its values become dictionary keys so
                // repeated words count once.
                gst.CalSimilarity(curSortName, curItemName, false, 1, out matchedWords);
                if (matchedWords != null && matchedWords.Length > 0)
                {
                    Dictionary<string, int> dicWord = new Dictionary<string, int>();
                    for (int i = 0; i < matchedWords.Length; i++)
                    {
                        if (matchedWords[i].Length <= 0)
                        {
                            continue;
                        }
                        dicWord[matchedWords[i]] = 1;
                    }

                    if (dicWord.Count > 0)
                    {
                        // Bounds 1 and 4 keep single-character shared words, which the 2–4
                        // substring searches above drop.
                        sortListByItemNameWord = GetSysSortListByWords(otherSysId, dicWord, 1, 4);
                    }
                }
            } 

            //去重处理
            Dictionary<int, Sys_sysSort> dicSort = new Dictionary<int, Sys_sysSort>();
            for (int i = 0; i < sortListBySortName.Count; i++)
            {
                dicSort[sortListBySortName[i].Id] = sortListBySortName[i];
            }

            for (int i = 0; i < sortListByItemName.Count; i++)
            {
                if (!dicSort.ContainsKey(sortListByItemName[i].Id))
                {
                    dicSort[sortListByItemName[i].Id] = sortListByItemName[i];
                }
            }

            for (int i = 0; i < sortListByItemNameWord.Count; i++)
            {
                if (!dicSort.ContainsKey(sortListByItemNameWord[i].Id))
                {
                    dicSort[sortListByItemNameWord[i].Id] = sortListByItemNameWord[i];
                }
            }

            IList<Sys_sysSort> sortListResult = new List<Sys_sysSort>();
            foreach (var item in dicSort)
            {
                sortListResult.Add(item.Value);
            }
            return sortListResult;
        }

        /// <summary>
        /// 获取孩子分类
        /// </summary>
        /// <param name="parentSort">父类</param>
        /// <param name="sysId">系统</param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetChildSortList(Sys_sysSort parentSort, int sysId)
        {           
            // Children are looked up by the parent's full path joined with ">>". For example Path
            // "A" and Name "B" give "A>>B", and an empty Path gives just "B".
            string parentSearchPath = parentSort.Path;
            if (!string.IsNullOrEmpty(parentSearchPath))
            {
                parentSearchPath = parentSearchPath + ">>" + parentSort.Name;
            }
            else
            {
                parentSearchPath = parentSort.Name;
            }

            IList<Sys_sysSort> childSortList = _productDataDao.GetChildSysSortListByParentPath(sysId, parentSearchPath);
            // Any child that is itself in the system's parent list is removed, so only entries not
            // in that list are returned.
            IList<Sys_sysSort> parentSortList = GetParentSysSortListBySysId(sysId);
            Dictionary<int, string> dicParentSort = new Dictionary<int, string>();
            for (int i = 0; i < parentSortList.Count; i++)
            {
                dicParentSort[parentSortList[i].Id] = parentSortList[i].Name;
            }
            for (int i = 0; i < childSortList.Count; i++)
            {
                if (dicParentSort.ContainsKey(childSortList[i].Id))
                {
                    //过滤掉父类分类
                    childSortList.RemoveAt(i);
                    // Steps the index back after RemoveAt so that the element shifted into this
                    // slot is still checked.
                    i--;
                }
            }
            return childSortList;
        }

        /// <summary>
        /// Linear filter that returns the entries whose Parentid equals parentId, or an empty list
        /// when none do.
        /// </summary>
        private IList<Sys_sysSort> GetSysSortByParentId(IList<Sys_sysSort> paretSortList, int parentId)
        {
            IList<Sys_sysSort> childList = new List<Sys_sysSort>();
            for (int i = 0; i < paretSortList.Count; i++)
            {
                if (paretSortList[i].Parentid == parentId)
                {
                    childList.Add(paretSortList[i]);
                }
            }

            return childList;
        }

        /// <summary>
        /// Walks the path segments down the parent list and returns the deepest category reached,
        /// or null when no segment matches at the top level. The first match needs an equal Name;
        /// failing that, any part of a Name split on '/', '\\', '(' or ')' may equal the segment.
        /// Candidates whose name or Path is filtered by IsInvalid are skipped.
        /// </summary>
        private Sys_sysSort GetParentSysSort(string[] sortPaths, int sysId)
        {
            Sys_sysSort parentSort = null;
            if (sortPaths == null || sortPaths.Length <= 0)
            {
                return parentSort;
            }

            char[] split = new char[] { '/', '\\', '(', ')' };
            var parentSortList = GetParentSysSortListBySysId(sysId);
            string curName = string.Empty;
            for (int i = 0; i < sortPaths.Length; i++)
            {
                curName = sortPaths[i];
                // After a level is found, only entries whose Parentid is the current category's Id
                // are searched for the next segment.
                if (parentSort != null)
                {
                    //找下一级
                    var childSortList = GetSysSortByParentId(parentSortList, parentSort.Id);
                    if (childSortList == null || childSortList.Count <= 0)
                    {
                        // A category with no children ends the walk early, and that category is
                        // returned even if path segments remain.
                        return parentSort;
                    }
                    Sys_sysSort prevSort = parentSort;
                    //完全相同
                    for (int j = 0; j < childSortList.Count; j++)
                    {
                        bool isFind = false;
                        if (childSortList[j].Name == curName)
                        {
                            if (IsInvalid(childSortList[j].Name) || IsInvalid(childSortList[j].Path))
                            {
                                continue;
                            }

                            parentSort = childSortList[j];
                            isFind = true;
                            break;
                        }
                        if (isFind)
                        {
                            break;
                        }
                    }
                    //分割名称相似的
                    if (parentSort == prevSort)
                    {
                        for (int j = 0; j < childSortList.Count; j++)
                        {
                            string[] splitArr = childSortList[j].Name.Split(split, StringSplitOptions.RemoveEmptyEntries);
                            bool isFind = false;
                            for (int k = 0; k < splitArr.Length; k++)
                            {
                                if (splitArr[k] == curName)
                                {
                                    if (IsInvalid(splitArr[k]) || IsInvalid(childSortList[j].Path))
                                    {
                                        continue;
                                    }

                                    parentSort = childSortList[j];
                                    isFind = true;
                                    break;
                                }
                            }
                            if (isFind)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //第一层
                    for (int j = 0; j < parentSortList.Count; j++)
                    {
                        if (parentSortList[j].Name == curName)
                        {
                            if (IsInvalid(curName) || IsInvalid(parentSortList[j].Path))
                            {
                                continue;
                            }
                            parentSort = parentSortList[j];
                            break;
                        }
                    }

                    // With no top-level match yet, the next path segment will be tried at the top
                    // level again, so leading segments that do not match are skipped.
                    if (parentSort == null)
                    {
                        //分割名称相似的
                        for (int j = 0; j < parentSortList.Count; j++)
                        {
                            string[] splitArr = parentSortList[j].Name.Split(split, StringSplitOptions.RemoveEmptyEntries);
                            bool isFind = false;
                            for (int k = 0; k < splitArr.Length; k++)
                            {
                                if (splitArr[k] == curName)
                                {
                                    if (IsInvalid(splitArr[k]) || IsInvalid(parentSortList[j].Path))
                                    {
                                        continue;
                                    }

                                    parentSort = parentSortList[j];
                                    isFind = true;
                                    break;
                                }
                            }
                            if (isFind)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return parentSort;
        }
     
      

        /// <summary>
        /// 获取分类字串
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="minNum"></param>
        /// <param name="maxNum"></param>
        /// <returns></returns>
        public Dictionary<string, int> ParseWordsInStr(string itemName,int minNum, int maxNum)
        {
            // Returns substring counts for itemName. Names that are null, empty or longer than 100
            // characters give an empty map, which also limits the recursion depth in the private
            // overload.
            Dictionary<string, int> dicWord = new Dictionary<string, int>();
            if (string.IsNullOrEmpty(itemName)||itemName.Length>100)
            {
                return dicWord;
            }
            string tmpStr = itemName;
            //按空格分割
            char[] split = new char[] { ' ' };
            string[] arr = tmpStr.Split(split, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> dicSpellName = new Dictionary<string, string>();
            // Space-separated tokens seed the map with weight 3, but only when there are at least
            // two tokens. For "红色 连衣裙" with bounds 2 and 4, "红色" and "连衣裙" start at 3.
            if (arr != null && arr.Length > 1)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    if (IsInvalid(arr[i]))
                    {
                        //过滤掉无效分类
                        continue;
                    }
                    dicSpellName[arr[i]] = arr[i];
                    if (arr[i].Length >= minNum && arr[i].Length <= maxNum)
                    {
                        dicWord[arr[i]] = 3;
                    }
                }
            }

            // Only the Chinese characters are passed on, so for "红色 连衣裙" the substrings of "红色连衣裙"
            // are then counted and "红色" and "连衣裙" rise to 4.
            itemName = GetChineseStr(itemName);
            ParseWordsInStr(itemName, dicWord, minNum, maxNum);

            return dicWord;
        }

        /// <summary>
        /// Counts every substring whose length is from minNum to maxNum: prefixes of the current
        /// string first, then recursion on the string without its first character. For "连衣裙" with
        /// bounds 2 and 4 it counts "连衣", "连衣裙" and "衣裙" once each.
        /// </summary>
        private void ParseWordsInStr(string itemName, Dictionary<string, int> dicWord, int minNum, int maxNum)
        {
            if (string.IsNullOrEmpty(itemName) || dicWord == null)
            {
                return;
            }

            string curWord = string.Empty;
            int curLength = 0;
            for (int i = 1; i <= itemName.Length; i++)
            {
                curWord = itemName.Substring(0, i);
                //计算中文个数
                curLength = curWord.Length;
                // Lengths outside the range are skipped rather than ending the loop, because later
                // prefixes can still be long enough.
                if (curLength < minNum || curLength > maxNum)
                {
                    //过滤不符合要求的
                    continue;
                }

                int num = 1;
                if (dicWord.ContainsKey(curWord))
                {
                    num = dicWord[curWord];
                    num++;
                }
                dicWord[curWord] = num;
            }

            if (itemName.Length > 1)
            {
                string tmpStr = itemName.Substring(1);
                ParseWordsInStr(tmpStr, dicWord, minNum, maxNum);
            }
        }

        /// <summary>
        /// Joins all runs of characters in U+4E00–U+9FA5 and drops everything else. For example
        /// "红色T恤" becomes "红色恤", which can produce substrings that never appear together in the
        /// input.
        /// </summary>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            Regex re1 = new Regex(@"[\u4e00-\u9fa5]+");
            MatchCollection result_ = re1.Matches(str, 0);
            if (result_.Count <= 0)
            {
                return string.Empty;
            }
            string tmpStr = string.Empty;
            for (int j = 0; j < result_.Count; j++)
            {
                tmpStr += result_[j].Value;
            }
            return tmpStr;
        }

        /// <summary>
        /// Splits a name or title into 2–4 character substrings and returns the categories that
        /// overlap any of them.
        /// </summary>
        private IList<Sys_sysSort> GetSysSortByItemName(int otherSysId, string curItemName)
        {
            Dictionary<string, int> dicWord = this.ParseWordsInStr(curItemName, 2, 4);
            return GetSysSortListByWords(otherSysId, dicWord, 2, 4);
        }

        /// <summary>
        /// Looks up each word whose length is within the bounds and merges the hits by Id, so a
        /// category found by several words appears once. The map's count values are not used here.
        /// </summary>
        private IList<Sys_sysSort> GetSysSortListByWords(int sysId, Dictionary<string, int> dicWord, int minLength, int maxLength)
        {
            if (dicWord == null || dicWord.Count <= 0)
            {
                return new List<Sys_sysSort>();
            }
            var sortList = GetSysSortListBySysId(sysId);
            // An empty category list is returned as is, which is the list held in the cache.
            if (sortList.Count <= 0)
            {
                return sortList;
            }

            int iCount = 0;
            string curKey = string.Empty;
            IList<Sys_sysSort> curSortList = new List<Sys_sysSort>();
            Dictionary<int, Sys_sysSort> dicSort = new Dictionary<int, Sys_sysSort>();
            foreach (var item in dicWord)
            {
                curKey = item.Key;
                iCount = curKey.Length;
                if (iCount < minLength || iCount > maxLength)
                {
                    //过滤不符合要求的分词
                    continue;
                }
                curSortList = GetSysSortListByWord(sortList, curKey);
                if (curSortList.Count > 0)
                {
                    for (int i = 0; i < curSortList.Count; i++)
                    {
                        dicSort[curSortList[i].Id] = curSortList[i];
                    }
                }
            }

            IList<Sys_sysSort> result = new List<Sys_sysSort>();
            foreach (var item in dicSort)
            {
                result.Add(item.Value);
            }

            return result;
        }

        /// <summary>
        /// A category matches when any segment of its Name, split on '&gt;', '/' or '\\', equals
        /// the word or contains it, or is contained in it, ignoring case. For example the segment
        /// "裙" matches the word "连衣裙".
        /// </summary>
        private IList<Sys_sysSort> GetSysSortListByWord(IList<Sys_sysSort> sortList, string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return new List<Sys_sysSort>();
            }
            char[] split = new char[] { '>', '/', '\\' };
            Dictionary<Sys_sysSort, int> dicSimility = new Dictionary<Sys_sysSort, int>();
            for (int i = 0; i < sortList.Count; i++)
            {
                string[] arr = sortList[i].Name.Split(split, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arr.Length; j++)
                {
                    if (arr[j] == word || arr[j].IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0 || word.IndexOf(arr[j], StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        //包含
                        int iCount = 1;
                        if (dicSimility.ContainsKey(sortList[i]))
                        {
                            iCount = dicSimility[sortList[i]];
                            iCount++;
                        }
                        // The number of matching segments is counted per category, but only the
                        // categories themselves are returned.
                        dicSimility[sortList[i]] = iCount;
                    }
                }
            }

            IList<Sys_sysSort> result = new List<Sys_sysSort>();
            foreach (var item in dicSimility)
            {
                result.Add(item.Key);
            }

            return result;
        }
    }
}
