/*
 * Finds a longest common subsequence of two strings and a similarity score of twice its length
 * over the sum of both lengths. GetLCS screens out empty or over-long input, optionally lowercases
 * both strings, then calls Initial. Initial loads the strings into the two shared arrays, which
 * GetLCS then reads to fill a dynamic-programming table and walk it back into the result.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    class LCS
    {
        /// <summary>
        /// Each array keeps a placeholder at index 0, so string character i sits at index i,
        /// matching table row or column i.
        /// </summary>
        private char[] _charArrayX = null;
        private char[] _charArrayY = null;
        public LCS()
        {
        }

        /// <summary>
        /// Initial _charArrayX and _charArrayY
        /// </summary>
        private void Initial(string sa, string sb)
        {
            // Null becomes empty, leaving an array that holds only the placeholder.
            if (sa == null) { sa = string.Empty; }
            if (sb == null) { sb = string.Empty; }

            _charArrayX = new char[sa.Length + 1];
            _charArrayX[0] = ' ';
            for (int i = 0; i < sa.Length; i++)
            {
                _charArrayX[i + 1] = sa[i];
            }


            _charArrayY = new char[sb.Length + 1];
            _charArrayY[0] = ' ';
            for (int i = 0; i < sb.Length; i++)
            {
                _charArrayY[i + 1] = sb[i];
            }
        }

        /// <summary>
        /// Return LongestCommonSubstring
        /// </summary>
        public string GetLCS(string sa, string sb, out double similar, bool isCaseSensitive)
        {

            // Both empty counts as identical (1); one empty, or either longer than 100 characters,
            // gives 0 and no table is built.
            similar = 0;
            if (string.IsNullOrEmpty(sa) && string.IsNullOrEmpty(sb))
            {
                similar = 1;
                return string.Empty;
            }
            else if (string.IsNullOrEmpty(sa) || string.IsNullOrEmpty(sb))
            {
                similar = 0;
                return string.Empty;
            }
            else if (sa.Length > 100 || sb.Length > 100)
            {
                similar = 0;
                return string.Empty;
            }

            string sa1 = null;
            string sb1 = null;
            if (isCaseSensitive)
            {
                sa1 = sa;
                sb1 = sb;
            }
            else
            {
                sa1 = sa.ToLower();
                sb1 = sb.ToLower();
            }

            Initial(sa1, sb1);

            int i;

            int j;

            // Row 0 and column 0 stay zero as base cases; cell [i,j] holds the subsequence length
            // for the first i characters of X and first j of Y.
            int[,] intArrayC = new int[_charArrayX.Length + 1, _charArrayY.Length + 1];

            for (i = 1; i < _charArrayX.Length; i++)
            {
                for (j = 1; j < _charArrayY.Length; j++)
                {
                    if (_charArrayX[i] == _charArrayY[j])
                    {
                        intArrayC[i, j] = intArrayC[i - 1, j - 1] + 1;
                    }
                    else
                    {
                        intArrayC[i, j] = Max(intArrayC[i - 1, j], intArrayC[i, j - 1]);
                    }

                }
            }


            string LCS = "";
            //Start from array[length,length] back to array[0,0]
            int m = _charArrayX.Length - 1;
            int n = _charArrayY.Length - 1;

            //Let's find the string!
            while (m >= 1 && n >= 1)
            {
                if (_charArrayX[m] == _charArrayY[n]) //if sequence same,[-1,-1(cross)]
                {
                    LCS = _charArrayX[m] + LCS;
                    m--;
                    n--;
                }
                else
                {
                    // Ties drop a character from Y; for "abc" and "acb" the walk collects "c",
                    // then "a", giving "ac".
                    if (intArrayC[m - 1, n] > intArrayC[m, n - 1]) m--;
                    else n--;
                }
            }
            // For "abc" and "acb": 2.0 * 2 / (3 + 3) ≈ 0.667.
            similar = (2.0 * LCS.Length) / (sa1.Length + sb1.Length);
            return LCS;
        }

        private int Max(int m, int n)
        {
            if (m > n)
            {
                return m;
            }
            else
            {
                return n;
            }
        }
    }
}
