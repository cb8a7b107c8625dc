/*
 * Runs one tool's download-and-install on a background thread and exposes its progress as
 * properties that other threads read. Start stores the tool code, name and extra files, then
 * launches DownOrUpgrade. That method looks up the installed version, asks UpgradeService for the
 * file list and appends the extra files. It then passes the same array to DownloadFiles and then
 * UpgradeTool, and finally records the server's latest version. While each pass runs, its
 * DownloadFile or UpgradeFile object is published in a field, and CurProgress builds its text from
 * whichever one is set. InExc stays true from Start until the worker ends, after which Suc holds
 * the outcome.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;
using Microsoft.Win32;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Service.Upgrade
{
    internal class DownOrUpgradeTool:BaseServiceForDownOrUpgrade
    {

        #region 其他方面扩展下载升级时使用的属性

        /// <summary>
        /// Backing fields for InExc and Suc. They are written on the worker thread and read by
        /// callers polling for completion.
        /// </summary>
        private bool _exc = false;
        private bool _suc = false;
        private IDownOrUpgradeToolDao _dao = null;
        /// <summary>
        /// Non-null only while DownloadFiles runs, or until the catch in DownOrUpgrade clears it
        /// after a failed download.
        /// </summary>
        private DownloadFile _downloadFile = null;
        /// <summary>
        /// Non-null only while UpgradeTool runs; the catch in DownOrUpgrade also clears it if
        /// installing throws.
        /// </summary>
        private UpgradeFile _upgradeFile = null;

        /// <summary>
        /// 当前正在进行的操作
        /// </summary>
        private string _curOpe = null;

        #endregion


   
        public DownOrUpgradeTool(IDownOrUpgradeToolDao dao)
        {
            _exc = false;
            _suc = false;
            _dao = dao;

         
        }

        /// <summary>
        /// 需要额外注册控件的文件列表
        /// </summary>
        public IList<FileBean> OtherFiles { get; private set; }
        /// <summary>
        /// 工具Code
        /// </summary>
        public string ToolCode { get; private set; }
        /// <summary>
        /// 工具名称
        /// </summary>
        public string ToolName { get; private set; }
        /// <summary>
        /// 进度值最大值
        /// </summary>
        public int MaxValue { get; private set; }
        /// <summary>
        /// 进度最小值
        /// </summary>
        public int MinValue { get; private set; }
        /// <summary>
        /// 当前值
        /// </summary>
        public int CurValue { get; private set; }
        /// <summary>
        /// 当前处理的任务 
        /// </summary>
        public string CurTask { get; private set; }
        /// <summary>
        /// 当前进度
        /// </summary>
        public string CurProgress { 
            // Both fields are copied into locals first because the worker thread can set them to
            // null between the null check and the member access. The download object is checked
            // first, so it wins if both are set.
            get {
                DownloadFile downloadFile = _downloadFile;
                UpgradeFile upgradeFile = _upgradeFile;
                if (downloadFile != null)
                {
                    return _curOpe + "(" + downloadFile.TotalSize + @"/" + downloadFile.CurSize + ")";
                }
                else if (upgradeFile != null)
                {
                    // The _curOpe text set by UpgradeTool ends with "(" and the file count but no
                    // closing bracket, and this line completes it. With 5 files and 2 installed so
                    // far, the text ends "(5/2)".
                    return _curOpe + @"/" + upgradeFile.UpgradeFileList.Count + ")";
                }
                else
                {
                    return _curOpe ;
                }               
            }         
        }

        public bool InExc
        {
            get { return _exc; }
            private set { _exc = value; }
        }

        public bool Suc
        {
            get { return _suc; }
            private set { _suc = value; }
        }

        /// <summary>
        /// 开始下载或升级
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="files">需要额外注册的控件</param>
        public void Start(string toolCode,string toolName,IList<FileBean> files)
        {
            // An empty code returns before InExc is set, so nothing starts and Suc keeps its
            // previous value.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            ToolCode = toolCode;
            ToolName = toolName;
            OtherFiles = files;

            // Set before the thread starts, so a caller polling right after Start already sees the
            // job as running.
            InExc = true;

            System.Threading.Thread t = new System.Threading.Thread(DownOrUpgrade);
            // A background thread does not keep the process alive if the application exits
            // mid-job.
            t.IsBackground = true;
            t.Start();
        }

        private void DownOrUpgrade()
        {
            try
            {
                // With no installed version record, the request sends "0.00.00" and the job counts
                // as a download. Otherwise the installed version is sent and the job counts as an
                // upgrade.
                string curVer = "0.00.00";
                string ope = "下载";
                //获取本地工具版本
                Tool_version toolVersion = _dao.GetToolVer(ToolCode);

                if (toolVersion != null)
                {
                    curVer = toolVersion.Curver;
                    ope = "升级";
                }

                //任务提醒
                CurTask = "正在" + ope + "并安装[" + ToolName + "],请稍候......";

                //获取需要下载或升级的文件列表
                _curOpe = "正在获取" + ope + "文件列表";

                GetUpradeFileListResponse response = UpgradeService.GetUpradeFileList(ToolCode, curVer);
                // An error with code "003" is not fatal. The job continues with whatever files
                // came back plus OtherFiles, but the version record is left untouched at the end.
                if (response.IsError && response.ErrorCode!="003")
                {
                    //下载或升级文件列表出现异常,停止继续下载或升级操作
                    Suc = false;

                    Log.WriteLog(ope + "工具[" + ToolName + "]失败，" + response.ErrorMessage);
                    return;
                }
                FileBean[] files = response.FileList;

                // Server files come first and OtherFiles after them, so both passes handle them in
                // that order. Either source may be null.
                IList<FileBean> fileList=new List<FileBean>();
                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        fileList.Add(files[i]);
                    }
                }
                if(OtherFiles!=null)
                {
                    for(int i=0;i<OtherFiles.Count;i++)
                    {
                        fileList.Add(OtherFiles[i]);
                    }
                }
                if(fileList.Count>0)
                {

                    FileBean[] fs = new FileBean[fileList.Count];
                    for (int i = 0; i < fileList.Count;i++)
                    {
                        fs[i] = fileList[i];
                    }
                    if (fs != null && fs.Length > 0)
                    {
                        // The progress range is the file count. DownloadFiles advances CurValue by
                        // one per file, so with 3 files it ends at 3 of 3.
                        MaxValue = fs.Length;

                        MinValue = 0;
                        CurValue = 0;

                        DownloadFiles(ToolCode,fs);


                        // Installing starts only after every file has been downloaded or found
                        // unnecessary. An exception from DownloadFiles skips installation
                        // entirely.
                        UpgradeTool(ToolCode, ope, fs);
                    }

                    // The version is written only when the combined list was non-empty and the
                    // response had no error. An empty list still reports success without writing
                    // anything.
                    if (!response.IsError)
                    {
                        //写入新的版本信息到数据库中
                        _dao.InsertOrUpdateToolVersion(ToolCode, response.LatestVer);
                    }   
                }
                //下载或升级成功
                Suc = true;
            }
            catch (Exception ex)
            {
                // Resets all progress state so CurProgress stops reporting a half-finished step.
                CurTask = "[" + ToolName + "]下载或升级失败!";
                _curOpe = "";

                _downloadFile = null;
                _upgradeFile = null;

                Suc = false;

                Log.WriteLog("下载或升级[" + ToolName + "]时出现异常", ex);
            }
            finally
            {
                // Cleared in finally so InExc goes false on both success and failure; Suc has
                // already been set by then.
                InExc = false;

                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 检查并判断是否需要下载
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool NeedDownload(string toolCode, FileBean file)
        {
            //安装文件的物理路径
            string installFileFullName = GetInstallFullName(file, toolCode);
            // No derivable install path means the file is skipped rather than downloaded.
            if (string.IsNullOrEmpty(installFileFullName))
            {
                return false;
            }


            //如果安装位置的文件存在并且同要下载的文件匹配
            if (File.Exists(installFileFullName))
            {
                // The file is skipped if the installed copy already hashes to file.Md5, or,
                // further down, if a previously saved copy does. An existing but empty file never
                // counts as a match.
                byte[] bufferByteCurrent = FileUtil.GetFileToByteArray(installFileFullName);
                if (bufferByteCurrent != null && bufferByteCurrent.Length > 0)
                {
                    string md5Encrypt = MD5Crypt.Encrypt(bufferByteCurrent);
                    if (file.Md5 == md5Encrypt)
                    {
                        return false;
                    }
                }
            }


            //保存文件的物理路径
            string saveFileFullName = GetStoredFileFullName(file, toolCode);
            if (string.IsNullOrEmpty(saveFileFullName))
            {
                return false;
            }

            //如果保存的文件存在，并且同要下载的文件匹配
            if (File.Exists(saveFileFullName))
            {
                byte[] bufferByteCurrent = FileUtil.GetFileToByteArray(saveFileFullName);
                if (bufferByteCurrent != null && bufferByteCurrent.Length > 0)
                {
                    string md5Encrypt = MD5Crypt.Encrypt(bufferByteCurrent);
                    if (file.Md5 == md5Encrypt)
                    {
                        return false;
                    }
                }
            }

            return true;            

        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="files"></param>
        private void DownloadFiles(string toolCode,FileBean[] files)
        {
            // One DownloadFile instance serves every file in the batch. It is published so
            // CurProgress can read its byte counters during the loop.
            _downloadFile = new DownloadFile(toolCode);

            int idx = 0;
            for (int i = 0; i < files.Length; ++i)
            {
                idx = i + 1;

                _curOpe = "共有" + files.Length + "个文件需要下载，当前正在下载第" + idx + "文件:" + files[i].Name;

                if ( NeedDownload(toolCode, files[i]) )
                {
                    _downloadFile.DownLoad(files[i],_dao.UpgradeDomain);
                }
                // CurValue counts files handled, including those skipped by NeedDownload, so it
                // reaches files.Length when no download throws.
                CurValue = idx;
            }

            _curOpe = "共有" + files.Length + "个文件需要下载，已下载" + files.Length + "个文件";

            // Cleared so CurProgress falls back to the plain _curOpe text. If DownLoad throws,
            // this line is skipped and the catch in DownOrUpgrade clears the field instead.
            _downloadFile = null;
        }



        /// <summary>
        /// 升级或安装
        /// </summary>
        /// <param name="files"></param>
        private void UpgradeTool(string toolCode,string ope,FileBean[] files)
        {
            if (files == null || files.Length <= 0)
            {
                return;
            }
            
            //更新版本
            _curOpe = "正在安装" + ope + "文件(" + files.Length;

            // Published only for the length of the install, so CurProgress can show how many files
            // UpgradeFiles has installed. If UpgradeFiles throws, the reset below is skipped and
            // the caller's catch clears it.
            _upgradeFile = new UpgradeFile(toolCode);
            _upgradeFile.UpgradeFiles(files);
            _upgradeFile = null;

            //任务提醒
            CurTask = "[" + ToolName + "]安装成功!";
            _curOpe = "";
        }

       

    }
}
