/*
 * Ensures a COM component shipped next to the program is registered. RegisterCom looks up the
 * class id's InprocServer32 key under HKEY_CLASSES_ROOT and treats the component as registered
 * only when the key's default value names an existing file. Otherwise it registers the DLL from
 * the application directory and re-checks the registry after a short wait. Failures are logged and
 * reported as false rather than thrown.
 */
using System;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Microsoft.Win32;

namespace Renrafen.ToolBox.Service
{
    class ProgramService : IProgramService
    {
        #region 注册组件

        public bool RegisterCom()
        {
            bool registerState = true;
            try
            {
                if (!RegisterCom("csExWBDLMan.dll", "{A1FE23EF-03EF-4759-B021-668443C37A24}"))
                    registerState = false;
            }
            catch
            {
                registerState = false;
            }
            return registerState;
        }

        /// <summary>
        /// 注册一个Com组件
        /// </summary>
        /// <param name="comName">组件文件名，必须位于程序运行目录</param>
        /// <param name="CLSID">组件唯一ID</param>
        private bool RegisterCom(string comName, string CLSID)
        {
            try
            {
                // The key path is CLSID\{class id}\InprocServer32, whose default value holds the
                // file path of the in-process server.
                string regKeyName = "CLSID\\" + CLSID + "\\InprocServer32";
                bool state = GetComRegisterState(regKeyName);
                if (state)
                {
                    return true;
                }
                string comFilePath = AppConfig.CurrentDomainDirectory + comName;
                if(!System.IO.File.Exists(comFilePath))
                {
                    Log.WriteLog(string.Concat("待注册组件", comFilePath, "不存在"));
                    return false;
                }
                CommonUtil.RegisterCom.Register(comFilePath, "SampleSoft", "多多管家", "http://www.samplesoft.example");
                // The 500 ms pause comes before the same registry check runs again. The result
                // returned is that re-check, not the outcome of the registration call.
                System.Threading.Thread.Sleep(500);
               return GetComRegisterState(regKeyName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("注册com组件"+comName+"失败", ex);
                return false;
            }
        }

        private bool GetComRegisterState(string regKeyName)
        {
            using (RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(regKeyName))
            if (regKey != null)
            {
                // GetValue(null) reads the key's default value. A path pointing at a deleted file
                // counts as not registered, so the caller registers the component again.
                object value = regKey.GetValue(null);
                if (value != null)
                {
                    if (System.IO.File.Exists(value.ToString()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
