/*
 * Maps a category from a source system onto the categories of a target system. The result is at
 * most one best match, or an empty or unfiltered candidate list. Convert and
 * ConvertSortToOtherSysBySortName each gather candidates, from the data access object and from a
 * lazily built SortConvert helper. Each then drops banned, unnamed and duplicate entries and hands
 * the rest to SearchSort. SearchSort applies a gender filter, then name scoring (SearchSortByName
 * with GetSortSoreByName), path rescoring (SearchSortByPath) and tie-breaks by upload count and
 * weighted substring overlap. Two per-instance dictionaries remember earlier outcomes so repeated
 * calls can return early.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 转换后用这个类
    /// </summary>
    internal class SortConvertNew    {

        /// <summary>
        /// Source of category lookups, candidate conversions, shop category maps and upload counts;
        /// it is also handed to the SortConvert helper built by GetSortConvert.
        /// </summary>
        private IProductDataDao _productDataDao = null;

        // 类目匹配时的缓存
        private Dictionary<string, Sys_sysSort> _existMatchSortCache = null;

        // ‘批量’转换时，产生的类目匹配缓存
        private Dictionary<Sys_sysSort, string> _dicLastSysSortOfConvertByItemName = null;

        /// <summary>
        /// Stays null until GetSortConvert first needs it, then is reused for the life of this
        /// instance, so every conversion on one instance goes through the same SortConvert object.
        /// </summary>
        private SortConvert _sortConvert=null;
        /// <summary>
        /// Both caches start empty and live as long as the instance. Results from earlier calls
        /// therefore steer later calls, and a fresh instance starts with no remembered matches.
        /// </summary>
        public SortConvertNew(IProductDataDao productDataDao)
        {
            _productDataDao = productDataDao;
            // Keys are built as "sourceId_targetSysId", for example "15_2". A null value records
            // that the pair was tried and nothing matched.
            _existMatchSortCache = new Dictionary<string, Sys_sysSort>();
            // Keys are matched category objects and values are the source category names that
            // produced them; GetLastSysSortOfConvertByItemName finds entries by a linear scan over
            // the values.
            _dicLastSysSortOfConvertByItemName = new Dictionary<Sys_sysSort, string>();
        }

        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsNumber(string str)
        {
            // Null or empty input counts as not a number.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // Accepts one or more ASCII digits only, so "12" passes while "1a", "-1" and "1.5" do
            // not.
            string pat = @"^[0-9]+$";    //筛选数字的正则表达式
            Regex r = new Regex(pat);
            bool ismatch = r.IsMatch(str); //判断字符串是否为数字     
            if (ismatch)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取老的转换对象
        /// </summary>
        /// <returns></returns>
        private SortConvert GetSortConvert()
        {
            // Built once on first call with the same DAO as this instance; later calls return the
            // stored object.
            if (_sortConvert != null)
            {
                return _sortConvert;
            }
            _sortConvert = new SortConvert(_productDataDao);
            return _sortConvert;
        }

        /// <summary>
        /// 由用户类目、标题转换成指定系统的类目，方便批量作业类名称
        /// curSortName:类目名称，平台不给，就填空，但curItemName必须有值
        /// curSortPath:类目路径，最后类目名称要加上类目名称，平台不给，empty也行
        /// curItemName:宝贝名称，平台如果不给，就填写空，但curSortName必须有值
        /// otherSysId:目标系统Id
        /// </summary>
        /// <param name="curSortName"></param>
        /// <param name="curSortPath"></param>
        /// <param name="curItemName"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            //保险措施，如果上一次，已经成功匹配，就直接返回结果

            Sys_sysSort tmpLastSort = GetLastSysSortOfConvertByItemName(curSortName, otherSysId);
            // A remembered match is reused only when the item name is empty, or when some
            // non-numeric piece of either the remembered category name or the source name appears
            // in the item name. Otherwise the full conversion runs again.
            if (tmpLastSort != null)
            {
                if (string.IsNullOrEmpty(curItemName))
                {
                    System.Collections.Generic.IList<Sys_sysSort> tmpListSort = new System.Collections.Generic.List<Sys_sysSort>();
                    tmpListSort.Add(tmpLastSort);
                    return tmpListSort;
                }
                // Splitting on '>', '/' and '\\' with empty pieces removed turns "A>B/C" into "A",
                // "B" and "C"; each piece is tested as a substring of the item name.
                char[] splitChar = new char[] { '>', '/','\\'};
                string[] aryStrNames = tmpLastSort.Name.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                if (aryStrNames != null && aryStrNames.Length > 0)
                {
                    foreach(string word in aryStrNames)
                    {
                        if(curItemName.IndexOf(word)>=0)
                        {
                            // Pieces made only of digits are ignored, so a number shared by
                            // category and title cannot confirm the remembered match on its own.
                            if (!IsNumber(word))
                            {
                                System.Collections.Generic.IList<Sys_sysSort> tmpListSort = new System.Collections.Generic.List<Sys_sysSort>();
                                tmpListSort.Add(tmpLastSort);
                                return tmpListSort;
                            }                            
                        }
                    }
                }
                // Second chance using pieces of the source name; curSortName is non-empty here
                // because the cache lookup returns null for an empty name.
                aryStrNames = curSortName.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                if (aryStrNames != null && aryStrNames.Length > 0)
                {
                    foreach (string word in aryStrNames)
                    {
                        if (curItemName.IndexOf(word) >= 0)
                        {
                            if (!IsNumber(word))
                            {
                                System.Collections.Generic.IList<Sys_sysSort> tmpListSort = new System.Collections.Generic.List<Sys_sysSort>();
                                tmpListSort.Add(tmpLastSort);
                                return tmpListSort;
                            }
                        }
                    }
                }
            }
            // Candidates come from the SortConvert name matcher. An empty result is returned at
            // once, and nothing is cached for it.
            SortConvert tmpSortConvert = GetSortConvert();
            System.Collections.Generic.IList<Sys_sysSort> listSort = tmpSortConvert.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
            if (listSort.Count <= 0)
            {
                return listSort;
            }
            Sys_sysSort tmpSort = null;
            Dictionary<int, int> dicDelSort = new Dictionary<int, int>();

            // Removes entries whose name or path contains "二手". For an SSZGMALL target it also
            // removes those containing "自用闲置转让" or "O2O" (any case), and for a VIP target those
            // with the VIP marker text. Entries without a name and repeated Ids (the first is
            // kept) go too.
            for (int i = 0; i < listSort.Count; i++)
            {
                tmpSort = listSort[i];
                //对一些类目禁止出现
                if ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf("二手") >= 0) ||
                    (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("二手") >= 0) ||
                    (otherSysId == (int)EM_SysIds.SSZGMALL && (
                    (!string.IsNullOrEmpty(tmpSort.Path) && ((tmpSort.Path.IndexOf("自用闲置转让") >= 0) || tmpSort.Path.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) >= 0)) ||
                    (!string.IsNullOrEmpty(tmpSort.Name) && ((tmpSort.Name.IndexOf("自用闲置转让") >= 0) || tmpSort.Name.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) >= 0)))
                    ) ||
                    (otherSysId == (int)EM_SysIds.VIP && ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf("唯品会") >= 0) ||
                    (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("唯品会") >= 0)))
                    )
                {
                    listSort.Remove(tmpSort);
                    // Stepping i back makes the loop re-read the slot that the removal shifted the
                    // next element into; without it that element would be skipped.
                    i--;
                }
                else if (string.IsNullOrEmpty(tmpSort.Name))
                {
                    listSort.Remove(tmpSort);
                    i--;
                }
                else
                {
                    // dicDelSort is used only as a set of Ids already kept; a later entry with the
                    // same Id is dropped even if its other fields differ.
                    if (dicDelSort.ContainsKey(tmpSort.Id))
                    {
                        listSort.Remove(tmpSort);
                        i--;
                    }
                    else
                    {
                        dicDelSort[tmpSort.Id] = tmpSort.Id;
                    }
                }
            }
            if (listSort.Count <= 0)
            {
                return listSort;
            }
            // Passing 0 as source system and source id makes SearchSort skip the upload-count
            // tie-break. The empty dicSortFirst gives no priority bonus in name or path scoring,
            // and score adjustments are on.
            tmpSort = SearchSort(0, 0, curSortName, curSortPath, curItemName, otherSysId, true, listSort, new Dictionary<int, Sys_sysSort>());
            if (tmpSort != null)
            {
                listSort.Clear();
                listSort.Add(tmpSort);
                if (!string.IsNullOrEmpty(curSortName))
                {
                    // Only a single winner with a non-empty source name is remembered. Storing by
                    // the winning category overwrites any name stored earlier for that same
                    // category.
                    _dicLastSysSortOfConvertByItemName[listSort[0]] = curSortName;
                }
                return listSort;
            }
            else
            {
                // With no single winner the whole filtered candidate list is returned, whereas
                // Convert returns an empty list in the same situation.
                return listSort;
            }            
        }

        /// <summary>
        /// 获取最新的转换类目ByItemName
        /// </summary>
        /// <param name="curSortName"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Sys_sysSort GetLastSysSortOfConvertByItemName(string curSortName,int sysId)
        {
            // An empty source name never hits the cache.
            if(string.IsNullOrEmpty(curSortName))
            {
                return null;
            }
            if(_dicLastSysSortOfConvertByItemName.Count<=0)
            {
                return null;
            }
            Sys_sysSort tmpSort = null;
            
            // A hit needs the stored name to equal curSortName exactly (ordinal string equality)
            // and the category to belong to the target system. If several entries qualify, the
            // first one the enumeration yields is returned.
            foreach(KeyValuePair<Sys_sysSort,string> item in _dicLastSysSortOfConvertByItemName)
            {
                tmpSort = item.Key;
                if(tmpSort!=null && item.Value==curSortName && tmpSort.Sysid==sysId)
                {
                    return tmpSort;
                }
            }
            return null;
        }

        /// <summary>  
        /// 由本身类目转换成指定系统的类目，方便进行标题入库和转商品
        /// shopId为0时不需要考虑去除不是在该店铺下架的类目
        /// </summary>
        public IList<Sys_sysSort> Convert(int curSortId, int otherSysId, string curItemName, int shopId)
        {
            #region 范围定义
            // Non-positive ids yield an empty list. shopId is only used further down, where 0 or
            // less skips the shop filter.
            if (curSortId <= 0 || otherSysId <= 0)
            {
                //参数错误，返回空
                return new List<Sys_sysSort>();
            }
            //对比的类目集合
            IList<Sys_sysSort> desSortList = new List<Sys_sysSort>();
            #endregion

            #region 匹配原来的类目转换关系
            //先获得类目实体   
            Sys_sysSort curSort = _productDataDao.GetSortById(curSortId);
            if (curSort == null)
            {
                return desSortList;
            }
            // A source category already in the target system is returned as is; no cache entry is
            // read or written for it.
            if (curSort.Sysid == otherSysId)
            {
                //原来的类目就是转商品的类目顶级  
                //比如搜数宝贝 => 搜数宝贝
                desSortList.Add(curSort);
                return desSortList;
            }
            #endregion


            //如果曾经匹配过，就直接返回结果
            Sys_sysSort destSort = null;
            // The key holds only the source id and target system, so a result cached for one item
            // name or shop is reused for calls with another item name or shop.
            string key = curSortId + "_" + otherSysId;
            if (_existMatchSortCache.ContainsKey(key))
            {
                destSort = _existMatchSortCache[key];
                // A cached null means an earlier attempt found nothing, so the empty list is
                // returned without recomputing, whatever the item name.
                if (destSort == null)
                {
                    //上次也没匹配到，就直接返回null，避免多次计算
                    return desSortList;
                }
                // Without an item name the cached category is accepted without further checks.
                if (string.IsNullOrEmpty(curItemName))
                {
                    desSortList.Add(destSort);
                    return desSortList;
                }
                else
                {
                    string strSortName = destSort.Name;
                    // Splits the cached name on '/' and space; any piece found in the item name
                    // confirms it. If none is found, control falls through to a full
                    // recomputation, whose outcome can replace this cache entry.
                    string[] arypartSortName = strSortName.Split(new char[]{'/',' '},StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arypartSortName.Length; i++)
                    {
                        if(curItemName.IndexOf(arypartSortName[i])>=0)
                        {
                            //如果类目末尾的字已经在宝贝名字中出现过，就认为是相配的
                            desSortList.Add(destSort);                            
                            return desSortList;                            
                        }
                    }
                }
            }


            
            //先获得所有可能的类目，后续排除
            desSortList = _productDataDao.ConvertSortToOtherSys(curSortId, otherSysId);

            //计算返回结果时增加相应的类目匹配度
            Dictionary<int, Sys_sysSort> dicSortFirst = new Dictionary<int, Sys_sysSort>();
            // Records the DAO's direct conversions by Id. These candidates later get +0.2 in name
            // scoring and +0.5 in path scoring.
            for (int i = 0; i < desSortList.Count; i++)
            {
                dicSortFirst[desSortList[i].Id] = desSortList[i];
            }

            //采用基于类目名匹配的方案来搜索其他类目
            //搜数和唯品会之间的互转不采用类目名匹配,因为唯品会这种类目和其它平台类目相差很大，无法用名字匹配
            if (!string.IsNullOrEmpty(curItemName) && !((curSort.Sysid == (int)EM_SysIds.SSZGMALL || curSort.Sysid == (int)EM_SysIds.VIP) && (otherSysId == (int)EM_SysIds.SSZGMALL || otherSysId == (int)EM_SysIds.VIP)))
            {
                // Name-based candidates are appended only when there is an item name and the two
                // systems are not both SSZGMALL or VIP. Entries already present from the DAO list
                // are removed as duplicates by the loop below.
                SortConvert oldSortConvert = GetSortConvert();
                System.Collections.Generic.IList<Sys_sysSort> arySortByNames = oldSortConvert.ConvertSortToOtherSysBySortName(curSort.Name, curSort.Path, curItemName, otherSysId);
                for (int i = 0; i < arySortByNames.Count; i++)
                {
                    desSortList.Add(arySortByNames[i]);
                }
            }

            // Same exclusion rules as in ConvertSortToOtherSysBySortName. Because DAO candidates
            // come first in the list, a duplicate Id keeps the DAO entry and drops the name-based
            // one.
            Dictionary<int, int> dicDelSort = new Dictionary<int, int>();
            Sys_sysSort tmpSort = null;
            //移除二手和线上一线市场与线下的一线市场的联系
            for (int i = 0; i < desSortList.Count; i++)
            {
                tmpSort = desSortList[i];
                //对一些类目禁止出现
                if ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf("二手") >= 0) ||
                    (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("二手") >= 0) ||
                    (otherSysId == (int)EM_SysIds.SSZGMALL && (
                    (!string.IsNullOrEmpty(tmpSort.Path) && ((tmpSort.Path.IndexOf("自用闲置转让") >= 0) || tmpSort.Path.IndexOf("O2O",StringComparison.OrdinalIgnoreCase)>=0)) || 
                    (!string.IsNullOrEmpty(tmpSort.Name) && ((tmpSort.Name.IndexOf("自用闲置转让") >= 0)||tmpSort.Name.IndexOf("O2O",StringComparison.OrdinalIgnoreCase)>=0)))
                    )||
                    (otherSysId == (int)EM_SysIds.VIP && ((!string.IsNullOrEmpty(tmpSort.Path) && tmpSort.Path.IndexOf("唯品会") >= 0) ||
                    (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("唯品会") >= 0)))                
                    )
                {
                    desSortList.Remove(tmpSort);
                    i--;
                }
                else if (string.IsNullOrEmpty(tmpSort.Name))
                {
                    desSortList.Remove(tmpSort);
                    i--;
                }
                else
                {
                    if (dicDelSort.ContainsKey(tmpSort.Id))
                    {
                        desSortList.Remove(tmpSort);
                        i--;
                    }
                    else
                    {
                        dicDelSort[tmpSort.Id] = tmpSort.Id;
                    }
                }
            }

            // For a PDD target with a shop, a candidate survives only if its Id is a key in the
            // shop's map or its Keys value is one of the map's values.
            if (shopId > 0 && otherSysId == (int)EM_SysIds.PDD)
            {   //如果是转拍拍档就需要考虑这个类目是否已经开通了与拍拍档的交互
                Dictionary<int, string> dicDes = _productDataDao.GetUserSortOfShop(shopId);
                for (int i = 0; i < desSortList.Count; i++)
                {
                    if (!dicDes.ContainsKey(desSortList[i].Id) && !dicDes.ContainsValue(desSortList[i].Keys))
                    {
                        desSortList.Remove(desSortList[i]);
                        i--;                      
                    }
                }
            }
            // Nothing left: caching null makes later calls for this pair return empty at once.
            if (desSortList.Count <= 0)
            {
                _existMatchSortCache[key] = null;
                return desSortList;
            }
            else if (desSortList.Count == 1 && ((curSort.Sysid == (int)EM_SysIds.SSZGMALL || curSort.Sysid == (int)EM_SysIds.VIP) && (otherSysId == (int)EM_SysIds.SSZGMALL || otherSysId == (int)EM_SysIds.VIP)))            {
                //双方都是搜数或唯品会，且该条件匹配的类目是唯一的，那么直接返回结果
                destSort = desSortList[0];
                // Between SSZGMALL and VIP in either direction, a single surviving candidate is
                // taken without scoring and cached.
                _existMatchSortCache[key] = destSort;
                return desSortList;
            }
            else
            {
                //从以上类目列表中搜索最可能的
                destSort = SearchSort(curSort, curItemName, otherSysId, desSortList, dicSortFirst);
                // SearchSort can remove candidates from desSortList in place (gender filter),
                // which is one reason the list is cleared and refilled with just the winner.
                if (destSort != null)
                {
                    _existMatchSortCache[key] = destSort;
                    desSortList.Clear();
                    desSortList.Add(destSort);
                    return desSortList;
                }
                else
                {
                    //说明本次没有匹配上，为了避免每次都去匹配，就把其他不想干的去掉
                    if (!_existMatchSortCache.ContainsKey(key))
                    {
                        //为了保险起见，如果字典里已经缓存了上次的匹配结果，则不进行替换
                        _existMatchSortCache[key] = null;
                    }
                    // An unsuccessful search returns an empty list even though candidates existed;
                    // an existing cache entry for this key is left as it was.
                    desSortList.Clear();
                    return desSortList;
                }
            }
        }

        /// <summary>
        /// 根据名称来计算类目匹配值
        /// </summary>
        /// <param name="curSortPath"></param>
        /// <param name="curSortName"></param>
        /// <param name="curItemName"></param>
        /// <param name="desSortList"></param>
        /// <param name="dicSortFirst"></param>
        /// <param name="minLength">最小长度</param>
        /// <param name="needAddOrDeduceScore"></param>
        /// <param name="curWordDic"></param>
        /// <returns></returns>
        private Dictionary<Sys_sysSort, double> SearchSortByName(string curSortPath, string curSortName, string curItemName, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst,int minLength, Dictionary<string, int> curWordDic, bool needAddOrDeduceScore)
        {
            // Maps each candidate scoring at least 0.7 to its score; an empty map means none
            // qualified.
            Dictionary<Sys_sysSort, double> dicSortToScore = new Dictionary<Sys_sysSort, double>();
            // Missing candidates, source name or item name give an empty map.
            if (desSortList == null || desSortList.Count <= 0 || string.IsNullOrEmpty(curSortName) || string.IsNullOrEmpty(curItemName))
            {
                return dicSortToScore;
            }


            // Counts each common piece that GST.CalSimilarity reports between item name and source
            // name. GetSortSoreByName uses these pieces to lift a low score to 0.7 when a
            // candidate name ends with one of them.
            Dictionary<string, int> dicTitleSimilar = new Dictionary<string, int>();
            //先分析标题和最终类目相近的字
            if (!string.IsNullOrEmpty(curItemName) && !string.IsNullOrEmpty(curItemName))
            {
                GST gst = new GST();
                string[] aryss = null;
                gst.CalSimilarity(curItemName, curSortName, false, minLength, out aryss);
                if (aryss != null && aryss.Length > 0)
                {
                    for (int i = 0; i < aryss.Length; i++)
                    {
                        if (aryss[i].Length > 0)
                        {
                            if (!dicTitleSimilar.ContainsKey(aryss[i]))
                            {
                                dicTitleSimilar[aryss[i]] = 1;
                            }
                            else
                            {
                                dicTitleSimilar[aryss[i]] += 1;
                            }
                        }
                    }
                }
            }
            
            Sys_sysSort desSort = null;
            double score = 0;
            //根据名称匹配类目
            for (int i = 0; i < desSortList.Count; i++)
            {
                desSort = desSortList[i];             
                // Base score is the highest of the title, source-name and source-path similarities
                // computed by GetSortSoreByName.
                score = GetSortSoreByName(curSortPath,curSortName, curItemName, desSort,minLength, dicTitleSimilar);
                
                // Candidates from the DAO's direct conversion get a +0.2 bonus.
                if (dicSortFirst.ContainsKey(desSort.Id))
                {
                    //类目名匹配优先的方案加一级匹配度 类目匹配度结入
                    score += 0.2;
                }
                // For names without "配件" the last character is looked up in curWordDic, or the one
                // before a trailing "子" (a name ending "X子" uses "X"). If it occurs at least
                // twice, score += 0.1 × count, capped at 0.9. For example 0.75 with count 3 gives
                // 1.05, then 0.9. If it is absent, the score is capped at 0.7; a count of 1
                // changes nothing.
                if (needAddOrDeduceScore)
                {
                    if (!string.IsNullOrEmpty(desSort.Name) && desSort.Name.IndexOf("配件") < 0)//防止配件类目中又有末尾字，如台灯配件
                    {
                        //对类目末尾的字进行匹配，加分
                        string strLastChar = desSort.Name.Substring(desSort.Name.Length - 1);
                        // The length check keeps Substring in range for a name that is just "子",
                        // which then keeps "子" as its last character.
                        if (strLastChar == "子" && desSort.Name.Length >= 2)
                        {
                            strLastChar = desSort.Name.Substring(desSort.Name.Length - 2, 1);
                        }
                        if (!string.IsNullOrEmpty(strLastChar))
                        {
                            if (curWordDic.ContainsKey(strLastChar))
                            {
                                int retApperTime = curWordDic[strLastChar];
                                if (retApperTime >= 2)
                                {
                                    score += 0.1 * retApperTime;
                                    if (score > 0.9)
                                    {
                                        score = 0.9;
                                    }
                                }
                            }
                            else
                            {
                                if (score > 0.7)
                                {
                                    score = .7;
                                }
                            }
                        }
                    }
                    else
                    {   //如果都没有配件这两个字，却是配件类目，且名称匹配值大于0.7,那么认为当前类目的匹配值有问题
                        // A candidate whose name contains "配件" is capped at 0.7 unless the source
                        // words also contain "配件". The cap still lets it pass the 0.7 threshold
                        // below.
                        if (!curWordDic.ContainsKey("配件"))
                        {
                            if (score > 0.7)
                            {
                                score = 0.7;
                            }
                        }
                    }
                }
             
                //如果匹配度了大于0.7才要
                if (score >= 0.7)
                {
                    // The threshold is inclusive, so scores capped or lifted to exactly 0.7 are
                    // kept.
                    dicSortToScore[desSort] = score;
                }
            }
            return dicSortToScore;
        }

        /// <summary>  
        /// 由相似度算法，从相似度来降序累加计算，词汇比起只是统计字符来相比，更精准
        /// 子字匹配原则：如果相同的长度数，就接着往下匹配
        /// 如果这个字和字典里面的东西子匹配，就加个匹配度，如果和父匹配，就是且匹配的父的长度/匹配父的长度和原字符串的长度。且如果是父匹配是有子匹配，就不考虑。
        ///  取最长的匹配    
        /// </summary>        
        private double GetSimilarSoreToDesStr(string ordiStr, string desStr,int minLength)
        {
          
            // An empty string on either side scores 0.
            if (string.IsNullOrEmpty(ordiStr) || string.IsNullOrEmpty(desStr))
            {
                return 0;
            }
            //记录该类目分析的所有词和词出现的次数
            Dictionary<string, int> dicSameStr = new Dictionary<string, int>();
            string[] aryStr = null;
            GST gst=new GST();
            // Common pieces reported by GST.CalSimilarity are trimmed and collected; only the
            // pieces themselves are used later, not how often they occurred.
            gst.CalSimilarity(ordiStr, desStr, false, minLength, out aryStr);
            if (aryStr != null && aryStr.Length > 0)
            {
                string curKeyword = string.Empty;
                foreach (string item in aryStr)
                {
                    curKeyword = item.Trim();
                    if (curKeyword.Length > 0)
                    {
                        if (!dicSameStr.ContainsKey(item.Trim()))
                        {
                            dicSameStr[item.Trim()] = 1;
                        }
                        else
                        {
                            dicSameStr[item.Trim()] += 1;
                        }
                    }
                }
            }
            //查到已经匹配到的子词中的最长长度
            int bigLength = 0;          
            // bigLength ends up as the length of the longest common piece, or 0 when there are
            // none.
            foreach (KeyValuePair<string, int> item in dicSameStr)
            {
                if (bigLength == 0 || item.Key.Length > bigLength)
                {
                    bigLength = item.Key.Length;
                }
            }
            //取，且检索父类目字符串
            string[] arySortStr = desStr.Split(new char[]{'/','、'});
            //用类目最多的匹配字数 除以 开始字符串的字数， 得到相应的匹配度，取概率
            double doubleRes = 0;
            double doubleTempScore = 0;
            bool isExists=false;
            // desStr is split on '/' and '、'. Each segment containing a common piece scores
            // bigLength ÷ segment length, and the best segment wins. For example, longest piece 2
            // with matching segments of 4 and 2 characters gives 0.5 and 1.0, so 1.0.
            for (int i = 0; i < arySortStr.Length; i++)
            {
                //单个长度的字不算，比如台灯子，子不算
                if(arySortStr.Length>1 &&arySortStr[i].Length<=1)                
                {
                    // Segments of at most one character are skipped only when there are several
                    // segments, so a one-character name on its own is still scored; empty segments
                    // between separators are skipped the same way.
                    continue;
                }
                isExists = false;               
                foreach (KeyValuePair<string, int> item in dicSameStr)
                {
                    if (arySortStr[i].IndexOf(item.Key) >= 0)
                    {
                        isExists = true;
                        break;
                    }
                }

                if (!isExists)
                {   //如果父类目的字都没有和字典匹配，则略过
                    continue;
                }
                // bigLength is the longest piece overall, not necessarily one inside this segment,
                // so the ratio can exceed 1; the cap below brings it back to 1.
                doubleTempScore = bigLength * 1.0 / arySortStr[i].Length;
                if (doubleTempScore > doubleRes)
                {
                    doubleRes = doubleTempScore;
                }
                           
            }
            //匹配多少过1的概率都当成是1算
            if (doubleRes > 1)
            {
                // Results are in the range 0 to 1.
                doubleRes = 1;
            }
            return doubleRes;
        }

        /// <summary>
        /// 类目分类值
        /// </summary>
        /// <param name="curItemName"></param>
        /// <param name="tmpSort"></param>
        /// <returns></returns>
        private double GetSortSoreByName(string curSortPath, string curSortName, string curItemName, Sys_sysSort tmpSort,int minLength, Dictionary<string,int> similarStrDic)
        {
            // Returns 0 for a null candidate or when both source name and item name are empty.
            double score =0;
            if ((string.IsNullOrEmpty(curSortName) && string.IsNullOrEmpty(curItemName)) || tmpSort == null)
            {
                return score;
            }
            //计算类目名称         
            //将最后一个男女字拿掉            
            double scoreTitle = 0;
            double scoreSortName = 0;
            double scoreSortPath = 0;
            double doubleTempScore = 0;
            string desSortName = tmpSort.Name;
            // Removes "男士", "女士", "儿童" and "情侣" before the single characters "男", "女" and "童". The
            // stripped name is then compared as well, so a gendered candidate can still match a
            // neutral title.
            string strDesSortName = desSortName.Replace("男士", "").Replace("女士", "").Replace("儿童", "").Replace("情侣", "").Replace("男", "").Replace("女", "").Replace("童", "");
            string strCurSortName=strDesSortName.TrimEnd(new char[]{'子'});            
            // True when stripping changed nothing. The second comparison against the stripped name
            // runs only when this is false and the first score is below 1.
            bool isNeedSecMatch = (desSortName == strCurSortName);
            // Title score is the item name's similarity to the candidate name, or to its stripped
            // form, whichever is higher.
            if (!string.IsNullOrEmpty(curItemName))
            {
                //计算宝贝名称和类目名称的相似度                
                scoreTitle = GetSimilarSoreToDesStr(curItemName, desSortName,minLength);
                //如果剔除男女儿童后的字符串匹配度最高，则取较高的算        
                if (!isNeedSecMatch && scoreTitle<1)
                {
                    doubleTempScore = GetSimilarSoreToDesStr(curItemName, strCurSortName,minLength);
                    if (doubleTempScore > scoreTitle)
                    {
                        scoreTitle = doubleTempScore;
                    }
                }
            }
            //计算类目名称和类目名称的相似度            
            curSortName = curSortName.Replace("其他", "").Replace("其它", "");
            // "其他" and "其它" are removed from the source name first, so a source name made only of
            // those words gets no name score.
            if (curSortName.Length > 0)
            {
                scoreSortName = GetSimilarSoreToDesStr(curSortName, desSortName,minLength);
                if (!isNeedSecMatch && scoreSortName<1)
                {
                    doubleTempScore = GetSimilarSoreToDesStr(curSortName, strCurSortName,minLength);
                    if (doubleTempScore > scoreSortName)
                    {
                        scoreSortName = doubleTempScore;
                    }
                }
            }

            //计算类目名称和路径名称的相似度
            if (!string.IsNullOrEmpty(curSortPath))
            {
                // Path score compares the whole source path with the candidate name, again trying
                // the stripped name when useful.
                scoreSortPath = GetSimilarSoreToDesStr(curSortPath, desSortName,minLength);
                if (!isNeedSecMatch && scoreSortPath<1)
                {
                    doubleTempScore = GetSimilarSoreToDesStr(curSortPath, strCurSortName,minLength);
                    if (doubleTempScore > scoreSortPath)
                    {
                        scoreSortPath = doubleTempScore;
                    }
                }
            }
            //如果该类目的宝贝匹配度高了，但是类目的最后一位字不想关的话则权重降低，是为了防止台灯子这样的情况发生
            if (scoreSortName < .01 && scoreSortPath < .01 && scoreTitle > .99)
            {
                // When only the title matches perfectly and name and path score under 0.01, the
                // title score is lowered by candidate name length: 1 character gives 0.7, 2 gives
                // 0.8, longer gives 0.9.
                if(desSortName.Length<=1)
                {
                    scoreTitle=0.7;
                }
                else if(desSortName.Length==2)
                {
                    scoreTitle=.8;
                }
                else
                {
                    scoreTitle = .9;
                }
            }
            // The final score is the highest of the title, name and path scores.
            score = scoreTitle;
            if (scoreSortName > score)
            {
                score = scoreSortName;
            }
            if (scoreSortPath > score)
            {
                score = scoreSortPath;
            }
            //如果匹配值小于0.7，且类目名以相似的字结尾，则提升到0.7
            if (score<0.7 &&strDesSortName.Length>0 && similarStrDic!=null &&similarStrDic.Count>0)
            {
                // Below 0.7, the score is raised to exactly 0.7 if the stripped or full candidate
                // name ends with any common piece from similarStrDic, which lets it through
                // SearchSortByName's threshold.
                foreach(KeyValuePair<string,int> item in similarStrDic)
                {
                    if(strDesSortName.EndsWith(item.Key) || desSortName.EndsWith(item.Key))
                    {
                        score = .7;
                        break;
                    }
                }                
            }
            return score;
        }

        /// <summary>
        /// 根据类目路径搜索类目
        /// </summary>
        /// <param name="desSortDicToScore"></param>
        /// <param name="curSortPath"></param>
        /// <param name="dicSortFirst"></param>
        /// <param name="minLength"></param>
        /// <returns></returns>
        private Dictionary<Sys_sysSort, double> SearchSortByPath(Dictionary<Sys_sysSort, double> desSortDicToScore, string curSortPath, Dictionary<int, Sys_sysSort> dicSortFirst,int minLength)
        {
            // Without a source path the input map is returned unchanged, with no path filtering
            // and no path bonus.
            if (string.IsNullOrEmpty(curSortPath))
            {
                return desSortDicToScore;
            }
            //分解类目路径
            string strDesSortPath = null;
            //以路径为准选择类目( 搜数路径分隔符是不统一的，所以要一起分) , 同时把和类目路径匹配不上的折算到匹配度然后去掉
            string[] arySortPartPaths = null;
            //计算该类目的路径相似度
            double scorePath = 0;
            double doubleTempScore = 0;
            Dictionary<Sys_sysSort, double> dicDesNewToScore = new Dictionary<Sys_sysSort, double>();
            // Each candidate's path score is the best similarity between the whole source path and
            // each piece of its own path split on '>' and '/'. A candidate without a path scores
            // 1.
            foreach (KeyValuePair<Sys_sysSort, double> desSortItem in desSortDicToScore)
            {
                strDesSortPath = desSortItem.Key.Path;
                scorePath = 0;
                if (string.IsNullOrEmpty(strDesSortPath))
                {
                    scorePath = 1;
                }
                else
                {
                    arySortPartPaths = strDesSortPath.Split(new char[] { '>', '/' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arySortPartPaths.Length; i++)
                    {
                        doubleTempScore = GetSimilarSoreToDesStr(curSortPath,arySortPartPaths[i],minLength);
                        if (doubleTempScore > scorePath)
                        {
                            scorePath = doubleTempScore;
                        }
                    }
                }
                //如果该类目是首选的，加分
                if (dicSortFirst.ContainsKey(desSortItem.Key.Id))
                {
                    // Adding 0.5 to DAO candidates guarantees they reach the 0.5 threshold, since
                    // the path score is never negative.
                    scorePath += 0.5;
                }
                //路径匹配度达到0.5才保留，路径匹配度按三分之一的权重累加
                if (scorePath >= 0.5)
                {
                    // New score = name score + path score ÷ 3. For example, name 0.8 and path 0.6
                    // give 1.0, while path 0.4 without the bonus drops the candidate.
                    dicDesNewToScore[desSortItem.Key] = desSortItem.Value + scorePath * 1d / 3;
                }
            }
            return dicDesNewToScore;
        }

        /// <summary>
        /// 从候选类目中搜索最匹配的类目
        /// curSysId:用户来源的系统Id
        /// </summary>
        /// <param name="desSortList"></param>
        /// <returns></returns>
        private Sys_sysSort SearchSort(int curSysId,int curSortId, string curSortName, string curSortPath, string curItemName, int otherSysId, bool needAddOrDeduceScore, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst)
        {
            #region 范围确定
            // Null dictionary and strings are replaced with empty ones so the scoring steps below
            // can use them directly.
            if (dicSortFirst == null)
            {
                dicSortFirst = new Dictionary<int, Sys_sysSort>();
            }
            if (curItemName == null)
            {
                curItemName = string.Empty;
            }
            if (curSortName == null)
            {
                curSortName = string.Empty;
            }
            //如果宝贝名中出现与男女和其他性别的词，则当前类目名称要出现该词
            for (int i = 0; i < desSortList.Count; i++)
            { 
                // The gender filter works in place on the caller's list, so removed candidates
                // stay removed after this method returns.
                if (!IsIdentityRight(curSortName, curSortPath, curItemName, desSortList[i].Name, desSortList[i].Path))
                {
                    desSortList.Remove(desSortList[i]);
                    i--;
                }
            }
            //计算核心词、核心词密度
            string strKeyParams = curItemName + curSortName + curSortPath;
            SortConvert oldSortConvert = GetSortConvert();
            // Word-to-count map taken from SortConvert.ParseWordsInStr over item name, source name
            // and path joined together. It drives the last-character boost in SearchSortByName and
            // the weights of the final tie-break.
            Dictionary<string, int> dicWordToTimes = oldSortConvert.ParseWordsInStr(strKeyParams,1,5);
            #endregion

            #region  首次搜索

            //首次搜索只搜索相似度大于等于过滤值的所有类目
            Dictionary<Sys_sysSort, double> tmpTrue = SearchSortByName(curSortPath, curSortName, curItemName, desSortList, dicSortFirst, 1, dicWordToTimes, needAddOrDeduceScore);
            // Name scoring uses minLength 1; if nothing reaches 0.7 the search ends with null.
            if (tmpTrue.Count <= 0)
            {
                return null;
            }

            #endregion

            #region 路径过滤
            //看用户给的路径之间有没有关系，来过滤类目
            Dictionary<Sys_sysSort, double> desSortDicToNewScore = SearchSortByPath(tmpTrue, curSortPath, dicSortFirst, 2);
            // Path scoring first uses minLength 2 and falls back to 1 only when the stricter pass
            // keeps nothing.
            if (desSortDicToNewScore.Count <= 0)
            {   //如果向下兼容都查不出数据
                desSortDicToNewScore = SearchSortByPath(tmpTrue, curSortPath, dicSortFirst, 1);
                if (desSortDicToNewScore.Count <= 0)
                {
                    return null;
                }
            }
            #endregion

            #region 最大匹配度的类目

            tmpTrue = desSortDicToNewScore;
            IList<Sys_sysSort> desSortMaxScoreList = new List<Sys_sysSort>();
            double maxScore = 0;
            // Collects every candidate tied for the top score within 0.0001. Candidates flagged by
            // NeedRemoveBecauseIsBook are skipped entirely and cannot set the top score.
            foreach (KeyValuePair<Sys_sysSort, double> item in tmpTrue)
            {
                if (item.Value > maxScore)
                {
                    if (!NeedRemoveBecauseIsBook(item.Key.Name, item.Key.Path, curSortName, curItemName, curSortPath))
                    {
                        maxScore = item.Value;
                        desSortMaxScoreList.Clear();
                        desSortMaxScoreList.Add(item.Key);
                    }
                }
                else if (Math.Abs(maxScore - item.Value) < 0.0001)
                {
                    if (!NeedRemoveBecauseIsBook(item.Key.Name, item.Key.Path, curSortName, curItemName, curSortPath))
                    {
                        maxScore = item.Value;
                        desSortMaxScoreList.Add(item.Key);
                    }
                }
            }

            //如果没有匹配度高的，则返回null
            if (desSortMaxScoreList.Count <= 0)
            {
                return null;
            }
            else if (desSortMaxScoreList.Count == 1)
            {
                // A unique top score decides the result without any tie-break.
                return desSortMaxScoreList[0];
            }
            #endregion

            #region 无性别类目优先 && 最大刊登数量的类目

            // Upload counts are skipped when curSortId is 0 (the name-based entry point) or when
            // both systems are SSZGMALL or VIP.
            bool isCpSorts = false;
            if (curSortId > 0)
            {
                if ((curSysId == (int)EM_SysIds.SSZGMALL && otherSysId == (int)EM_SysIds.VIP) ||
                    (curSysId == (int)EM_SysIds.VIP && otherSysId == (int)EM_SysIds.SSZGMALL) ||
                    (curSysId == (int)EM_SysIds.SSZGMALL && otherSysId == (int)EM_SysIds.SSZGMALL)
                    || (curSysId == (int)EM_SysIds.VIP && otherSysId == (int)EM_SysIds.VIP))
                {
                    isCpSorts = true;
                }
            }
            else
            {
                isCpSorts = true;
            }
            if (!isCpSorts)
            {   //转入搜数且转出不是搜数或是唯品会
                #region    最大刊登数量的类目

                //最大刊登数量的类目
                int intMaxSampleNum = 0;
                int intSampleNum = 0;
                IList<Sys_sysSort> tmpMaxSampleNumDesSortList = new List<Sys_sysSort>();
                // Keeps the tied candidates with the highest count from
                // GetMaxUploadNumFromUserSortRel. A count of 0 ties with the starting value and is
                // kept, while a negative count is never kept, so all-negative counts lead to null.
                for (int i = 0; i < desSortMaxScoreList.Count; i++)
                {
                    intSampleNum = _productDataDao.GetMaxUploadNumFromUserSortRel(curSortId, desSortMaxScoreList[i].Id);
                    if (intSampleNum > intMaxSampleNum)
                    {
                        intMaxSampleNum = intSampleNum;
                        tmpMaxSampleNumDesSortList.Clear();
                        tmpMaxSampleNumDesSortList.Add(desSortMaxScoreList[i]);
                    }
                    else if (intSampleNum == intMaxSampleNum)
                    {
                        tmpMaxSampleNumDesSortList.Add(desSortMaxScoreList[i]);
                    }
                }
                desSortMaxScoreList = tmpMaxSampleNumDesSortList;

                #endregion
            }

            if (desSortMaxScoreList.Count <= 0)
            {
                return null;
            }
            else if (desSortMaxScoreList.Count == 1)
            {
                return desSortMaxScoreList[0];
            }
            #endregion

            //通过字符串的相似度方式解决其它问题
            #region  字符串的相似度方式解决其它问题
            string curStr = curItemName + curSortName + curSortPath;
            string[] tmpAry = null;
            int maxApear = 0;
            int tmpApear = 0;
            Sys_sysSort tmpSort = null;
            int tmpRetTime =0;
            GST gst=new GST();
            IList<Sys_sysSort> tmpSortMaxApear = new List<Sys_sysSort>();
                       
            
            // Final tie-break: each candidate's name+path is compared with the joined inputs.
            // Every common piece adds its length times its count in dicWordToTimes, or times 1
            // when absent. For example, "AB" with count 3 plus "C" absent gives 2×3 + 1×1 = 7. The
            // highest total wins, and ties go to the earliest candidate in the tied list.
            for (int i = 0; i < desSortMaxScoreList.Count; i++)
            {
                tmpSort = desSortMaxScoreList[i];
                
                //从当前记录的类目数组中取出耦合度最高的那款，并且进行出现的字的权重赋值，作为相似度分析后所占的权重
                gst.CalSimilarity(curStr, tmpSort.Name + tmpSort.Path, false, 1, out tmpAry);
                if (tmpAry == null || tmpAry.Length <= 0)
                {                    
                    continue;
                }
                tmpApear = 0;
                tmpRetTime = 1;
                //计算出现的字的出现率
                for (int j = 0; j < tmpAry.Length; j++)
                {
                    if (!string.IsNullOrEmpty(tmpAry[j]))
                    {
                        tmpRetTime = 1;
                        if (dicWordToTimes.ContainsKey(tmpAry[j]))
                        {
                            tmpRetTime = dicWordToTimes[tmpAry[j]];
                        }
                        if (tmpRetTime <= 0)
                        {
                            tmpRetTime = 1;
                        }
                        tmpApear += tmpAry[j].Length*tmpRetTime;
                    }
                   
                }
                if (tmpApear > maxApear)
                {
                    maxApear = tmpApear;
                    tmpSortMaxApear.Clear();
                    tmpSortMaxApear.Add(tmpSort);
                }
                else if (tmpApear == maxApear)
                {
                    tmpSortMaxApear.Add(tmpSort);
                }
            }

            if (tmpSortMaxApear.Count <= 0)
            {
                // Reached only when every candidate produced no common pieces; the first tied
                // candidate is returned.
                return desSortMaxScoreList[0];
            }
            else
            {
                return tmpSortMaxApear[0];
            }
            
            #endregion
        }

        /// <summary>
        /// 性别优先原则：如果有男、女、情侣、童和孕妇，那么确保是出现过相同的性别词、如果都没有，再匹配
        /// </summary>
        /// <param name="curSortName"></param>
        /// <param name="curSortPath"></param>
        /// <param name="curItemName"></param>
        /// <param name="desSortName"></param>
        /// <param name="desSortPath"></param>
        /// <returns></returns>
        private bool IsIdentityRight(string curSortName, string curSortPath, string curItemName, string desSortName, string desSortPath)
        {
            // Each side takes one identity: the source prefers its path, then its name, then the
            // item name, and the target prefers its path, then its name. The check passes when
            // either side has none or both agree. For example, a source path containing "女"
            // against a target whose name has "男" and whose path has no marker fails.
            string curSortNameIdentity=GetIdentityInfo(curSortName);
            string curSortPathIdentity = GetIdentityInfo(curSortPath);
            string curItemNameIdentity=GetIdentityInfo(curItemName);
            string desSortNameIdentity=GetIdentityInfo(desSortName);
            string desSortPathIdentity=GetIdentityInfo(desSortPath);
            string curRightInfo = string.Empty;
            string desRightInfo = string.Empty;
            if(!string.IsNullOrEmpty(curSortPathIdentity))
            {
                curRightInfo = curSortPathIdentity;
            }
            else if(!string.IsNullOrEmpty(curSortNameIdentity))
            {
                curRightInfo=curSortNameIdentity;
            }
            else if(!string.IsNullOrEmpty(curItemNameIdentity))
            {
                curRightInfo=curItemNameIdentity;
            }
            if(!string.IsNullOrEmpty(desSortPathIdentity))
            {
                desRightInfo=desSortPathIdentity;
            }
            else if(!string.IsNullOrEmpty(desSortNameIdentity))
            {
                desRightInfo=desSortNameIdentity;
            }
 
            if(string.IsNullOrEmpty(curRightInfo) || string.IsNullOrEmpty(desRightInfo) || curRightInfo==desRightInfo)
            {
                return true;
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// 获取性别与类似的身份信息
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetIdentityInfo(string str)
        {
            if(string.IsNullOrEmpty(str))
            {
                return string.Empty;                
            }
            // Checked in the order "童", "女", "男", "孕妇", "情侣", and the first hit wins. A string
            // with both "女" and "童" reports "童", and "孕妇" or "情侣" are reported only when none of
            // the three single characters occurs.
            if (str.IndexOf("童") >= 0)
            {
                return "童";
            }
            else if (str.IndexOf("女") >= 0)
            {
                return "女";
            }
            else if (str.IndexOf("男") >= 0)
            {
                return "男";
            }
            else if (str.IndexOf("孕妇") >= 0)
            {
                return "孕妇";
            }
            else if (str.IndexOf("情侣") >= 0)
            {
                return "情侣";
            }
            else
            {
                return string.Empty;
            }
        }
   
        /// <summary>
        /// Used by Convert: takes source system, id, name and path from curSort. Score adjustments
        /// in SearchSortByName are turned off when both systems are SSZGMALL or VIP.
        /// </summary>
        private Sys_sysSort SearchSort(Sys_sysSort curSort, string curItemName, int otherSysId, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst)
        {
            if (curSort == null || desSortList == null || desSortList.Count <= 0)
            {
                return null;
            }
            bool needAddOrDeduceScore = !(
                (curSort.Sysid == (int)EM_SysIds.SSZGMALL || curSort.Sysid == (int)EM_SysIds.VIP) &&
                (otherSysId == (int)EM_SysIds.SSZGMALL || otherSysId == (int)EM_SysIds.VIP)
                );
            string strCurSortName = curSort.Name;
            string strCurSortPath = curSort.Path;
            return SearchSort(curSort.Sysid, curSort.Id, strCurSortName, strCurSortPath, curItemName, otherSysId, needAddOrDeduceScore, desSortList, dicSortFirst);
        }

        /// <summary>
        /// 移除是因为当前宝贝和类目是“书 ”而匹配出的类目
        /// </summary>
        /// <param name="desSortName"></param>
        /// <param name="desSortPath"></param>
        /// <param name="curSortName"></param>
        /// <param name="curItemName"></param>
        /// <param name="curSortPath"></param>
        /// <returns></returns>
        private bool NeedRemoveBecauseIsBook(string desSortName, string desSortPath, string curSortName, string curItemName, string curSortPath)
        {
            // Returns true only when the candidate name or path contains "书" while neither the
            // source name nor the item name does, and the source path is empty or lacks "书". Any
            // "书" on the source side keeps the candidate.
            if ((!string.IsNullOrEmpty(desSortName) && desSortName.IndexOf("书") >= 0) ||
                (!string.IsNullOrEmpty(desSortPath) && desSortPath.IndexOf("书") >= 0))
            {   //匹配的类目中存在书字
                if (string.IsNullOrEmpty(curSortName) || curSortName.IndexOf("书") < 0)
                {   //要么当前类目不存在，要不就是没有包含该字
                    if (string.IsNullOrEmpty(curItemName) || curItemName.IndexOf("书") < 0)
                    {
                        if (string.IsNullOrEmpty(curSortPath))
                        {
                            return true;
                        }
                        else if (curSortPath.IndexOf("书") >= 0)
                        {
                            return false;
                        }
                        return true;
                    }  
                }
            }
            return false;
        }
    }
}
