/*
 * Builds file paths for tool download and install. Every tool lives in Tool\<code>\ under the
 * application directory, downloads wait in its temp\ subfolder, and install targets are checked to
 * stay inside their base folder.
 */
using System;
using System.IO;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 工具下载升级服务的基类：工具目录、文件的安装位置和下载后的暂存位置
    /// </summary>
    internal abstract class BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// 工具目录 Tool\工具编码\
        /// </summary>
        protected string GetToolStartPath(string toolCode)
        {
            return AppConfig.CurrentDomainDirectory + "Tool\\" + toolCode + "\\";
        }

        /// <summary>
        /// 文件的安装位置，不在工具目录（或@system的系统目录）下时为空
        /// </summary>
        protected string GetInstallFullName(FileBean file, string toolCode)
        {
            string basePath = string.Compare(file.Path, "@system", true) == 0 ? Environment.SystemDirectory + "\\" : GetToolStartPath(toolCode);
            string installPath = basePath;
            // The subfolder is appended only under the tool directory, since for @system files the
            // path text is not a folder; e.g. Path "lib" and Name "a.dll" give
            // Tool\code\lib\a.dll.
            if (!string.IsNullOrEmpty(file.Path) && installPath == GetToolStartPath(toolCode))
            {
                installPath = installPath + file.Path.TrimEnd('\\') + "\\";
            }
            string fullName = Path.GetFullPath(installPath + file.Name);
            // A name such as ..\..\x.dll that resolves outside the base folder yields an empty
            // string instead of a path.
            if (!fullName.StartsWith(Path.GetFullPath(basePath), StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            if (!Directory.Exists(installPath))
            {
                Directory.CreateDirectory(installPath);
            }
            return installPath + file.Name;
        }

        /// <summary>
        /// 下载后暂存的位置 Tool\工具编码\temp\
        /// </summary>
        protected string GetStoredFileFullName(FileBean file, string toolCode)
        {
            return GetToolStartPath(toolCode) + "temp\\" + file.UuidName;
        }
    }
}
