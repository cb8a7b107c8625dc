/*
 * Turns the text form written by ProcessSycnCmd.ToCommondText back into a command object. Parser
 * takes the name before the first '(' and maps it to an enum value ignoring case, with UNKNOW when
 * nothing matches. It reads key:value pairs between the first '(' and the first ')', and undoes
 * the word markers that escaped the delimiter characters.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 进程同步命令解析器
    /// </summary>
    class ProcessSycnCmdParser
    {
        private static string TryString(string oldStr)
        {
            string newStr = oldStr;
            if (string.IsNullOrEmpty(newStr))
            {
                return newStr;
            }

            // These replacements reverse those in ProcessSycnCmd.TryString, in the same order of
            // markers.
            newStr = newStr.Replace("mylft", "(").Replace("myrit", ")").Replace("mylin", "|").Replace("mycol", ":").Replace("mysim", "'");

            return newStr;
        }
        /// <summary>
        /// 文本串转命令实体对象
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public static ProcessSycnCmd Parser(string commandText)
        {
            //命令初始化
            ProcessSycnCmd cmd = new ProcessSycnCmd();
            // Null or empty text returns a command holding the enum's default value and an empty
            // parameter dictionary.
            if (string.IsNullOrEmpty(commandText))
            {
                return cmd;
            }
            Dictionary<string, string> parms = cmd.CmdParms;

            //进行解析
            string command = null;
            int leftIndex = commandText.IndexOf('(');
            int rightIndex = commandText.IndexOf(')');
            // A leftIndex of -1 (no '(') or 0 (text starts with '(') treats the whole text as the
            // name. For example, "(a:1)" is matched as a name and gives UNKNOW with no parameters.
            if (leftIndex <= 0)
            {//没有参数
                command = commandText;
                cmd.CmdEnum = GetCompareType(command);
            }
            else
            {//解析命令参数
                command = commandText.Substring(0, leftIndex);
                cmd.CmdEnum = ProcessSycnCmdParser.GetCompareType(command);

                // Without a ')' after the '(' the name is kept but no parameters are read, so
                // "X(a:1" gives X with an empty dictionary.
                if (rightIndex > leftIndex)
                {
                    // Example: for "X(a:1|b:2)", leftIndex is 1 and rightIndex is 9, so the
                    // substring starts at 2 with length 7 and parmsStr is "a:1|b:2".
                    string parmsStr = commandText.Substring(leftIndex + 1, rightIndex - leftIndex - 1);
                    if (!string.IsNullOrEmpty(parmsStr))
                    {
                        string[] keyValueArray = parmsStr.Split('|');
                        string[] kv = null;
                        for (int i = 0; i < keyValueArray.Length; i++)
                        {
                            // Empty segments, such as the one between the bars in "a:1||b:2", are
                            // skipped.
                            if (!string.IsNullOrEmpty(keyValueArray[i]))
                            {//解析具体命令参数
                                kv = keyValueArray[i].Split(':');
                                // A segment without ':' becomes a key with an empty value, and
                                // with more than one ':' only the first two pieces are used.
                                // Dictionary.Add throws if a key repeats.
                                if (kv.Length <= 1)
                                {
                                    parms.Add(TryString(kv[0]), "");
                                }
                                else
                                {
                                    parms.Add(TryString(kv[0]), TryString(kv[1]));
                                }
                            }
                        }
                    }
                }
            }
            return cmd;
        }

        private static ProcessSycnCmdEnum GetCompareType(string commandCode)
        {
            if (!string.IsNullOrEmpty(commandCode))
            {
                // The name is trimmed and lower-cased, then compared with each member name
                // lower-cased. The first match is returned, and no match falls through to UNKNOW.
                commandCode = commandCode.ToLower().Trim();
                Array arr = Enum.GetValues(typeof(ProcessSycnCmdEnum));
                foreach (ProcessSycnCmdEnum a in arr)
                {
                    if (commandCode == a.ToString().ToLower())
                    {
                        return a;
                    }
                }
            }
            return ProcessSycnCmdEnum.UNKNOW;
        }
    }
}
