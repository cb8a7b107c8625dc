/*
 * Holds one command sent between processes: an enum value plus string key/value parameters. It
 * turns that command into the text form that the sender stores and the parser reads back. Keys and
 * values are escaped so that the format's delimiter characters inside them cannot split the text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 进程同步命令实体
    /// </summary>
    public class ProcessSycnCmd
    {
        public ProcessSycnCmd()
        {
            // The dictionary is created here so that ToCommondText and the parser can use CmdParms
            // without a null check.
            this.CmdParms = new Dictionary<string, string>();
        }

        #region Props

        /// <summary>
        /// 命令ID，数据库主键
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 命令
        /// </summary>
        public ProcessSycnCmdEnum CmdEnum { get; set; }
        /// <summary>
        /// 命令参数
        /// </summary>
        public Dictionary<string, string> CmdParms { get; set; }

        #endregion

        #region Public Methods

        private static string TryString(string oldStr)
        {
            string newStr = oldStr;
            if (string.IsNullOrEmpty(newStr))
            {
                return newStr;
            }

            // Each delimiter character of the text format is replaced by a word marker, and the
            // parser's TryString reverses the same list, so the two lists must change together.
            newStr = newStr.Replace("(", "mylft").Replace(")", "myrit").Replace("|", "mylin").Replace(":", "mycol").Replace("'", "mysim");

            return newStr;
        }
        /// <summary>
        /// 转换为此命令的文本描述
        /// </summary>
        /// <returns></returns>
        public string ToCommondText()
        {
            // Example: an enum value named X with parameters a=1 and b=2 gives "X(a:1|b:2)", and
            // with no parameters the text is just "X".
            string txt = CmdEnum.ToString();
            if (CmdParms.Count > 0)
            {
                txt += "(";

                foreach (KeyValuePair<string, string> kv in CmdParms)
                {
                    txt = txt + TryString(kv.Key) + ":" + TryString(kv.Value) + "|";
                }

                // Only the separator after the last pair is stripped, because escaping has already
                // replaced any '|' inside keys and values.
                if (txt.EndsWith("|"))
                {
                    txt = txt.TrimEnd('|');
                }

                txt += ")";
            }
            return txt;
        }

        #endregion
    }
}
