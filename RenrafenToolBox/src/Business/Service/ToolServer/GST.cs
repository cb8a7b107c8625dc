/*
 * Measures how alike two strings are by greedy string tiling. CalSimilarity checks and prepares
 * the inputs. CalculateGST then finds the longest unmarked common runs, pass after pass, and
 * stores them as tiles in _titles. GetTitles turns those tiles back into text. The score is twice
 * the number of tiled characters divided by the two lengths together. CalculateGST must run before
 * GetTitles on the same instance, because _titles and _matchs are instance fields that are cleared
 * and refilled on each call.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// GST算法实现类
    /// </summary>
    class GST//Greedy String Tiling
    {
        /// <summary>
        /// 存放最终的结果，共有3个显示，即位置和长度
        /// </summary>
        private class Stats
        {
            /// <summary>
            /// pwd1对应位置
            /// </summary>
            private int _posM;

            /// <summary>
            /// pwd2对应位置
            /// </summary>
            private int _posN;

            /// <summary>
            /// 匹配长度
            /// </summary>
            private int _length;

            /// <summary>
            /// 构造器
            /// </summary>
            /// <param name="posM">pwd1对应位置</param>
            /// <param name="posN">pwd2对应位置</param>
            /// <param name="length">匹配长度</param>
            public Stats(int posM, int posN, int length)
            {
                // A Stats value is one tile: where it starts in each string and how many
                // characters it covers. Nothing changes it after construction.
                _posM = posM;
                _posN = posN;
                _length = length;
            }

            /// <summary>
            /// 获取第一个位置
            /// </summary>
            /// <returns></returns>
            public int GetPosFirst()
            {
                return _posM;
            }

            /// <summary>
            /// 获取第二个位置
            /// </summary>
            /// <returns></returns>
            public int GetPosSecond()
            {
                return _posN;
            }

            /// <summary>
            /// 获取匹配长度
            /// </summary>
            /// <returns></returns>
            public int GetLength()
            {
                return _length;
            }
        }

        /// <summary>
        /// 最小匹配长度，要求至少有两个字符相同才算
        /// </summary>
        private int _MIN_LENGTH = 2;

        /// <summary>
        /// 标记集合：字符串pwd1对应位置集合，已经匹配过的，为true
        /// </summary>
        private ArrayList _titles = new ArrayList();

        /// <summary>
        /// 标记集合：字符串pwd2对应位置集合，已经匹配过的，为true
        /// </summary>
        private ArrayList _matchs = new ArrayList();

        /// <summary>
        /// 算法实现过程。在满足匹配最小长度的情况下，找出可能的匹配，结果保存在_titles
        /// </summary>
        /// <param name="pwd1">字符串1</param>
        /// <param name="pwd2">字符串2</param>
        private void CalculateGST(String pwd1, String pwd2)
        {
            int maxLength = 0;//当前最大公共子串长度
            int sourceLength = pwd1.Length;
            int targetLength = pwd2.Length;

            _titles.Clear();
            _matchs.Clear();

            // sourceMatch and targetMatch hold 1 for each character already covered by a tile and
            // 0 otherwise; every position starts unmarked.
            int[] sourceMatch = new int[sourceLength];
            int[] targetMatch = new int[targetLength];
            for (int i = 0; i < sourceLength; i++)
            {
                sourceMatch[i] = 0;
            }
            for (int j = 0; j < targetLength; j++)
            {
                targetMatch[j] = 0;
            }

            //do（源字符串_MIN_LENGTH个字符组成的子串在目标字符串中的前面未匹配的子串中搜索）
            do
            {
                // The loop repeats while a pass finds a run longer than the minimum. A pass whose
                // longest run equals the minimum, or that finds none, is the last. Each continuing
                // pass marks at least its first candidate, because that candidate's characters
                // were unmarked when it was found, so the loop ends.
                _matchs.Clear();
                // Starting at the minimum keeps runs shorter than _MIN_LENGTH out of _matchs,
                // while a run of exactly that length is still collected.
                maxLength = _MIN_LENGTH;

                //for（在源字符串中找最大公共子串，找出不小于_MIN_LENGTH的）
                for (int i = 0; i < sourceLength; i++)
                {
                    if (sourceMatch[i] == 1)
                        continue;//如果该位置已匹配，则直接进入下一个步骤

                    //for (先判断源字符串中的子串，在目标字符串中是否存在，长度与_MIN_LENGTH相等)
                    for (int j = 0; j < targetLength; j++)
                    {
                        if (targetMatch[j] == 1)
                            continue;//在之前匹配已经完成，则直接进入下一个步骤

                        // k grows while the characters agree and neither side is yet tiled. A run
                        // therefore stops at the first mismatch, at either string's end, or at an
                        // already marked character.
                        int k = 0;
                        //while（进一步寻找子串长度进行比较）
                        while ((i + k < sourceLength) && (j + k < targetLength)
                               && pwd1[i + k] == pwd2[j + k] && sourceMatch[i + k] != 1 && targetMatch[j + k] != 1)
                        {
                            ++k;
                        }

                        //if（对k(当前匹配的子串长度)与maxLength的判断）
                        if (k == maxLength)
                        {
                            _matchs.Add(new Stats(i, j, k));//应该是把不同的公共子符串都存起来				
                        }
                        else if (k > maxLength)
                        {
                            _matchs.Clear();
                            _matchs.Add(new Stats(i, j, k));
                            maxLength = k;//更新最大公共子串的长度
                        }
                    }
                }//for(寻找最大公共子串)

                // Candidates are taken in the order found, by i and then j. Same-length runs from
                // one pass can share characters; only the first of such overlapping runs is kept.
                foreach (Stats stat in _matchs)
                {
                    int posS = stat.GetPosFirst();//取源字符串的位置
                    int posT = stat.GetPosSecond();//取目标字符的位置
                    int max = stat.GetLength();//取匹配的长度
                    // Checks every cell 0..max-1 of the candidate, in both strings, against marks
                    // set earlier in this pass.
                    if (Enumerable.Range(0, max).Any(x => sourceMatch[posS + x] == 1 || targetMatch[posT + x] == 1))
                        continue;//与本轮已记录的匹配重叠，跳过

                    for (int i = 0; i < max; i++)//记录匹配过的字符
                    {
                        sourceMatch[posS + i] = 1;
                        targetMatch[posT + i] = 1;
                    }
                    _titles.Add(stat);//加入匹配结果集
                }
            } while (maxLength != _MIN_LENGTH);
        }

        /// <summary>
        /// 获取相似的字符串
        /// </summary>
        /// <param name="pwd1"></param>
        /// <returns></returns>
        private String GetTitles(String pwd1)
        {
            StringBuilder sb = new StringBuilder();

            foreach (Stats stat in _titles)
            {
                // Tile text is read from the first string only; after case folding, the tile
                // equals the second string's run character for character.
                int pos = stat.GetPosFirst();//取源字符串的offest
                int max = stat.GetLength();//取匹配的长度

                for (int i = 0; i < max; i++)
                {
                    sb.Append(pwd1[pos + i]);
                }
                // A tab follows every tile, so the later Split gives similarStrs an empty last
                // entry. With no tiles, similarStrs holds a single empty entry.
                sb.Append("\t");//添加制表位
            }

            return sb.ToString();
        }

        /// <summary>
        /// 计算相似度的入口方法
        /// </summary>
        /// <param name="pwd1">字符1</param>
        /// <param name="pwd2">字符2</param>
        /// <param name="minLength">GST算法中最小匹配长度</param>
        /// <param name="similarStrs">返回相识字符串数组</param>
        /// <returns></returns>
        public double CalSimilarity(String pwd1, String pwd2, bool isCaseSensitive, int minLength, out string[] similarStrs)
        {
            similarStrs = new string[0];

            // Both-empty is tested before either-empty, so two null or empty strings score 1.0 and
            // one empty side scores 0.0. On these early returns similarStrs stays an empty array.
            if((String.IsNullOrEmpty(pwd1)) && (String.IsNullOrEmpty(pwd2)))//两个同时为空的情况当做相似度为1
                return 1.0;

            if((String.IsNullOrEmpty(pwd1)) || (String.IsNullOrEmpty(pwd2)))//只要有一个为空的情况，相似度都为0
                return 0.0;

            if(pwd1.Length>100 || pwd2.Length>100)//只要有一个长度超过100，相似度都为0
                return 0.0;

            // A non-positive minimum falls back to 2; a minimum of 1 is kept and lets single
            // characters form tiles.
            if (minLength <= 0)
            {
                minLength = 2;
            }

            _MIN_LENGTH = minLength;

            //如果是不区分大小写，则全部转为小写
            String sSource;
            String sTarget;
            if (isCaseSensitive)
            {
                sSource = pwd1;
                sTarget = pwd2;
            }
            else
            {
                // ToLower uses the current culture, and the returned substrings come out in lower
                // case as well.
                sSource = pwd1.ToLower();
                sTarget = pwd2.ToLower();
            }

            CalculateGST(sSource, sTarget);

            int maxValue = 0;
            String[] tmpArray = GetTitles(sSource).Split('\t');
            similarStrs = tmpArray;
            foreach (String str1 in tmpArray)
            {
                maxValue += str1.Length;
            }

            // Example: "abcxyz" and "xyzabc" with minimum 2 give tiles "abc" and "xyz" in one
            // pass, so 2.0 × 6 / 12 = 1.0. "abcd" and "abxd" tile only "ab", so 2.0 × 2 / 8 = 0.5.
            return (2.0 * maxValue / (sSource.Length + sTarget.Length));

        }
    }
}
