/*
 * Caches every row of sys_operateContent with del=0 in a static list, loaded lazily on the first
 * lookup that finds the list empty. Lookups by ID, code or content type scan that list. Separate
 * Hashtables remember, per content-type name, the first product-sort, key and state entry found.
 * Refresh empties these caches so that the next lookup reloads from the database.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Engine.DataUtil;
using System.Collections;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class OperateContentGetter
    {
        /// <summary>
        /// Returns at once when rows are already cached. Otherwise it queries the table and, under
        /// a lock, checks the count again before installing a newly built list, so concurrent first
        /// callers end up sharing one list.
        /// </summary>
        private static void LoadOperateContent()
        {
            if (listContent.Count > 0)
            {
                return;
            }
            Entity operateContent = new Entity("sys_operateContent");
            // Within each content type, isKey rows come first, so GetContentOfKey's first-match
            // scan picks the first key row.
            IList<Entity> list = operateContent.FindByWhere("del=0 order by contentType asc,isKey desc");
            if (listContent.Count <=0)
            {
                lock (listContent)
                {
                    if (listContent.Count <=0)
                    {
                        OperateContent operateContent1 = null;
                        // The new list is filled separately and assigned in one step, so readers
                        // see either the old list or a completely filled one.
                        List<OperateContent> loaded = new List<OperateContent>();
                        for (int i = 0; i < list.Count; i++)
                        {
                            ContentTypeEnum contentType=ContentTypeGetter.GetContentType(list[i].GetInt("contentType"));
                            operateContent1 = new OperateContent(list[i].GetInt("id"), contentType, list[i].GetStringNull("name"),
                                list[i].GetStringNull("code"), list[i].GetStringNull("enumcode"),
                                list[i].GetStringNull("tablename"), list[i].GetStringNull("fieldname"),
                                list[i].GetBoolean("isAddr"), list[i].GetInt("addrLevel"), list[i].GetBoolean("isPrdSort"),
                                list[i].GetBoolean("isKey"), list[i].GetInt("useScope"),
                                list[i].GetBoolean("isPrdProperty"),
                                list[i].GetBoolean("needSpecialOpe"), list[i].GetBoolean("needSpecialGather"),
                                list[i].GetBoolean("isState"),
                                list[i].GetBoolean("isDistrict"), list[i].GetInt("districtLevel"), list[i].GetBoolean("needSplit"));
                            loaded.Add(operateContent1);
                        }
                        listContent = loaded;
                    }
                }
            }
        }
        private static Hashtable prdSortHt = new Hashtable();
        private static Hashtable prdPropertyHt = new Hashtable();
        private static Hashtable keyHt = new Hashtable();
        private static Hashtable stateHt = new Hashtable();
        /// <summary>
        /// Clears the per-type caches and the shared list in place. The next lookup then sees Count
        /// 0 and reloads.
        /// </summary>
        public static void Refresh()
        {
            prdSortHt.Clear();
            prdPropertyHt.Clear();
            keyHt.Clear();
            stateHt.Clear();
            listContent.Clear();
        }
        /// <summary>
        /// An ID of 0 returns null without loading anything, and an ID that is not found also gives
        /// null.
        /// </summary>
        public static string GetCodeById(int gatherContentId)
        {
            if (gatherContentId == 0)
            {
                return null;
            }
            LoadOperateContent();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (listContent[i].ID == gatherContentId)
                {
                    return listContent[i].Code;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the content type, then applies the use-scope rule. Gathering keeps entries with
        /// UseScope &lt;= 0 and uploading keeps those &gt;= 0, so an entry with 0 appears in both.
        /// Any other operation type yields an empty list. Each Bean pairs the name with the ID as
        /// text.
        /// </summary>
        public static IList<Bean> GetListBean(ContentTypeEnum contentType, OperateTypeEnum optType)
        {
            LoadOperateContent();
            IList<Bean> list = new List<Bean>();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (contentType == listContent[i].ContentType)
                {
                    if (optType == OperateTypeEnum.GatherData)
                    {
                        if (listContent[i].UseScope <= 0)
                        {
                            list.Add(new Bean(listContent[i].Name, listContent[i].ID.ToString()));
                        }
                    }
                    else if (optType == OperateTypeEnum.UploadData)
                    {
                        if (listContent[i].UseScope >= 0)
                        {
                            list.Add(new Bean(listContent[i].Name, listContent[i].ID.ToString()));
                        }
                    }
                }
            }
            return list;
        }

        public static IList<OperateContent> GetList(ContentTypeEnum contentType)
        {
            LoadOperateContent();
            IList<OperateContent> list = new List<OperateContent>();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (contentType == listContent[i].ContentType)
                {
                    list.Add(listContent[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// The comparison is exact against stored codes, which are trimmed and lower-case, so
        /// "Price" finds nothing where "price" matches.
        /// </summary>
        public static OperateContent GetContentByCode(string code)
        {
            LoadOperateContent();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (code == listContent[i].Code)
                {
                    return listContent[i];
                }
            }
            return null;
        }

        public static OperateContent GetContentById(int id)
        {
            LoadOperateContent();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (id == listContent[i].ID)
                {
                    return listContent[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first product-sort entry of this type in load order and caches it under the
        /// type's name. A type with no such entry is not cached, so it is scanned again on every
        /// call.
        /// </summary>
        public static OperateContent GetContentOfPrdSort(ContentTypeEnum contentType)
        {
            string key = contentType.ToString();
            if (prdSortHt.ContainsKey(key))
            {
                return (OperateContent)prdSortHt[key];
            }
            LoadOperateContent();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (contentType == listContent[i].ContentType && listContent[i].IsPrdSort)
                {
                    // The second check inside the lock stops two threads from both calling Add,
                    // which would throw on the duplicate key. Both threads still return the same
                    // list element.
                    if (!prdSortHt.ContainsKey(key))
                    {
                        lock (prdSortHt)
                        {
                            if (!prdSortHt.ContainsKey(key))
                            {
                                prdSortHt.Add(key, listContent[i]);
                            }
                        }
                    }
                    return listContent[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same caching as GetContentOfPrdSort. Because key rows load first within each
        /// type, the match is that type's first key row.
        /// </summary>
        public static OperateContent GetContentOfKey(ContentTypeEnum contentType)
        {
            string key = contentType.ToString();
            if (keyHt.ContainsKey(key))
            {
                return (OperateContent)keyHt[key];
            }
            LoadOperateContent();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (contentType == listContent[i].ContentType && listContent[i].IsKey)
                {
                    if (!keyHt.ContainsKey(key))
                    {
                        lock (keyHt)
                        {
                            if (!keyHt.ContainsKey(key))
                            {
                                keyHt.Add(key, listContent[i]);
                            }
                        }
                    }
                    return listContent[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same pattern for the state flag, cached in stateHt.
        /// </summary>
        public static OperateContent GetContentOfState(ContentTypeEnum contentType)
        {
            string key = contentType.ToString();
            if (stateHt.ContainsKey(key))
            {
                return (OperateContent)stateHt[key];
            }
            LoadOperateContent();
            for (int i = 0; i < listContent.Count; i++)
            {
                if (contentType == listContent[i].ContentType && listContent[i].IsState)
                {
                    if (!stateHt.ContainsKey(key))
                    {
                        lock (stateHt)
                        {
                            if (!stateHt.ContainsKey(key))
                            {
                                stateHt.Add(key, listContent[i]);
                            }
                        }
                    }
                    return listContent[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Shared by all lookups. LoadOperateContent replaces it whole and Refresh clears it in
        /// place.
        /// </summary>
        private static IList<OperateContent> listContent = new List<OperateContent>();
    }
}
