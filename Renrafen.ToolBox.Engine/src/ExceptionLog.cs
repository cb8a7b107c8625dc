/*
 * Writes error logs through Log, adding a normalized heading and a one-time summary of the
 * machine's environment. Every public overload ends in the internal WriteLog, which builds the
 * heading and passes it with the exception to Log.ErrorHandler. Exceptions thrown while logging
 * are caught there and sent to Log.WriteLog.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
	public class ExceptionLog
	{
		/// <summary>
		/// Cached environment summary; it stays null until it has been built once, so a failed
		/// attempt is tried again on the next log call.
		/// </summary>
		static string systemInfoStr = null;

		public static void WriteLog(string errInfo)
		{
			try
			{
				// Null or blank messages are dropped without logging.
				if (errInfo == null || errInfo.Trim().Length <= 0)
				{
					return;
				}
				Exception ex = new Exception(errInfo);
				WriteLog(ex, null);
			}
			catch (Exception ex)
			{
				// Any exception thrown while logging is written through Log.WriteLog instead of
				// reaching the caller.
				Log.WriteLog(ex);
			}
		}
		public static void WriteLog(Exception ex)
		{
			WriteLog(ex, null);
		}

		private static string GetSystemInfo()
		{
			try
			{
				if (systemInfoStr == null)
				{
					SystemInfo systemInfo = new SystemInfo();

					int cpuHz = 0;
					int cpuNumber = 0;
					int coreNumber = 0;
					systemInfo.GetCpuInfo(ref cpuHz, ref cpuNumber, ref coreNumber);

					double availbleMemory = 0;
					double memoryLoad = 0;
					double availbleAwpMemory = 0;
					double availbleVirtrualMemory = 0;
					systemInfo.GetMemoryInfo(ref availbleMemory, ref memoryLoad, ref availbleAwpMemory, ref availbleVirtrualMemory);

					// Built once. Only the OS name, IE version, CPU clock and count, and available
					// physical and virtual memory go into the text.
					systemInfoStr = "运行环境[系统：" + systemInfo.GetOpertatingSystemName()
						+ "，IE版本：" + systemInfo.GetIEVersion()
						+ "，CPU主频:" + cpuHz
						+ "，CPU个数：" + cpuNumber
						+ "，可用物理内存：" + availbleMemory.ToString("0.00")
						+ "G，可用虚拟内存：" + availbleVirtrualMemory.ToString("0.00")
						+ "G]";
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("获取系统信息时出现异常," + ex.Message);
			}
			// May return null if gathering failed; concatenating null onto a string adds nothing.
			return systemInfoStr;
		}

		#region 应用程序异常
		/// <summary>
		/// 异常信息记录
		/// </summary>
		/// <param name="dbHelper">数据库操作工具</param>
		/// <param name="ex">异常对象</param>
		/// <param name="errorHead">异常信息头部</param>
		internal static void WriteLog(Renrafen.ToolBox.Engine.DataUtil.IDbHelper dbHelper, Exception ex, string errorHead)
		{
			try
			{
				if (errorHead != null)
				{
					// A heading that already ends in an ASCII or full-width colon or comma is left
					// as it is; otherwise exactly one separator is added.
					if (!errorHead.EndsWith(":") && !errorHead.EndsWith("：") && !errorHead.EndsWith(",") && !errorHead.EndsWith("，"))
					{
						// Headings ending in the words for failure, exception or error get a
						// comma, and all others get a colon; e.g. a heading ending in 失败 gets a
						// comma after it.
						if (errorHead.EndsWith("失败") || errorHead.EndsWith("异常") || errorHead.EndsWith("错误"))
						{
							errorHead = errorHead + ",";
						}
						else
						{
							errorHead = errorHead + ":";
						}
					}
				}
				
				// With a null heading the result is only the environment summary.
				errorHead = errorHead + GetSystemInfo();

				Log.ErrorHandler(errorHead, ex);
			}
			catch (Exception logEx)
			{
				Log.WriteLog(logEx);
			}
		}

		/// <summary>
		/// 异常信息记录
		/// </summary>
		/// <param name="ex">异常对象</param>
		/// <param name="errorHead">异常信息头部</param>
		public static void WriteLog(Exception ex, string errorHead)
		{
			WriteLog(null, ex, errorHead);
		}
		#endregion
	}
}
