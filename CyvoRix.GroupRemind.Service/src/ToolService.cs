/*
 * Starts a background thread that sleeps briefly and logs any exception it hits. It also holds two
 * reflection helpers that copy property values between objects by case-insensitive name.
 * GetPropertyInfoDic builds the lowercase-name lookup for a destination type, and CopyProperties
 * walks the source's PropertyInfo array against that lookup.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using CyvoRix.GroupRemind.IDao;
using CyvoRix.GroupRemind.IService;
using System.Reflection;

namespace CyvoRix.GroupRemind.Service
{
    public class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        public void StartUpdateBaseData()
        {
            Thread t = new Thread(new ThreadStart(UpdateBaseData));
            // As a background thread, it does not keep the process alive at exit.
            t.IsBackground = true;
            t.Start();
        }

        private void UpdateBaseData()
        {
            try
            {
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常",ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] pis = type.GetProperties();
                if (pis != null)
                {
                    for (int i = 0; i < pis.Length; i++)
                    {
                        // Keys are lowercased, so properties whose names differ only in case share
                        // one entry, and the later one from GetProperties overwrites the earlier.
                        dic[pis[i].Name.ToLower()] = pis[i];
                    }
                }
            }
            return dic;
        }

        private void CopyProperties(object source,PropertyInfo[] sourcePropertys, object des,Dictionary<string,PropertyInfo> desProDic)
        {
            // Any null argument makes the copy do nothing instead of failing.
            if (source == null || des == null || sourcePropertys == null||desProDic==null)
            {
                return;
            }
            object obj = null;
            object chObj = null;
            string key = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                key = sourcePropertys[i].Name.ToLower();
                // Source properties with no same-named destination property are skipped. For
                // example, a source OrderId fills a destination orderid.
                if (desProDic.ContainsKey(key))
                {
                    obj = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // This converts, for example, the string "12" to 12 for an int target. A
                        // failed conversion is logged, and null is written in its place.
                        chObj = Convert.ChangeType(obj, desProDic[key].PropertyType);
                    }catch(Exception ex)
                    {
                        chObj = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[key].SetValue(des, chObj, null);
                }
            }
        }
    }
}
