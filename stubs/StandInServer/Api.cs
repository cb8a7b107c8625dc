// Stand-in for the maker's web service: the answers to Renrafen.ApiClient's calls, computed from the JSON files of
// the data folder (users, catalogue, msgs, productAsks, base/<Name>) and from the tools' files; what the program
// sends (error reports, uploads) is kept in files of the same folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    internal static class Api
    {
        public static string DataDir;
        public static string ToolsDir;
        public static string ToolBox;
        public static string ToolBoxDir;

        /// <summary>
        /// 工具 code 的文件所在目录：ToolsDir/code/，工具箱本身为 ToolBoxDir
        /// </summary>
        public static string ToolDir(string code)
        {
            return code == ToolBox ? ToolBoxDir : Path.Combine(ToolsDir, code);
        }

        public static JObject Answer(string method, JObject req)
        {
            JObject res = new JObject { ["IsError"] = false, ["IsOk"] = true, ["LastUpdateTime"] = DateTime.Now };
            JObject user = List("users").Children<JObject>().FirstOrDefault(u => Token(u) == (string)req["Sequence"]);
            DateTime start = req["StartTime"] == null ? DateTime.MinValue : (DateTime)req["StartTime"];
            string code = (string)req["Code"];
            JObject catalogue = (JObject)Load("catalogue");
            JObject product = catalogue["Tool_productsInfoList"].Children<JObject>().FirstOrDefault(p => (string)p["Code"] == code);

            switch (method)
            {
                case "Login":
                    // 密码以 MD5 传来
                    JObject login = List("users").Children<JObject>().FirstOrDefault(u => (string)u["UserName"] == (string)req["UserName"]
                        && Md5(Encoding.UTF8.GetBytes((string)u["Password"])) == ((string)req["Password"] ?? "").ToLower());
                    res["IsOk"] = login != null;
                    res["Sequence"] = login == null ? null : Token(login);
                    return login == null ? Error(res, "001", "用户名或密码错误") : res;
                case "NeedUpdate":
                case "GetUpradeFileList":
                    if (product == null)
                    {
                        return Error(res, "002", "未找到产品[" + code + "]");
                    }
                    string newVer = (string)product["Newver"];
                    bool older = CompareVer((string)req["Ver"], newVer) < 0;
                    res["LatestVer"] = res["NewVer"] = newVer;
                    res["NeedUpdate"] = older;
                    res["MustUpdate"] = older && (bool?)product["Mustupdate"] == true;
                    if (method == "GetUpradeFileList" && !older)
                    {
                        return Error(res, "003", "已是最新版本");
                    }
                    res["FileList"] = Files(code, newVer, CompareVer((string)req["Ver"], "0") > 0);
                    return res;
                case "GetToolProduct":
                    foreach (JProperty list in catalogue.Properties())
                    {
                        res[list.Name] = Since(list.Value, start, "Modifytime");
                    }
                    return res;
                case "UpdateProductUseCount":
                    if (product == null)
                    {
                        return Error(res, "002", "未找到产品[" + code + "]");
                    }
                    res["UseCount"] = product["Usecount"] = (int)product["Usecount"] + 1;
                    Save("catalogue", catalogue);
                    return res;
                case "GetProductAsks":
                    res["ProductAsks"] = new JArray(List("productAsks").Where(a => (string)a["Toolcode"] == (string)req["ToolCode"]));
                    return res;
                case "GetPicUploadInfo":
                    return List("SavePicUploadInfo").Any(p => (long)p["Id"] == (long)req["PicUploadId"]) ? res : Error(res, "02", "未找到图片搬家任务");
                case "AddUserErrorLog":
                    File.AppendAllText(Path.Combine(DataDir, "errors.log"), DateTime.Now + " " + (user == null ? "" : (string)user["UserName"])
                        + " " + req["ErrorTime"] + Environment.NewLine + req["ErrorInfo"] + Environment.NewLine);
                    return res;
            }

            if (method.EndsWith("GetUpdate"))
            {
                // 基础数据：data/base/<名称>.json，没有文件时为空列表
                res["DataList"] = Since(List("base/" + method.Substring(0, method.Length - "GetUpdate".Length)), start, "Modifytime");
                return res;
            }

            // 以下接口需要登录
            if (user == null)
            {
                return Error(res, "100", "未登录或登录已过期");
            }
            string userName = (string)user["UserName"];
            switch (method)
            {
                case "GetUserMsgs":
                    res["MsgList"] = Since(List("msgs").Where(m => (string)m["Receiver"] == userName), start, "CrtDate");
                    return res;
                case "GetUserService":
                    // 订购在服务商处，这里一律答未订购
                    res["LimitsName"] = "未订购";
                    return res;
                case "OnlineConfirm":
                    return res;
                case "UserSortRelGetList":
                    res["UserSortRelList"] = Since(List("UserSortRelUpload").Where(r => (string)r["UserName"] == userName), start, "Modifytime");
                    return res;
                case "UserSortRelUpload":
                case "UploadUserPropertyNameRel":
                case "SavePicUploadInfo":
                    JArray saved = List(method);
                    req.Remove("Sequence");
                    req["Id"] = saved.Count + 1;
                    req["UserName"] = userName;
                    req["Del"] = 0;
                    req["Modifytime"] = DateTime.Now;
                    saved.Add(req);
                    Save(method, saved);
                    return res;
            }
            return Error(res, "404", "未知接口" + method);
        }

        public static JToken Load(string name)
        {
            string file = Path.Combine(DataDir, name + ".json");
            return File.Exists(file) ? JToken.Parse(File.ReadAllText(file)) : null;
        }

        private static JArray List(string name)
        {
            return Load(name) as JArray ?? new JArray();
        }

        private static void Save(string name, JToken data)
        {
            File.WriteAllText(Path.Combine(DataDir, name + ".json"), data.ToString());
        }

        private static JObject Error(JObject res, string code, string message)
        {
            res["IsError"] = true;
            res["IsOk"] = false;
            res["ErrorCode"] = code;
            res["ErrorMessage"] = message;
            return res;
        }

        /// <summary>
        /// start 之后更新的记录（没有时间字段的记录都算）
        /// </summary>
        private static JArray Since(IEnumerable<JToken> items, DateTime start, string timeField)
        {
            return new JArray(items.Where(i => i[timeField] == null || (DateTime)i[timeField] > start));
        }

        /// <summary>
        /// 工具 code 的全部文件，取自 ToolDir(code)，MD5 按文件现在的内容计算；工具箱只取目录顶层的程序文件
        /// （子目录 DB、Tool、Update 和 sysLog.txt、platform.json 是它运行时所存）；已安装的工具（installed）升级时不含
        /// DB/ 下的文件：工具的数据库属于它第一次安装
        /// </summary>
        private static JArray Files(string code, string ver, bool installed)
        {
            JArray files = new JArray();
            string dir = ToolDir(code);
            if (!Directory.Exists(dir))
            {
                return files;
            }
            string[] names = code == ToolBox ? Directory.GetFiles(dir).Where(f => new[] { ".exe", ".dll", ".config", ".pdb" }.Contains(Path.GetExtension(f))).ToArray()
                : Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
            Array.Sort(names, StringComparer.Ordinal);
            foreach (string file in names)
            {
                string relative = file.Substring(dir.Length + 1).Replace('\\', '/');
                if (installed && relative.StartsWith("DB/"))
                {
                    continue;
                }
                byte[] data = File.ReadAllBytes(file);
                files.Add(new JObject
                {
                    ["Name"] = Path.GetFileName(file),
                    ["Path"] = relative.Contains("/") ? relative.Substring(0, relative.LastIndexOf('/')).Replace('/', '\\') : "",
                    ["FilePath"] = "tools/" + code + "/" + relative,
                    ["UuidName"] = Md5(Encoding.UTF8.GetBytes(code + "/" + relative)),
                    ["Md5"] = Md5(data),
                    ["Size"] = data.Length,
                    ["Version"] = ver,
                    ["NeedReg"] = 0
                });
            }
            return files;
        }

        /// <summary>
        /// 登录令牌，由用户名和密码算出
        /// </summary>
        private static string Token(JObject user)
        {
            return Md5(Encoding.UTF8.GetBytes((string)user["UserName"] + ":" + (string)user["Password"]));
        }

        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// 比较版本号，如 "1.00.00" 与 "1.01.00"
        /// </summary>
        private static int CompareVer(string ver1, string ver2)
        {
            int[] a = (ver1 ?? "0").Split('.').Select(int.Parse).ToArray();
            int[] b = (ver2 ?? "0").Split('.').Select(int.Parse).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int diff = (i < a.Length ? a[i] : 0) - (i < b.Length ? b[i] : 0);
                if (diff != 0)
                {
                    return diff;
                }
            }
            return 0;
        }
    }
}
