/*
 * Holds an IToolDao and offers a background worker plus reflection helpers that copy values
 * between objects by property name. StartUpdateBaseData runs UpdateBaseData on a background
 * thread, so the caller returns at once and the thread does not keep the process alive.
 * GetPropertyInfoDic builds the name-keyed lookup that CopyProperties takes as its destination
 * dictionary, so call them in that order.
 */
using jalrero.PDDKeFuManagement.IDao;
using jalrero.PDDKeFuManagement.IService;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.CommonUtil;
using System.Threading;

namespace jalrero.PDDKeFuManagement.Service
{
    public class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        public void StartUpdateBaseData(){
            Thread thread = new Thread(new ThreadStart(UpdateBaseData));
            thread.IsBackground = true;
            thread.Start();
        }

        private void UpdateBaseData() {
            try
            {
                Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally {
                // Runs whether or not the sleep threw, and ends the worker by aborting its own
                // thread.
                Thread.CurrentThread.Abort();
            }
        }

        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type) {
            Dictionary<string, PropertyInfo> infoDic = new Dictionary<string, PropertyInfo>();
            if (type != null) {
                PropertyInfo[] propertys = type.GetProperties();
                if (propertys != null)
                {
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        // Keys are lower-cased so that matching ignores case; if two properties
                        // differ only in case, the later one in the array replaces the earlier
                        // one.
                        infoDic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return infoDic;
        }

        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic) {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }

            object objVal = null;
            object obj = null;
            string proName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                proName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(proName))
                {
                    objVal = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Converts to the destination property's type; for example, the string "5"
                        // copied onto an int property becomes 5. A value that cannot be converted,
                        // including null onto a value-type property, is logged and null is written
                        // instead.
                        obj = Convert.ChangeType(objVal, desProDic[proName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        obj = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[proName].SetValue(des, obj, null);
                }
            }
        }
    }
}
