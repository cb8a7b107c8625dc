/*
 * Downloads one file at a time from an upgrade server into the tool's temp folder and keeps it
 * only when its MD5 matches. DownLoad builds the URL and picks a mode by size. Files up to one
 * part long are read with a single request. Larger ones are split into byte ranges, fetched
 * concurrently through asynchronously invoked delegates, collected in _partData, reassembled in
 * order and then checked. If any part fails or the assembled bytes don't match, the whole file is
 * fetched again with one request. _curSize and _totalSize change during the transfer so another
 * thread can read progress through CurSize and TotalSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net;
using System.IO;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Service.Upgrade
{
    internal class DownloadFile:BaseServiceForDownOrUpgrade
    {
        private string _toolCode = null;
        /// <summary>
        /// In the multi-part path, several pool threads update this through Interlocked.Add.
        /// Initial resets it before each file.
        /// </summary>
        protected long _curSize = 0;
        protected long _totalSize = 0;

        /// <summary>
        /// per part
        /// </summary>
        private const int PER_PART = 204800;
        /// <summary>
        /// 标识首次早下载
        /// </summary>
        private bool _firstDownload = true;
        /// <summary>
        /// 文件被分成多少部分
        /// </summary>
        private int _partCount=0;
        
        /// <summary>
        /// Keyed by 1-based part index. DownloadUseMultiThreadCallBack fills it under a lock on the
        /// dictionary itself, and it is cleared at the start of each multi-part download.
        /// </summary>
        private Dictionary<int, FileDataPart> _partData = new Dictionary<int, FileDataPart>();

        private delegate FileDataPart DownloadUseMultiThreadDelegate(FileBean file, string url, int from, int to, int partIndex, bool firstExc);


        /// <summary>
        /// 标识是否正在下载
        /// </summary>
        private bool _inDownload =false;
        /// <summary>
        /// 下载线程数
        /// </summary>
        private int _threadCount = 0;


        public DownloadFile(string toolCode)
        {
            _toolCode=toolCode;
        }

        /// <summary>
        /// 当前下载文件大小
        /// </summary>
        public long CurSize
        {
            get { return _curSize; }
            
        }

        /// <summary>
        /// 总文件大小
        /// </summary>
        public long TotalSize
        {
            get { return _totalSize; }
           
        }
        /// <summary>
        /// 获取下载请求地址
        /// </summary>
        /// <param name="filePath">文件在服务器上的路径</param>
        /// <param name="domainName">下载域名</param>
        /// <returns></returns>
        private string GetRequestUrl(string filePath ,string domainName)
        {
            // A missing domain throws ArgumentNullException, which is not caught here and ends the
            // whole job through the catch in DownOrUpgrade.
            if (string.IsNullOrEmpty(domainName))
            {
                throw new ArgumentNullException("DomainName", "域名不能为空");
            }

            if (!string.IsNullOrEmpty(filePath))
            {
                return domainName.TrimEnd('/') + @"/" + filePath.TrimStart('/');
            }
            return domainName ;           
        }

       

        

        #region  是否在单线程状态下下载的代码，如果所有多线程下载都失败则使用单线程下载模式
        /// <summary>
        /// 使用多线程下载
        /// </summary>
        /// <param name="file"></param>
        /// <param name="url"></param>
        private void DownloadUseMultiThread(FileBean file, string url)
        {
            _partData.Clear();

            // A remainder under 10 KiB is folded into the last part instead of becoming a part of
            // its own. For 419,430 bytes there are 2 full parts with 9,830 left, so 2 parts. For
            // 430,000 bytes the remainder is 20,400, so 3 parts.
            if (file.Size % PER_PART < 10 * 1024)
            {
                _partCount = (int)(file.Size / PER_PART);
            }
            else
            {
                _partCount = (int)(file.Size / PER_PART) + 1;
            }

            if (_partCount <= 0) { _partCount = 1; }

            int from = 0;
            int to = 0;
            _curSize = 0L;

            _threadCount = 0;

            _inDownload = true;
            //循环创建每个部分的下载线程，并计算每个部分的开始字节和结束字节
            for (int i = 0; i < _partCount; i++)
            {
                from = i * PER_PART;
                // Follows the same rule as the part count. A part ends at from + PER_PART - 1
                // unless the bytes left after it would be under 10 KiB, in which case it runs to
                // the last byte. With 419,430 bytes, the second part covers 204,800 to 419,429.
                if (file.Size >= from + PER_PART + 10 * 1024)
                {
                    to = from + PER_PART - 1;
                }
                else
                {
                    to = (int)file.Size- 1;
                }

                // Waits while more than three part downloads are outstanding, so at most four run
                // at once. It stops waiting early once all parts are in or _inDownload has been
                // cleared.
                while (_threadCount > 3 && _partData.Count != _partCount && _inDownload)
                {
                    System.Threading.Thread.Sleep(1000);
                }

                System.Threading.Interlocked.Increment(ref _threadCount);

                DownloadUseMultiThreadDelegate dd = new DownloadUseMultiThreadDelegate(DownloadUseMultiThreadFact);
                // BeginInvoke runs DownloadUseMultiThreadFact on a thread-pool thread. The
                // delegate itself is passed as state so the callback can call EndInvoke on it.
                // Part indices are 1-based, matching the keys CheckAndSaveDownloadData expects.
                dd.BeginInvoke(file, url, from, to, i + 1,true, DownloadUseMultiThreadCallBack, dd); 
            }

            //判断是否下载完毕
            while (_partData.Count != _partCount && _inDownload)
            {
                System.Threading.Thread.Sleep(1000);
            }

            //是否下载文件并保存
            bool needUseSingleThreadAgain = false;
            // Both missing parts and a failed assembly or MD5 check lead to one full download of
            // the whole file, which discards the parts already fetched.
            if (_partData.Count != _partCount)
            {
                //使用单线程重新下载
                needUseSingleThreadAgain = true;
            }
            else
            {
                needUseSingleThreadAgain = !CheckAndSaveDownloadData(file, _partData, _partCount);
            }

            if ( needUseSingleThreadAgain )
            {
                //使用单线程重新下载
                DownloadUseSingleThread(file, url);
            }
        }
        /// <summary>
        /// 检查并保存下载数据
        /// </summary>
        /// <param name="file"></param>
        /// <param name="partData"></param>
        /// <param name="partCount"></param>
        /// <returns></returns>
        private bool CheckAndSaveDownloadData(FileBean file,Dictionary<int,FileDataPart> partData, int partCount)
        {
            if (file == null || partData == null || partCount != partData.Count || partData.Count <= 0)
            {
                return false;
            }
            
            // The buffer has the full file length, and each part is copied into its From..To
            // slice. All parts must be present under keys 1..partCount and carry data. Any range
            // outside the buffer, or longer than the part's data, rejects the whole file.
            byte[] data = new byte[file.Size];
            FileDataPart part = null;
            int index = 0;
            for (int i = 1; i <= partCount; i++)
            {
                if (!partData.ContainsKey(i))
                {
                    return false;
                }

                part = partData[i];
                if (part.Data == null )
                {
                    return false;
                }

                // From >= To also rejects a part whose From equals To, that is, a one-byte range.
                if (part.From < 0 || part.From >= part.To || part.From >= data.Length)
                {
                    return false;
                }

                if ( part.To < 0 || part.To >= data.Length )
                {
                    return false;
                }

                for (int j = part.From; j <= part.To; j++)
                {
                    index = j - part.From;
                    if (index < 0 || index >= part.Data.Length )
                    {
                        return false;
                    }
                    else
                    {
                        data[j] = part.Data[index];
                    }
                }
            }

            // The reassembled bytes go through the same MD5 check and save as a single-request
            // download.
            return CheckAndSaveFile(data, file);
        }

        /// <summary>
        /// 下载文件的具体实现
        /// </summary>
        /// <param name="file"></param>
        /// <param name="url"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="partIndex"></param>
        /// <param name="firstExc">第一次下载失败时重复下载一次</param>
        /// <returns></returns>
        private FileDataPart DownloadUseMultiThreadFact(FileBean file, string url, int from, int to, int partIndex,bool firstExc)
        {
            // Never returns null. A failed fetch is retried once with firstExc false, and if that
            // also fails, the finally block substitutes a part with null Data, which
            // CheckAndSaveDownloadData later rejects.
            FileDataPart fileDataPart = null;

            byte[] buffer = null;

            try
            {
                buffer = GetDataFromUrl(url, from, to);

                fileDataPart = new FileDataPart(partIndex, from, to, buffer, file);
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);

                    if (firstExc)
                    {
                        fileDataPart = DownloadUseMultiThreadFact(file,url,from,to,partIndex, false);                        
                    }
                    else
                    {
                        fileDataPart = null;
                    }

                }
                catch (Exception exc)
                {
                    try
                    {
                        Log.WriteLog(exc);
                    }
                    catch { }

                    fileDataPart = null;
                    
                }
            }
            finally
            {
                if (fileDataPart == null)
                {
                    fileDataPart = new FileDataPart(partIndex, from, to, null, file);
                }
            }

            return fileDataPart;
        }

        /// <summary>
        /// 真正使用异步多线程之后的回调函数
        /// </summary>
        /// <param name="ar"></param>
        private void DownloadUseMultiThreadCallBack(IAsyncResult ar)
        {
            try
            {
                // A part with null Data is still stored and counted, so the waiting loop ends and
                // the later check rejects it.
                DownloadUseMultiThreadDelegate d = (DownloadUseMultiThreadDelegate)ar.AsyncState;
                FileDataPart part = d.EndInvoke(ar);

                if (part == null)
                {
                    _inDownload = false;
                }
                else
                {
                    lock (_partData)
                    {
                        _partData[part.PartIndex] = part;

                        if (_partData.Count == _partCount)
                        {
                            _inDownload = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch { }
            }
            // Decremented outside the try so the throttle in DownloadUseMultiThread is released
            // even if EndInvoke or storing the part throws.
            System.Threading.Interlocked.Decrement(ref _threadCount);
        }

        /// <summary>
        /// 使用http访问的方式获取数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private byte[] GetDataFromUrl(string url, int from, int to)
        {

            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream stream = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                //设置连接超时20秒
                request.Timeout = 20000;
                //设置读取数据超时60秒
                request.ReadWriteTimeout = 60000;
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022)";
                request.KeepAlive = false;
                //设置本次请求的数据范围
                request.AddRange(from, to);
                response = (HttpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();

                int curOffset = 0;
                // The request covers the inclusive range from..to, so the buffer holds to - from +
                // 1 bytes. The first part of a large file, 0..204,799, gives 204,800 bytes.
                byte[] allBuffer = new byte[to - from + 1];
                int count = 0;
                // Reads at most 1 KiB per call and stops when the stream ends. If the server sends
                // fewer bytes, the tail stays zero and the MD5 check after assembly fails. Each
                // chunk is added atomically because several parts read at once.
                while (curOffset < allBuffer.Length)
                {
                    if (allBuffer.Length - curOffset > 1024)
                    {
                        count = stream.Read(allBuffer, curOffset, 1024);
                    }
                    else
                    {
                        count = stream.Read(allBuffer, curOffset, allBuffer.Length - curOffset);
                    }
                    if (count <= 0) break;
                    curOffset += count;
                    System.Threading.Interlocked.Add(ref _curSize, count);
                }
                return allBuffer;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                // Rethrown after logging so DownloadUseMultiThreadFact can retry the part.
                throw;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                if (request != null)
                {
                    request.Abort();
                }
            }

            return null;

        }

        /// <summary>
        /// 使用单线程下载
        /// </summary>
        /// <param name="file"></param>
        /// <param name="url"></param>
        private void DownloadUseSingleThread(FileBean file, string url)
        {
            bool flag = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream stream = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                //设置连接超时20秒
                request.Timeout = 20000;
                //设置读取数据超时120秒
                request.ReadWriteTimeout = 120000;
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022)";
                request.KeepAlive = false;

                response = (HttpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();

                // Like every call to this helper, this deletes any existing file at the path and
                // creates an empty one.
                string fileFullName = GetStoredFileFullName(file.UuidName);
                int curOffset = 0;
                // Sized from file.Size, not from the response. A shorter body leaves zeros at the
                // end, a longer one is cut off, and in either case the MD5 check decides.
                byte[] allByte = new byte[file.Size];
                int count = 0;
                while (curOffset < allByte.Length)
                {
                    if (allByte.Length - curOffset > 1024)
                    {
                        count = stream.Read(allByte, curOffset, 1024);
                    }
                    else
                    {
                        count = stream.Read(allByte, curOffset, allByte.Length - curOffset);
                    }
                    if (count <= 0) break;
                    curOffset += count;
                    // Only one reader here, so the counter is assigned directly rather than
                    // through Interlocked.
                    _curSize = curOffset;
                }
                //尝试将文件保存到本地

                bool checkFlag = CheckAndSaveFile(allByte, file);
                if (!checkFlag)
                {
                    throw new Exception("下载的升级文件不正确");
                }

            }
            catch (Exception e)
            {
                flag = true;
                Log.WriteLog(e);
                // On the first failure, the exception is swallowed and the method retries itself
                // once below. Any later failure propagates through DownLoad to DownOrUpgradeTool.
                if(!_firstDownload) throw e;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                if (request != null)
                {
                    request.Abort();
                }
            }

            // The retry runs after the finally block, so the first request's stream and response
            // are closed before the second request opens.
            if (_firstDownload && flag)
            {
                _firstDownload = false;
                //第一次下载失败时重复下载一次

                DownloadUseSingleThread(file, url);
            }
        }
        #endregion

        /// <summary>
        /// 根据下载地址下载，并检查文件是否正确下载
        /// </summary>
        /// 
        /// <param name="file"></param> 
        /// <param name="domainName"></param>
        public void DownLoad(FileBean file, string domainName)
        {
            if (file == null || string.IsNullOrEmpty(file.FilePath)) return;
            Initial(file);

            string url = GetRequestUrl(file.FilePath ,domainName);

            // A 150,000-byte file is read with one request, while files of 204,801 bytes or more
            // take the split path.
            if ( file.Size <= PER_PART )
            {
                DownloadUseSingleThread(file, url);
            }
            else
            {
                DownloadUseMultiThread(file, url);
            }
        }


        /// <summary>
        /// 初始化变量
        /// </summary>
        /// <param name="file"></param>
        private void Initial(FileBean file)
        {
            _curSize = 0L;
            _totalSize = file.Size;
        }




        /// <summary>
        /// 检查MD5码是否匹配，并尝试将下载的文件保存到本地
        /// </summary>
        /// <param name="bufferByte"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool CheckAndSaveFile(byte[] bufferByte, FileBean file)
        {
            if (bufferByte == null || bufferByte.Length <= 0 || file == null)
            {
                return false;
            }

            // Creating the empty target here means the FileMode.Open below always finds a file to
            // write into.
            string fileFullName = GetStoredFileFullName(file.UuidName);

            string md5Encrypt = MD5Crypt.Encrypt(bufferByte);
            // Plain string equality, so file.Md5 must match MD5Crypt.Encrypt's output character
            // for character, including case.
            if (file.Md5 != md5Encrypt)
            {
                return false;
            }

            // A write failure is logged and returned as false. In the multi-part path that
            // triggers the single-request download; in the single-request path it becomes the
            // exception that uses up the retry.
            try
            {
                using (FileStream stream = new FileStream(fileFullName, FileMode.Open))
                {
                    stream.Write(bufferByte, 0, bufferByte.Length);
                    stream.Close();
                }
                
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        private string GetStoredFileFullName(string fileName)
        {
            // The temp folder is the tool's start path with "temp" appended directly and is
            // created on demand. UpgradeFile.DeleteDownloadFiles empties the same folder after
            // installing.
            string directory = GetToolStartPath(_toolCode) + "temp";
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);

            string filePath = directory + @"\" + fileName;
            // Any existing file is deleted and an empty one created, so each call truncates the
            // target.
            if (File.Exists(filePath)) File.Delete(filePath);

            using (FileStream stream = File.Create(filePath))
            {
                stream.Close();
            }

            return filePath;
        }

        /// <summary>
        /// 每个文件被分成的部分
        /// </summary>
        private class FileDataPart
        {
            /// <summary>
            /// One downloaded range: From and To are inclusive offsets into the file, PartIndex is
            /// the 1-based key in _partData, and Data is null when the fetch failed.
            /// </summary>
            public FileDataPart(int partIndex, int from, int to, byte[] data, FileBean file)
            {
                PartIndex = partIndex;
                Data = data;
                From = from;
                To = to;
                File = file;
            }

            public FileBean File { get; private set; }
            public byte[] Data { get; private set; }
            public int PartIndex { get; private set; }
            public int From { get; private set; }
            public int To { get; private set; }
        }
    }
}
