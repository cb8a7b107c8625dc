/*
 * Starts the base-data refresh on a background thread and holds reflection helpers for copying
 * properties with matching names between objects. StartUpdateBaseData returns at once.
 * UpdateBaseData runs on the new thread, waits 200 ms, logs any exception and ends by aborting its
 * own thread. GetPropertyInfoDic builds the lower-case name lookup that CopyProperties expects for
 * the destination type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CyvoRix.RankingCategory.IService;
using System.Reflection;
using CyvoRix.RankingCategory.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using CyvoRix.RankingCategory.IDao;

namespace CyvoRix.RankingCategory.Service
{
    public class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao ;
        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 开始更新基础数据
        /// </summary>
        public void StartUpdateBaseData()
        {
            // Each call starts a new thread, so repeated calls run repeated updates.
            Thread th = new Thread(UpdateBaseData);
            // As a background thread, it does not keep the process alive when the application
            // exits.
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 更新基础数据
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
                // Runs whether or not the wait threw, so the thread always ends here.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取字段名对应的属性集合
        /// </summary>
        /// <param name="type">实体类型</param>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // Keys are lower-cased so that matching ignores case. If two properties differ only by
            // case, such as GoodsId and goodsid, the later one replaces the earlier.
            Dictionary<string, PropertyInfo> propertyDic = new Dictionary<string, PropertyInfo>();
            // A null type yields an empty dictionary rather than null.
            if (type != null)
            {
                PropertyInfo[] pros = type.GetProperties();
                if (pros != null)
                {
                    for (int i = 0; i < pros.Length; i++)
                    {
                        propertyDic[pros[i].Name.ToLower()] = pros[i];
                    }
                }
            }
            return propertyDic;
        }

        /// <summary>
        /// 复制属性
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des,Dictionary<string,PropertyInfo> desProDic)
        {
            // Any null argument makes the copy do nothing.
            if (source == null || des == null||sourcePropertys==null|| desProDic==null)
            {
                return;
            }
            object value = null;
            object desValue = null;
            string name = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                name = sourcePropertys[i].Name.ToLower();
                // Source properties with no same-named destination property are skipped.
                if (desProDic.ContainsKey(name))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Converts between types; for example, the string "12" becomes 12 for an
                        // int property.
                        desValue = Convert.ChangeType(value, desProDic[name].PropertyType);
                    }
                    catch (Exception e)
                    {
                        // A failed conversion is logged, and null is written instead, so one bad
                        // field does not stop the rest of the copy.
                        desValue = null;
                        Log.WriteLog("转换数据失败，" + e.Message);
                    }
                    desProDic[name].SetValue(des, desValue, null);
                }
            }
        }
    }
    
}
