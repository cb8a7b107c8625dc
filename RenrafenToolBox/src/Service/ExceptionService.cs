/*
 * Builds a plain-text error report and uploads it through IExceptionDao, and also serves two
 * lookups of tool data. The report holds the time, the exception's source, message and stack
 * trace, the user's system info and any feedback. SendErrorInfo sends the report directly when
 * called off the UI thread. On the UI thread it runs the upload through
 * ExcuteUseProgessBar.Excute, using a params-object adapter.
 */
using System;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    class ExceptionService : IExceptionService, IServiceBase
    {
        private IExceptionDao _exceptionDao = null;

        public ExceptionService(IExceptionDao exceptionDao)
        {
            _exceptionDao = exceptionDao;
        }

        /// <summary>
        /// Adapter for ExcuteUseProgessBar.Excute: parms[0] is the exception (null if it is not
        /// one) and parms[1] is the feedback. With fewer than two values nothing is sent. Always
        /// returns null.
        /// </summary>
        private object SendErrorInfoToServer(params object[] parms)
        {
            if (parms != null && parms.Length >= 2)
            {
                Exception ex = parms[0] as Exception;
                string userFeedBack = DataConvert.ToString(parms[1]);
                SendErrorInfoToServer(ex, userFeedBack);
            }
            return null;
        }
        private void SendErrorInfoToServer(Exception ex, string userFeedBack)
        {
            // A report needs at least an exception or non-empty feedback.
            if (ex == null && string.IsNullOrEmpty(userFeedBack))
            {
                return;
            }
            try
            {
				#region 构造错误信息
                string strErr = @"[异常发生时间：]" + System.Environment.NewLine + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+System.Environment.NewLine;
                if (ex == null)
                {
                    strErr += @"[异常信息：]" + System.Environment.NewLine + "没有异常信息";
                }
                else
                {
                    strErr += @"[异常信息：]" + System.Environment.NewLine + ex.Source +
                    System.Environment.NewLine +
                    ex.Message +
                    System.Environment.NewLine +
                    ex.StackTrace + 
                    System.Environment.NewLine;
                }
                strErr += GetUserSystemInfo();

                if (!string.IsNullOrEmpty(userFeedBack))
                {
                    strErr += @"[用户反馈信息：]" + System.Environment.NewLine + userFeedBack;
                }
				#endregion
				
				_exceptionDao.UploadErrInfo(strErr);
            }
            catch (Exception logEx)
            {
                // Failures while building or uploading the report are only logged, so reporting an
                // error does not throw to the caller.
                Log.WriteLog(logEx);
            }
        }

        /// <summary>
        /// Maps each client tool's Code to its Name. A repeated code keeps the last name, and a
        /// null list gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetAllClientTool()
        {
            IList<Tool_productsInfo> tools = _exceptionDao.GetAllClientTool();
            Dictionary<string, string> dictTools = new Dictionary<string, string>();
            if (tools != null)
            {
                for (int i = 0; i < tools.Count; i++)
                {
                    dictTools[tools[i].Code] = tools[i].Name;
                }
            }
            return dictTools;
        }
        public void SendErrorInfo(Exception ex, string userFeedBack)
        {
            if (ex == null && string.IsNullOrEmpty(userFeedBack))
            {
                return;
            }
            // Off the UI thread the upload runs inline. On the UI thread it goes through the
            // progress-bar runner, with the exception and feedback as its arguments.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                SendErrorInfoToServer(ex, userFeedBack);
            }
            else
            {
                ExcuteUseProgessBar.Excute("上传错误报告", SendErrorInfoToServer, ex, userFeedBack);
            }
        }

        /// <summary>
        /// Returns the code of the most recently used tool, or the fixed default code when no
        /// record exists.
        /// </summary>
        public string GetLatestUseTool()
        {
            string pddzhuli = "PDDZHULIITEM";
            Tool_latestUse tu = _exceptionDao.GetLatestUseTool();
            if (tu == null)
            {
                return pddzhuli;
            }
            else
            {
                return tu.Toolcode;
            }
        }

        #region 获取用户系统信息
        /// <summary>
        /// Formats the OS name, IE version, free virtual and physical memory, total physical
        /// memory, and CPU speed, count and usage into one line. Memory figures are rounded to two
        /// decimals and labelled G, so 3.14159 becomes 3.14G.
        /// </summary>
        private string GetUserSystemInfo()
        {
            string userSysInfo = string.Empty;

            int ieVer = HtmlUtil.GetIEVersion();

            SystemInfo sysInfo = new SystemInfo();

            double freeMemImage = 0;
            double freeMemVirtual = 0;
            double totalMemVirtual = 0;
            double totalMemImage = 0;

            // The ref arguments are filled in the order free physical, total physical, total
            // virtual, free virtual. Swapping them would mislabel the figures in the report.
            sysInfo.GetMemoryInfo(ref freeMemImage, ref totalMemImage, ref totalMemVirtual, ref freeMemVirtual);
            //内存

            string os = sysInfo.GetOpertatingSystemName();
            int cpuMHz = 0;
            int cpuSize = 0;
            int cpuRate = 0;
            sysInfo.GetCpuInfo(ref cpuMHz, ref cpuSize, ref cpuRate);


            userSysInfo = @"[多多管家用户系统信息：]" + System.Environment.NewLine +
                                        "操作系统：" + os +
                                        "，IE版本：" + ieVer +
                                        "，可用虚拟内存：" + System.Math.Round(freeMemVirtual, 2).ToString() +
                                        "G，可用物理内存：" + System.Math.Round(freeMemImage, 2).ToString() +
                                        "G，物理内存总大小：" + System.Math.Round(totalMemImage, 2).ToString() +
                                        "G，CPU主频：" + cpuMHz.ToString() +
                                        "，CPU个数：" + cpuSize.ToString() +
                                        "，CPU占用率：" + cpuRate.ToString() +
                                        "%" +
                                        System.Environment.NewLine;

            return userSysInfo;
        }
        #endregion
    }
}
