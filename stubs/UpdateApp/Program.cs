// Stand-in for the maker's updater Update/UpdateApp.exe, which can't be had. UpgradeToolBoxService.Upgrade starts it
// as "UpdateApp.exe /c <the host's exe path, spaces as commas>" and the host ends; it waits for the host to end, reads
// proCode and curVer from updateConfig.xml beside it, gets the file list of the newer version from the upgrade service
// as the host does for a tool (UpgradeService.GetUpradeFileList, each file from <Domain/Upgrade>/<FilePath>), replaces
// the host's files whose MD5 differs, writes the new curVer and starts the host again. A failed step says so.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;

namespace UpdateApp
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string exeFile = args[1].Replace(',', ' ');
            try
            {
                while (HostRunning(exeFile))
                {
                    Thread.Sleep(500);
                }
                Upgrade(Path.GetDirectoryName(exeFile));
            }
            catch (Exception ex)
            {
                MessageBox.Show("升级失败：" + ex.Message, "升级");
            }
            Process.Start(exeFile);
        }

        /// <summary>
        /// 取新版本的文件列表，替换主程序目录下不同的文件，记下新版本
        /// </summary>
        private static void Upgrade(string hostDir)
        {
            // 本程序所在目录；Mono 下主程序以 Update\UpdateApp.exe 启动本程序，其中的 \ 不算目录分隔符
            string updateDir = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            XmlConfigUtil config = new XmlConfigUtil(Path.Combine(updateDir, "updateConfig.xml"));
            GetUpradeFileListResponse response = UpgradeService.GetUpradeFileList(config.GetXmlConfig("proCode"), config.GetXmlConfig("curVer"));
            if (response.IsError)
            {
                throw new Exception(response.ErrorMessage);
            }
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "Upgrade");
            using (WebClient client = new WebClient())
            {
                foreach (FileBean file in response.FileList)
                {
                    string target = Path.Combine(hostDir, file.Path.Replace('\\', Path.DirectorySeparatorChar), file.Name);
                    if (File.Exists(target) && MD5Crypt.Encrypt(File.ReadAllBytes(target)) == file.Md5)
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, client.DownloadData(domain.TrimEnd('/') + "/" + file.FilePath.TrimStart('/')));
                }
            }
            config.SaveXmlConfig("curVer", response.LatestVer);
        }

        /// <summary>
        /// 主程序是否还在运行：Windows 上进程名即程序名；Mono 下进程是 mono，主程序是它映射的文件之一（/proc/&lt;id&gt;/maps）
        /// </summary>
        private static bool HostRunning(string exeFile)
        {
            if (!Directory.Exists("/proc"))
            {
                return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exeFile)).Length > 0;
            }
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(dir + "/maps").Contains(" " + exeFile + "\n"))
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    // 不是进程，或进程已结束
                }
            }
            return false;
        }
    }
}
