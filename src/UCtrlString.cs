/*
 * Provides one substring test, HasString, which treats an empty search word as never found.
 */
using System;

namespace UApplication.General
{
    public class UCtrlString
    {

        /// <summary>
        /// 文字列の中に指定される単語が含まれているか調べる
        /// </summary>
        /// <param name="target">調べたい文</param>
        /// <param name="word">調べる単語</param>
        public static bool HasString(string target, string word)
        {
            // An empty word is rejected first because IndexOf("") returns 0 and would otherwise
            // count as a match.
            if (word == "")
            {
                return false;
            }
            if (target.IndexOf(word) >= 0)
            {
                return true;
            }

            return false;
        }

    }
}
