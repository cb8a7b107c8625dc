/*
 * Upgrade checks and tool-catalogue calls. Each public method builds an anonymous body and goes
 * through the private Post, which resolves the "Upgrade" domain per call. NeedUpdate is the only
 * method that inspects the reply: it turns IsError into an exception and unpacks the private
 * NeedUpdateResponse into out values. The other methods return the raw response for the caller to
 * check IsError or ErrorCode. FileBean describes each downloadable file, and
 * GetToolProductResponse returns six catalogue tables changed since the given time, together with
 * the LastUpdateTime to send next.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 升级服务：工具箱和工具的升级检测、文件列表、工具产品库（域名取配置 AppConfig/Domain/Upgrade）
    /// </summary>
    public static class UpgradeService
    {
        /// <summary>
        /// 产品 code 的当前版本 curVer 是否需要升级；mustOrIncompatible 为必须升级，newVer 为最新版本
        /// </summary>
        public static bool NeedUpdate(string code, string curVer, string exePath, out bool mustOrIncompatible, out string newVer)
        {
            // This local only satisfies the out argument; the file list fetched by the other
            // overload is dropped.
            IList<FileBean> files = null;
            return NeedUpdate(code, curVer, exePath, out mustOrIncompatible, out newVer, out files);
        }

        /// <summary>
        /// 同上，files 为最新版本的全部文件
        /// </summary>
        public static bool NeedUpdate(string code, string curVer, string exePath, out bool mustOrIncompatible, out string newVer, out IList<FileBean> files)
        {
            // curVer is sent under the name Ver, the same field name GetUpradeFileList uses.
            NeedUpdateResponse response = Post<NeedUpdateResponse>("NeedUpdate", new { Code = code, Ver = curVer, ExePath = exePath });
            // A server-reported error becomes an exception carrying ErrorMessage, so no out value
            // is ever filled from an error reply.
            if (response.IsError)
            {
                throw new Exception(response.ErrorMessage);
            }
            mustOrIncompatible = response.MustUpdate;
            newVer = response.NewVer;
            // Callers get an empty list instead of null when the reply has no FileList, so they
            // can iterate it without a check.
            files = response.FileList ?? new List<FileBean>();
            // The return value comes from NeedUpdate and mustOrIncompatible from MustUpdate; this
            // method does not combine the two flags.
            return response.NeedUpdate;
        }

        /// <summary>
        /// 取 lastUpdateTime 之后更新的工具产品库
        /// </summary>
        public static GetToolProductResponse GetToolProduct(string sequence, DateTime lastUpdateTime)
        {
            return Post<GetToolProductResponse>("GetToolProduct", new { Sequence = sequence, StartTime = lastUpdateTime });
        }

        /// <summary>
        /// 取从版本 ver 升级到最新版本的文件列表；已是最新版本时 ErrorCode 为 "003"
        /// </summary>
        public static GetUpradeFileListResponse GetUpradeFileList(string code, string ver)
        {
            // Unlike NeedUpdate, an error reply is not thrown here; the caller inspects IsError
            // and ErrorCode on the returned object.
            return Post<GetUpradeFileListResponse>("GetUpradeFileList", new { Code = code, Ver = ver });
        }

        /// <summary>
        /// 工具使用次数加一，返回新的次数
        /// </summary>
        public static UpdateProductUseCountResponse UpdateProductUseCount(string sequence, string code)
        {
            return Post<UpdateProductUseCountResponse>("UpdateProductUseCount", new { Sequence = sequence, Code = code });
        }

        /// <summary>
        /// Every call looks up the "Upgrade" domain again and passes the anonymous body to
        /// ApiHttp.Post unchanged.
        /// </summary>
        private static T Post<T>(string method, object body)
        {
            return ApiHttp.Post<T>(ApiHttp.GetDomain("Upgrade"), method, body);
        }

        /// <summary>
        /// Private because NeedUpdate copies its fields into out parameters. FileList is a List
        /// here but leaves NeedUpdate as IList.
        /// </summary>
        private class NeedUpdateResponse : BaseResponse
        {
            public bool NeedUpdate { get; set; }

            public bool MustUpdate { get; set; }

            public string NewVer { get; set; }

            /// <summary>
            /// May arrive null; NeedUpdate replaces null with an empty list.
            /// </summary>
            public List<FileBean> FileList { get; set; }
        }
    }

    /// <summary>
    /// 升级文件：Path 为工具目录下的子目录（"@system" 为系统目录），FilePath 为服务器上的下载路径
    /// </summary>
    public class FileBean
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// 下载时的临时文件名
        /// </summary>
        public string UuidName { get; set; }

        public string Md5 { get; set; }

        public string Version { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// 是否需要注册控件
        /// </summary>
        public int NeedReg { get; set; }
    }

    public class GetUpradeFileListResponse : BaseResponse
    {
        public FileBean[] FileList { get; set; }

        /// <summary>
        /// The version that the returned files bring the tool up to.
        /// </summary>
        public string LatestVer { get; set; }
    }

    public class UpdateProductUseCountResponse : BaseResponse
    {
        public int UseCount { get; set; }
    }

    public class GetToolProductResponse : BaseResponse
    {
        /// <summary>
        /// Pass back as lastUpdateTime to GetToolProduct to fetch only later changes.
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        public Tool_productsInfo[] Tool_productsInfoList { get; set; }

        public Tool_SysInfo[] Tool_SysInfoList { get; set; }

        public Tool_productSort[] Tool_productSortList { get; set; }

        public Tool_rel[] Tool_relList { get; set; }

        public Tool_sort[] Tool_sortList { get; set; }

        public Tool_pubScopUser[] Tool_pubScopUserList { get; set; }
    }

    /// <summary>
    /// 工具产品
    /// </summary>
    public class Tool_productsInfo
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Company { get; set; }

        public string Chargemode { get; set; }

        public string Description { get; set; }

        public string Indexurl { get; set; }

        public string Newver { get; set; }

        public string Summary { get; set; }

        public int Del { get; set; }

        /// <summary>
        /// 0 .net 工具，1 浏览器插件，2 网页或 exe 工具，3 不下载
        /// </summary>
        public int Types { get; set; }

        public int Usecount { get; set; }

        public bool Ispub { get; set; }

        public bool Isrecommend { get; set; }

        /// <summary>
        /// The time this row was changed.
        /// </summary>
        public DateTime Modifytime { get; set; }

        public DateTime Pubtime { get; set; }

        /// <summary>
        /// The picture's bytes come inline with the product record.
        /// </summary>
        public byte[] Pic { get; set; }
    }

    /// <summary>
    /// 工具所适用的平台
    /// </summary>
    public class Tool_SysInfo
    {
        public int Id { get; set; }

        public string Toolcode { get; set; }

        /// <summary>
        /// A platform number; TakeOverSysEnum lists the same numbers.
        /// </summary>
        public int Sysid { get; set; }

        public string Toolname { get; set; }

        public DateTime Modifytime { get; set; }
    }

    /// <summary>
    /// 工具所属分类
    /// </summary>
    public class Tool_productSort
    {
        public int Id { get; set; }

        public string Productcode { get; set; }

        public string Sortcode { get; set; }

        public int Del { get; set; }

        public DateTime Modifytime { get; set; }
    }

    /// <summary>
    /// 工具依赖的公共模块
    /// </summary>
    public class Tool_rel
    {
        public int Id { get; set; }

        public string Toolcode { get; set; }

        public string Reltoolcode { get; set; }

        public DateTime Modifytime { get; set; }
    }

    /// <summary>
    /// 工具分类
    /// </summary>
    public class Tool_sort
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Parentcode { get; set; }

        public int Parentid { get; set; }

        public int Levels { get; set; }

        public int Del { get; set; }

        public DateTime Modifytime { get; set; }
    }

    /// <summary>
    /// 只对部分用户发布的工具
    /// </summary>
    public class Tool_pubScopUser
    {
        public string Toolcode { get; set; }

        public string AllowUserName { get; set; }
    }
}
