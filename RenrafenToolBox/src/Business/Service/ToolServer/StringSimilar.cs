/*
 * Measures how alike two strings are with the restricted Damerau-Levenshtein distance.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 字符串相似度（Damerau-Levenshtein 编辑距离）
    /// </summary>
    class StringSimilar
    {
        /// <summary>
        /// 返回编辑距离，similar为相似度：1减去距离与较长字符串长度之比
        /// </summary>
        public static int DamerauLevenshteinDistance(string sa, string sb, out double similar, bool isCaseSensitive)
        {
            // Null strings count as empty.
            sa = sa ?? string.Empty;
            sb = sb ?? string.Empty;
            if (!isCaseSensitive)
            {
                // ToLower uses the current culture.
                sa = sa.ToLower();
                sb = sb.ToLower();
            }
            // The full (length+1)×(length+1) table is kept in memory. Row 0 and column 0 hold the
            // cost of building a prefix from nothing by insertions or deletions.
            int[,] d = new int[sa.Length + 1, sb.Length + 1];
            for (int i = 0; i <= sa.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= sb.Length; j++) d[0, j] = j;
            for (int i = 1; i <= sa.Length; i++)
            {
                for (int j = 1; j <= sb.Length; j++)
                {
                    int cost = sa[i - 1] == sb[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    // An adjacent swap counts as one edit, but a swapped pair is never edited
                    // again, so "ca" to "abc" costs 3, not 2. For "abc" and "acb", d[3,3] = d[1,1]
                    // + 1 = 1.
                    if (i > 1 && j > 1 && sa[i - 1] == sb[j - 2] && sa[i - 2] == sb[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + cost);
                    }
                }
            }
            int maxLength = Math.Max(sa.Length, sb.Length);
            // Two empty strings give a similarity of 1. "abc" against "acb" gives distance 1 and
            // similarity 1 − 1/3 ≈ 0.667.
            similar = maxLength == 0 ? 1 : 1 - d[sa.Length, sb.Length] * 1.0 / maxLength;
            return d[sa.Length, sb.Length];
        }
    }
}
