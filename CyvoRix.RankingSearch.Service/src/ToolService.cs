/*
 * Toolbox service holding a DAO and two reflection helpers. StartUpdateBaseData starts a
 * background thread running UpdateBaseData, which sleeps 200 ms, logs any exception and ends by
 * aborting its own thread. GetPropertyInfoDic maps a type's public properties by lower-cased name.
 * CopyProperties uses such a map to copy same-named values from one object to another, converting
 * each value to the destination property's type.
 */
using CyvoRix.RankingSearch.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using CyvoRix.RankingSearch.IDao;

namespace CyvoRix.RankingSearch.Service
{
    /// <summary>
    /// 提供工具箱相关业务
    /// </summary>
    public class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;
        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 开始更新快递单模版信息
        /// </summary>
        public void StartUpdateBaseData()
        {
            Thread t = new Thread(UpdateBaseData);
            // As a background thread it does not keep the process alive on shutdown, and the
            // caller returns at once without waiting.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// 更新快递单模版信息
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取属性字典
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // A null type, or one with no public properties, yields an empty dictionary rather
            // than null.
            var pDic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                var propertys = type.GetProperties();
                if (propertys != null && propertys.Length > 0)
                {
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        // Keys are lower-cased, so properties "Name" and "name" on one type share
                        // a key and the later one in GetProperties order wins.
                        pDic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return pDic;
        }

        /// <summary>
        /// 复制对象属性值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // If any argument is null the method returns without copying or logging anything.
            if (source != null && des != null && sourcePropertys != null && desProDic != null)
            {
                object tempSource = null;
                object tempDes = null;
                string name = null;
                for (int i = 0; i < sourcePropertys.Length; i++)
                {
                    name = sourcePropertys[i].Name.ToLower();
                    // Matching ignores case: a source "OrderId" finds a destination key "orderid".
                    // Source properties with no match are skipped.
                    if (desProDic.ContainsKey(name))
                    {
                        tempSource = sourcePropertys[i].GetValue(source, null);
                        try
                        {
                            // For example, int 5 into a string property becomes "5". A string
                            // "abc" into an int property throws, and the catch then stores null.
                            tempDes = Convert.ChangeType(tempSource, desProDic[name].PropertyType);
                        }
                        catch (Exception ex)
                        {
                            tempDes = null;
                            Log.WriteLog("转换数据失败，" + ex.Message);
                        }
                        // Runs even when conversion failed, so the destination is overwritten with
                        // null. For a value-type property, reflection stores its default instead,
                        // e.g. 0.
                        desProDic[name].SetValue(des, tempDes, null);
                    }
                }
            }
        }
    }
}
