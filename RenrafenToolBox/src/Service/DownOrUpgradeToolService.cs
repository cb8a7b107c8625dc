/*
 * Decides whether a tool must be downloaded or upgraded, and runs those downloads on a background
 * worker. NeedDownloadOrUpdate branches on the tool's Types value and checks the local version
 * record and the start folder. It then asks UpgradeService for the file list, which
 * GetFilesNotExist narrows to files that are missing or fail the MD5 check. StartDownOrUpdate
 * queues a request in static dictionaries shared by all instances and starts one worker thread,
 * guarded by _run and _lock. The worker runs at most two DownOrUpgradeTool jobs at a time and
 * raises progress and finish events on the UI thread through InvokeLabel.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Upgrade;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.ToolBox.IDao;
using System.Threading;
using Renrafen.ToolBox.Service.Upgrade;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    class DownOrUpgradeToolService : BaseServiceForDownOrUpgrade, IDownOrUpgradeToolService, IServiceBase
    {
        /// <summary>
        /// Tools queued but not yet started, mapped from tool code to display name. A code queued
        /// again before it starts only replaces its name.
        /// </summary>
        private static Dictionary<string, string> _waitDownOrUpdateTool = new Dictionary<string, string>();
        /// <summary>
        /// File lists for the queued tools, keyed by the same code. Each is removed together with
        /// its entry in _waitDownOrUpdateTool.
        /// </summary>
        private static Dictionary<string,IList<FileBean>> _waitDownOrUpdateToolFiles = new Dictionary<string, IList<FileBean>>();
        /// <summary>
        /// Running jobs by tool code. The worker adds a job only while fewer than two are held and
        /// removes a job once its InExc turns false.
        /// </summary>
        private static Dictionary<string, DownOrUpgradeTool> _inDownOrUpdateTool = new Dictionary<string, DownOrUpgradeTool>();
        /// <summary>
        /// True while a worker thread is running. It is set and cleared only under _lock, so at
        /// most one worker is started at a time.
        /// </summary>
        private static bool _run = false;
        private static readonly object _lock = new object();
        private IDownOrUpgradeToolDao _downOrUpgradeToolDao = null;

        public DownOrUpgradeToolService(IDownOrUpgradeToolDao downOrUpgradeToolDao)
        {
            _downOrUpgradeToolDao = downOrUpgradeToolDao;
        }

        public Tool_version GetToolVer(string toolCode)
        {
            return _downOrUpgradeToolDao.GetToolVer(toolCode);
        }

        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            return _downOrUpgradeToolDao.GetToolByCode(toolCode);
        }

        /// <summary>
        /// Returns true when the tool must be downloaded or upgraded. files receives the files to
        /// fetch, and startFile receives an existing start file path for Types 2 tools. An unknown
        /// code, Types 1, Types 3 and any other Types value all give false.
        /// </summary>
        public bool NeedDownloadOrUpdate(string toolCode, out IList<FileBean> files, out string startFile)
        {
            #region 初始化data
            startFile = string.Empty;

            files = new List<FileBean>();
            #endregion

            #region 初始化业务条件及数据
            //获取工具的基本信息
            Tool_productsInfo tool = _downOrUpgradeToolDao.GetProduct(toolCode);
            if (tool == null)
            {
                return false;
            }
            #endregion
            #region 判断是否需要下载并升级工具
            if (tool.Types == 1)
            {
                //浏览器插件
                return false;
            }
            else if (tool.Types == 0)
            {
                //.net exe
                #region .net exe 类型

                #region 获取用户本地工具版本
                Tool_version toolVer = _downOrUpgradeToolDao.GetToolVer(toolCode);

                // No version record means the tool was never installed, so true is returned with
                // files left empty.
                if (toolVer == null)
                {//工具压根就没下载过
                    return true;
                }

                // If the start folder is gone, the version is reset to 0.00.00 before true is
                // returned.
                if (!System.IO.Directory.Exists(GetToolStartPath(toolCode)))
                {
                    _downOrUpgradeToolDao.InsertOrUpdateToolVersion(toolCode, "0.00.00");
                    return true;
                }
                #endregion
                #region 判断工具是否需要升级
                bool incompatible = false;
                string newVer = "";
                bool needUpdate = true;
                try
                {
                    // A failing check counts as needing an update rather than blocking the tool.
                    needUpdate = UpgradeService.NeedUpdate(toolCode, toolVer.Curver, string.Empty, out incompatible, out newVer, out files);
                }
                catch
                {
                    needUpdate = true;
                }
                #endregion
                #region 判断工具本地文件是否完整
                // The list from UpgradeService is replaced by only the files that are absent or
                // fail the MD5 check. Any such file forces an update even when the versions match.
                files = GetFilesNotExist(files, toolCode);
                if (files != null && files.Count > 0)
                {//有升级脚本
                    needUpdate = true;
                }
                #endregion

                return needUpdate;
                #endregion
            }
            else if (tool.Types == 2)
            {//ie exe

                #region ie exe 类型
                // Types 2 looks for the start file in three places, in order: the path saved in
                // user config, the tool folder plus IndexUrl, and the newVer value from
                // UpgradeService when it names an existing file. The first one found is saved to
                // config and returned with false.
                string userConfigFullFilePath = Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "StartupFile", tool.Code, string.Empty);
                if (!string.IsNullOrEmpty(userConfigFullFilePath) && System.IO.File.Exists(userConfigFullFilePath))
                {
                    startFile = userConfigFullFilePath;
                    //配置文件存在，并且工具文件存在，则返回false，表示不需要下载
                    return false;
                }
                //设置为程序主目录下
                string defaultFullFilePath = GetStartPath(toolCode) + tool.IndexUrl;

                if (System.IO.File.Exists(defaultFullFilePath))
                {
                    Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "StartupFile", tool.Code, defaultFullFilePath);

                    startFile = defaultFullFilePath;
                    //配置文件存在，并且工具文件存在，则返回false，表示不需要下载
                    return false;
                }

                bool incompatible = false;
                string newVer = "";
                // Version 0.00.00 is passed as the current version. In this branch, the files it
                // returns are handed back without the GetFilesNotExist filter.
                UpgradeService.NeedUpdate(toolCode, "0.00.00", string.Empty, out incompatible, out newVer, out files);
                if (!string.IsNullOrEmpty(newVer) && System.IO.File.Exists(newVer))
                {
                    Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "StartupFile", tool.Code, newVer);
                    startFile = newVer;
                    return false;
                }

                //需要下载主文件
                _downOrUpgradeToolDao.InsertOrUpdateToolVersion(toolCode, "0.00.00");
                // Reaching here means none of the three paths exist, so the version has been reset
                // to 0.00.00 and a download is requested with no start file.
                startFile = string.Empty;
                return true;
                #endregion
            }
            else if (tool.Types == 3)
            {
                return false;
            }
            #endregion
            return false;

        }
        /// <summary>
        /// Returns a new list holding each file whose install path does not exist. When the
        /// CheckCode setting is true, it also holds each hashed .dll whose MD5 differs from
        /// FileBean.Md5. Files whose install path comes back empty are skipped and so are never
        /// reported. An empty or null input gives an empty list.
        /// </summary>
        private IList<FileBean> GetFilesNotExist(IList<FileBean> files, string toolCode)
        {
            IList<FileBean> filesNotExist = new List<FileBean>();
            if (files == null || files.Count <= 0)
            {
                return filesNotExist;
            }
            string fileInstallPath = string.Empty;

            bool hasLoad = false;

            string checkComponentCode = AppConfig.GetConfig("AppConfig", "Basic", "CheckCode");

            bool chkCode = DataConvert.ToBoolean(checkComponentCode);

            for (int i = 0; i < files.Count; i++)
            {
                fileInstallPath = GetInstallFullName(files[i], toolCode);
                if (string.IsNullOrEmpty(fileInstallPath))
                {
                    continue;
                }
                if (!File.Exists(fileInstallPath))
                {
                    filesNotExist.Add(files[i]);
                    continue;
                }

                // hasLoad turns true after the first .dll that cannot be read, and from then on no
                // further .dll is hashed. A read that returns a null buffer also skips that file.
                if (chkCode && fileInstallPath.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !hasLoad)
                {
                    byte[] filebyte = GetImageToByteArray(fileInstallPath, ref hasLoad);
                    if (filebyte == null)
                    {
                        continue;
                    }

                    // The computed hash is compared with Md5 as an exact string.
                    string md5 = MD5Crypt.Encrypt(filebyte);
                    if (files[i].Md5 != md5)
                    {
                        filesNotExist.Add(files[i]);
                    }
                }
            }

            return filesNotExist;
        }
        /// <summary>
        /// Reads the whole file into a byte array, sharing read and write access so that a file
        /// held open elsewhere can still be opened. On any exception, hasLoad is set to true and
        /// the buffer is returned as it stands, which is null if it was never allocated.
        /// </summary>
        private byte[] GetImageToByteArray(string fileName,ref bool hasLoad)
        {
            FileStream FS = null;
            byte[] Buffer = null;
            try
            {
                //文件流
                FS = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                //用一个字节数组来存储文件（length是文件流的总字节数）
                int length = (int)FS.Length;
                Buffer = new byte[length];
                FS.Read(Buffer, 0, length);
            }
            catch
            {
                hasLoad = true;
            }
            finally
            {
                if (FS != null)
                {
                    FS.Close();
                    FS.Dispose();
                }
            }
            return Buffer;
        }
        private string GetInstallFullName(FileBean updateFile, string toolCode)
        {
            try
            {
                string fileInstallPath = null;
                if (updateFile.Path.ToLower() == "@system")
                {
                    fileInstallPath = Environment.SystemDirectory + "\\" + updateFile.Name;
                    if (!IsUnderFolder(Environment.SystemDirectory, fileInstallPath))
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    string startPath = GetStartPath(toolCode);
                    if (!string.IsNullOrEmpty(updateFile.Path))
                    {
                        fileInstallPath = startPath + updateFile.Path;
                        // For example, start folder Tool\ABC\, Path bin and Name a.dll give
                        // Tool\ABC\bin\a.dll under the application directory.
                        if (!fileInstallPath.EndsWith("\\"))
                        {
                            fileInstallPath = fileInstallPath + "\\";
                        }
                        // The check runs before CreateDirectory, so a Path or Name whose ..
                        // segments climb out of the start folder creates no folder.
                        if (!IsUnderFolder(startPath, fileInstallPath + updateFile.Name))
                        {
                            return string.Empty;
                        }
                        if (!Directory.Exists(fileInstallPath))
                        {
                            Directory.CreateDirectory(fileInstallPath);
                        }
                        fileInstallPath = fileInstallPath + updateFile.Name;
                    }
                    else
                    {
                        fileInstallPath = startPath + updateFile.Name;
                        if (!IsUnderFolder(startPath, fileInstallPath))
                        {
                            return string.Empty;
                        }
                    }
                }
                return fileInstallPath;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取安装路径出现异常", ex);
            }

            return string.Empty;
        }
        /// <summary>
        /// Both paths are resolved with Path.GetFullPath, so .. segments and relative parts are
        /// collapsed before the case-insensitive prefix test.
        /// </summary>
        private static bool IsUnderFolder(string baseDir, string fullName)
        {
            string basePath = Path.GetFullPath(baseDir);
            // The trailing separator stops a sibling folder with a longer name from passing. For
            // example, base C:\Tool\A must not accept C:\Tool\AB\x.dll.
            if (!basePath.EndsWith("\\"))
            {
                basePath = basePath + "\\";
            }
            string target = Path.GetFullPath(fullName);
            return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Tool folders live under Tool\&lt;toolCode&gt;\ in the application directory, and the
        /// result always ends with a backslash.
        /// </summary>
        private string GetStartPath(string toolCode)
        {
            string dir = AppConfig.CurrentDomainDirectory + "Tool\\" + toolCode + "\\";
            return dir;
        }

        #region 下载并升级工具
        /// <summary>
        /// Queues a tool under _lock and starts the worker thread if none is running. An empty code
        /// is ignored, and queuing a code that is already waiting replaces its name and file list.
        /// </summary>
        public void StartDownOrUpdate(string toolCode, string toolName, IList<FileBean> files)
        {
            if (string.IsNullOrEmpty(toolCode) )
            {
                return;
            }
            lock (_lock)
            {
                _waitDownOrUpdateTool[toolCode] = toolName;

                _waitDownOrUpdateToolFiles[toolCode] = files;

                if (!_run)
                {
                    _run = true;
                    // A background thread does not keep the process alive when the application
                    // exits.
                    Thread th = new Thread(DownOrUpdate);
                    th.IsBackground = true;
                    th.Start();
                }
            }
        }

        /// <summary>
        /// 下载工具全局变量事件
        /// </summary>
        public event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;

        public event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;

        /// <summary>
        /// Worker loop. Each pass starts at most one waiting tool if fewer than two are running,
        /// reports the progress of running jobs, and retires finished ones with a finish event. It
        /// then reports a waiting message for each queued tool and sleeps 300 ms. The loop ends
        /// when both dictionaries are empty.
        /// </summary>
        private void DownOrUpdate()
        {
            try
            {
                while (_waitDownOrUpdateTool.Count > 0 || _inDownOrUpdateTool.Count > 0)
                {
                    if (_inDownOrUpdateTool.Count < 2 && _waitDownOrUpdateTool.Count > 0)
                    {
                        #region
                        string toolcode;
                        string toolName;
                        IList<FileBean> files = null;
                        lock (_lock)
                        {
                            string[] keys = new string[_waitDownOrUpdateTool.Count];
                            _waitDownOrUpdateTool.Keys.CopyTo(keys, 0);
                            // The first key in the dictionary's enumeration order is taken.
                            // Dictionary does not define that order, so this is not necessarily
                            // the earliest queued tool.
                            toolcode = keys[0];
                            toolName = _waitDownOrUpdateTool[toolcode];

                            if (_waitDownOrUpdateToolFiles.ContainsKey(toolcode))
                            {
                                files = _waitDownOrUpdateToolFiles[toolcode];
                            }
                            // The entry is removed from both wait dictionaries inside the same
                            // lock, so StartDownOrUpdate never sees half of a queued request.
                            _waitDownOrUpdateTool.Remove(toolcode);
                            if (_waitDownOrUpdateToolFiles.ContainsKey(toolcode))
                            {
                                _waitDownOrUpdateToolFiles.Remove(toolcode);
                            }
                        }

                        DownOrUpgradeTool loadTool = new DownOrUpgradeTool(_downOrUpgradeToolDao);

                        _inDownOrUpdateTool[toolcode] = loadTool;
                        loadTool.Start(toolcode, toolName, files);
                        #endregion
                    }

                    if (_inDownOrUpdateTool.Count > 0)
                    {

                        DownOrUpgradeTool loadTool = null;
                        Dictionary<string, DownOrUpgradeTool> overLoadGoodsImageTool = new Dictionary<string, DownOrUpgradeTool>();

                        foreach (KeyValuePair<string, DownOrUpgradeTool> one in _inDownOrUpdateTool)
                        {
                            loadTool = one.Value;
                            FireDownOrUpgradeProgressChangedSafe(loadTool.ToolCode, loadTool.MaxValue, loadTool.CurValue, loadTool.CurTask, loadTool.CurProgress);
                            // InExc false marks a finished job. Finished jobs are collected first
                            // because _inDownOrUpdateTool cannot be changed while it is being
                            // enumerated.
                            if (!loadTool.InExc)
                            {
                                overLoadGoodsImageTool[loadTool.ToolCode] = loadTool;
                            }
                        }

                        if (overLoadGoodsImageTool.Count > 0)
                        {
                            // The 200 ms pause comes before finished jobs are removed and their
                            // finish events are raised with the job's Suc result.
                            Thread.Sleep(200);
                            foreach (KeyValuePair<string, DownOrUpgradeTool> one in overLoadGoodsImageTool)
                            {
                                loadTool = one.Value;
                                if (_inDownOrUpdateTool.ContainsKey(one.Key))
                                {
                                    _inDownOrUpdateTool.Remove(one.Key);
                                }
                                FireDownOrUpgradeFinishSafe(loadTool.Suc, loadTool.ToolCode, loadTool.ToolName);
                            }
                        }
                    }
                    List<KeyValuePair<string, string>> waiting;
                    lock (_lock)
                    {
                        // The waiting entries are copied under the lock, so events can be raised
                        // without holding the lock while StartDownOrUpdate adds entries.
                        waiting = new List<KeyValuePair<string, string>>(_waitDownOrUpdateTool);
                    }
                    foreach (KeyValuePair<string, string> pair in waiting)
                    {
                        // Each waiting tool is reported as 0 of 100, with a waiting message naming
                        // the tool.
                        FireDownOrUpgradeProgressChangedSafe(pair.Key, 100, 0, "等待下载并升级[" + pair.Value + "]，请稍候......", "");
                    }
                    Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载并升级工具时出现异常", ex);
            }
            finally
            {
                // After the loop ends, normally or through a logged exception, _run is cleared. A
                // new worker is started if a tool was queued after the loop last saw the queue
                // empty, so no queued request is left without a worker.
                lock (_lock)
                {
                    _run = false;
                    if (_waitDownOrUpdateTool.Count > 0)
                    {
                        _run = true;
                        Thread th = new Thread(DownOrUpdate);
                        th.IsBackground = true;
                        th.Start();
                    }
                }
                Thread.CurrentThread.Abort();
            }
        }

        private delegate void FireDownOrUpgradeFinishDel(bool suc, string toolCode, string toolName);
        /// <summary>
        /// Raises the finish event on the InvokeLabel control's thread. Control.Invoke is
        /// synchronous, so the worker waits until the handlers return.
        /// </summary>
        private void FireDownOrUpgradeFinishSafe(bool suc, string toolCode, string toolName)
        {
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                Tool.ToolServer.InvokeLabel.Invoke(new FireDownOrUpgradeFinishDel(FireDownOrUpgradeFinish), suc, toolCode, toolName);
            }
            else
            {
                FireDownOrUpgradeFinish(suc, toolCode, toolName);
            }
        }
        /// <summary>
        /// Handler exceptions are logged here, so one failing subscriber cannot end the worker
        /// loop.
        /// </summary>
        private void FireDownOrUpgradeFinish(bool suc, string toolCode, string toolName)
        {
            try
            {
                if (DownOrUpgradeFinish != null)
                {
                    this.DownOrUpgradeFinish(suc, toolCode, toolName);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("执行[" + toolName + "]下载升级完成事件时出现异常", ex);
            }
        }

        private delegate void FireDownOrUpgradeProgressChangedDel(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo);
        /// <summary>
        /// Uses the same marshalling as FireDownOrUpgradeFinishSafe, carrying the progress values
        /// instead.
        /// </summary>
        private void FireDownOrUpgradeProgressChangedSafe(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                Tool.ToolServer.InvokeLabel.Invoke(new FireDownOrUpgradeProgressChangedDel(FireDownOrUpgradeProgressChanged), toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
            }
            else
            {
                FireDownOrUpgradeProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// Exceptions from progress handlers are logged with the tool code and do not stop the
        /// loop.
        /// </summary>
        private void FireDownOrUpgradeProgressChanged(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            try
            {
                if (DownOrUpgradeProgressChanged != null)
                {
                    this.DownOrUpgradeProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("更新工具[" + toolCode + "]下载升级进度时出现异常", ex);
            }
        }
        #endregion
    }
}
