/*
 * Installs files that have already been downloaded into a tool's temp folder. UpgradeFiles walks
 * the list, skipping files whose installed copy matches the MD5 or that have no downloaded copy.
 * For every other file it backs up the installed copy as ".bak", copies the new one over it,
 * optionally registers it, and records it in UpgradeFileList. If any step throws, files that still
 * have a backup are put back, backups are deleted and the exception is rethrown. On every path the
 * temp folder is emptied afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Microsoft.Win32;

namespace Renrafen.ToolBox.Service.Upgrade
{
    internal class UpgradeFile:BaseServiceForDownOrUpgrade
    {
        private string _toolCode = null;
        /// <summary>
        /// Files installed so far in this run. DownOrUpgradeTool reads its Count through
        /// UpgradeFileList while installation is in progress.
        /// </summary>
        private IList<FileBean> _updatedFiles = null;

        public UpgradeFile(string toolCode)
        {
            _toolCode=toolCode;
            _updatedFiles = new List<FileBean>();
        }

        public IList<FileBean> UpgradeFileList
        {
            get { return _updatedFiles; }
        }

        private string StartPath
        {
            get
            {
                return GetToolStartPath(_toolCode);
            }
        }

        public void UpgradeFiles(IList<FileBean> fileList)
        {
            if (fileList == null || fileList.Count <= 0)
            {
                return;
            }

            try
            {
                //更新各个文件
                FileBean file = null;
                for (int i = 0; i < fileList.Count; i++)
                {
                    file = fileList[i];

                    // Files are installed in list order, so a throw part-way leaves earlier files
                    // installed until the catch below reverts them.
                    if (NeedUpdate(_toolCode, file))
                    {
                        UpdteOneFile(file);
                    }
                }

                //删除所有的备份文件
                DelBackupFiles(fileList);
            }
            catch (Exception ex)
            {
                // The restore covers the whole input list, not only UpgradeFileList, but acts only
                // on files that still have a .bak next to them. Backups are then removed and the
                // exception propagates to UpgradeTool's caller.
                Log.WriteLog(ex);

                //恢复旧文件
                RestoreFiles(fileList);
                //删除所有的备份文件
                DelBackupFiles(fileList);

                throw ex;
            }
            finally
            {
                //删除下载的文件
                try
                {
                    // Errors while clearing the temp folder are swallowed so they cannot replace
                    // the install's own result or exception.
                    DeleteDownloadFiles();
                }
                catch { }
            }
        }

        /// <summary>
        /// 检查并判断某个文件是否需要升级
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool NeedUpdate(string toolCode, FileBean file)
        {

            //安装文件的物理路径
            string installFileFullName = GetInstallFullName(file, toolCode);
            if (string.IsNullOrEmpty(installFileFullName))
            {
                return false;
            }


            //如果安装位置的文件存在并且同要升级的文件匹配
            if (File.Exists(installFileFullName))
            {
                byte[] bufferByteCurrent = FileUtil.GetFileToByteArray(installFileFullName);
                if (bufferByteCurrent != null && bufferByteCurrent.Length > 0)
                {
                    string md5Encrypt = MD5Crypt.Encrypt(bufferByteCurrent);
                    if (file.Md5 == md5Encrypt)
                    {
                        // An installed copy with the expected MD5 is left alone. A file that
                        // NeedDownload skipped for the same reason is therefore skipped here too.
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

            //判断文件是否存在，保存的文件是否正确由下载文件是正确执行
            if (!File.Exists(saveFileFullName))
            {
                // A file with no downloaded copy is skipped rather than treated as an error.
                return false;
            }
            
            return true;
        }

       

        /// <summary>
        /// 删除下载的文件
        /// </summary>
        private void DeleteDownloadFiles()
        {
            // Deletes every file in the temp folder, not only those in this run's list.
            string directory = StartPath + "temp";
            if (Directory.Exists(directory))
            {
                string[] files = Directory.GetFiles(directory);
                if (files == null) return;

                for (int i = 0; i < files.Length; i++)
                {
                    File.Delete(files[i]);
                }
            }
        }

        /// <summary>
        /// 升级某个文件
        /// </summary>
        /// <param name="updateFile"></param>
        private void UpdteOneFile(FileBean updateFile)
        {
            //安装文件的物理路径
            string installFileFullName = GetInstallFullName(updateFile, _toolCode);
            // Returns quietly when either path can't be derived or the downloaded copy is missing.
            // Below, read-only is cleared so the copy can overwrite, and the backup is taken
            // before the copy so RestoreFiles can revert it.
            if (string.IsNullOrEmpty(installFileFullName))
            {
                return;
            }

            string storedFileFullName = GetStoredFileFullName(updateFile, _toolCode);
            if (string.IsNullOrEmpty(storedFileFullName) || !File.Exists(storedFileFullName))
            {
                return;
            }
            //移除目标文件可能存在的只读属性
            SetFileAttribute(installFileFullName);

            //备份目标文件
            BackUpFile(installFileFullName);

            //最后将下载的文件复制到安装目录下
            CopyFile(storedFileFullName, installFileFullName);


            //是否需要注册文件
            if (updateFile.NeedReg == 1)
            {
                //注册文件
                RegFile(installFileFullName, updateFile.Version);
            }

            // Recorded only after the copy and any registration succeed, so a throw above leaves
            // this file out of the count. Its .bak still lets RestoreFiles revert it.
            _updatedFiles.Add(updateFile);
        }

        /// <summary>
        /// 注册文件
        /// </summary>
        /// <param name="fileFullName"></param>
        private void RegFile(string fileFullName, string version)
        {
            if (!File.Exists(fileFullName))
            {
                return;
            }
            // Passed to RegisterCom.Register and also used as the vendor key under SOFTWARE for
            // the registry fallback.
            const string companyName = "ExampleVendor";
            //regedit 注册
            if (RegisterCom.Register(fileFullName, companyName, "示例软件", "http://www.vendor.example"))
            {
                // When RegisterCom.Register reports success, nothing else is written. Otherwise
                // the version and path are written to the registry directly.
                return;
            }

            //regedt32注册
            FileInfo fileInfo = new FileInfo(fileFullName);
            //去掉文件名的后缀字符，如abc.dll改成abc
            string fileName = fileInfo.Name.Remove(fileInfo.Name.Length - 4, 4);
            //拼接注册表的路径
            RegistryKey software = Registry.LocalMachine;
            // The file name has exactly four characters cut from its end, so abc.dll gives abc and
            // the key becomes SOFTWARE\<company>\abc under the local machine hive.
            string regPath = @"SOFTWARE\" + companyName + @"\" + fileName;
            RegistryKey key = null;
            //判断注册表中是否已经存在此项
            RegistryKey vendorKey = software.OpenSubKey(@"SOFTWARE\" + companyName);
            // The vendor key is opened read-only just to list its subkeys and is closed at once. A
            // missing vendor key gives null, which isHaveSubKey treats as not found.
            string[] vendorSubKeyNames = vendorKey != null ? vendorKey.GetSubKeyNames() : null;
            if (vendorKey != null) vendorKey.Close();
            // An existing subkey is opened for writing. Otherwise CreateSubKey creates it, along
            // with the vendor key if that is missing too.
            if (isHaveSubKey(vendorSubKeyNames, fileName))
            {
                key = software.OpenSubKey(regPath, true);
            }
            else
            {      //如果没有此项则 创建
                key = software.CreateSubKey(regPath);
            }

            if (key != null)
            {
                // Existing values are overwritten, so registering again updates the version and
                // path.
                key.SetValue("FileVersion", version);
                key.SetValue("FilePath", fileFullName);
                key.Close();
            }
        }

        /// <summary>
        /// 检查是否已经存在子键
        /// </summary>
        /// <param name="strAllKeyName">要查找的注册表中的子键项</param>
        /// <param name="strFindKey">查找的关键字</param>
        /// <returns>true找到相应得名称</returns>
        private bool isHaveSubKey(string[] strAllKeyName, string strFindKey)
        {
            bool bl = false;
            if (strAllKeyName != null && strAllKeyName.Length > 0 && strFindKey.Length > 0)
            {
                for (int i = 0; i < strAllKeyName.Length; i++)
                {
                    // Both names are lower-cased, so ABC matches abc. A null or empty list, or an
                    // empty search name, returns false.
                    if (strAllKeyName[i].ToLower() == strFindKey.ToLower())
                    {
                        bl = true;
                        break;
                    }
                }
            }
            return bl;
        }



        /// <summary>
        /// 备份文件
        /// </summary>
        /// <param name="fileFullName"></param>
        private void BackUpFile(string fileFullName)
        {
            if (File.Exists(fileFullName))
            {
                // The backup sits next to the installed file with ".bak" appended and overwrites
                // any older backup. A file not installed before gets no backup, so it stays in
                // place if RestoreFiles runs.
                File.Copy(fileFullName, fileFullName + ".bak", true);
            }
        }


        /// <summary>
        /// 恢复文件
        /// </summary>
        /// <param name="lstUpdateFiles"></param>
        private void RestoreFiles(IList<FileBean> lstUpdateFiles)
        {
            if (lstUpdateFiles == null || lstUpdateFiles.Count <= 0)
            {
                return;
            }

            //安装文件的物理路径
            string installFileFullName = null;
            FileBean file = null;

            // Walks the list in reverse. The backup is moved onto the install path, so a restored
            // file has no .bak left for DelBackupFiles to find.
            for (int i = lstUpdateFiles.Count - 1; i > -1; i--)
            {
                file = lstUpdateFiles[i];

                installFileFullName = GetInstallFullName(file, _toolCode);
                if (string.IsNullOrEmpty(installFileFullName) || !File.Exists(installFileFullName))
                {
                    continue;
                }

                string backupFullName = installFileFullName + ".bak";
                if (!File.Exists(backupFullName))
                {
                    continue;
                }

                //移除目标文件可能存在的只读属性
                SetFileAttribute(installFileFullName);
                //删除原文件
                File.Delete(installFileFullName);
                //恢复备份文件
                FileInfo backFile = new FileInfo(backupFullName);
                backFile.MoveTo(installFileFullName);

            }
        }

        /// <summary>
        /// 删除备份文件
        /// </summary>
        /// <param name="fileList"></param>
        private void DelBackupFiles(IList<FileBean> fileList)
        {
            if (fileList == null || fileList.Count <= 0)
            {
                return;
            }

            //安装文件的物理路径
            string installFileFullName = null;
            FileBean file = null;

            for (int i = fileList.Count - 1; i > -1; i--)
            {
                file = fileList[i];
                //获取安装的位置
                installFileFullName = GetInstallFullName(file, _toolCode);
                // A backup is deleted only while its installed file exists; otherwise the .bak is
                // left where it is.
                if (string.IsNullOrEmpty(installFileFullName) || !File.Exists(installFileFullName))
                {
                    continue;
                }

                //判断备份文件是否存在
                string backupFullName = installFileFullName + ".bak";
                if (!File.Exists(backupFullName))
                {
                    continue;
                }

                //移除文件的只读属性
                SetFileAttribute(backupFullName);

                //删除备份文件
                File.Delete(backupFullName);
            }
        }

        /// <summary>
        /// 把指定的文件复制到另外一个文件
        /// </summary>
        /// <param name="ordiFileName"></param>
        /// <param name="desFileName"></param>
        private void CopyFile(string ordiFileName, string desFileName)
        {
            if (string.IsNullOrEmpty(ordiFileName) || !File.Exists(ordiFileName) || string.IsNullOrEmpty(desFileName))
            {
                return;
            }
            SetFileAttribute(ordiFileName);

            // The downloaded copy is removed after a successful copy, so the temp folder shrinks
            // as files are installed. Clearing read-only on it first lets that delete succeed.
            File.Copy(ordiFileName, desFileName, true);
            File.Delete(ordiFileName);
        }

        /// <summary>
        /// 设置文件的只读属性，防止不能写入文件
        /// </summary>
        /// <param name="fullFileName"></param>
        private void SetFileAttribute(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                FileInfo fileInfo = new FileInfo(fullFileName);
                // ReadOnly is detected by searching the attributes' text form. When it is set,
                // every attribute, not just ReadOnly, is replaced by Normal.
                if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") > -1) fileInfo.Attributes = FileAttributes.Normal;
            }
        }

       
    }
}
