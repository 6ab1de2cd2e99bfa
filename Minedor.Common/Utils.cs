/*
 * Strips script from user-entered HTML, returning "" for null.
 */
using System;
using System.Text.RegularExpressions;

namespace Minedor.Common
{
    /// <summary>
    /// 通用辅助方法
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 去掉用户输入中的脚本:script 块与标记、标记中的 on... 事件属性、javascript:/vbscript: 地址
        /// </summary>
        public static string ReplaceScript(string str)
        {
            if (str == null)
                return "";
            // The passes repeat until nothing changes, because one removal can join fragments into
            // a new match. Example: "javajavascript:script:" becomes "javascript:" after pass one,
            // "" after pass two, and pass three stops the loop.
            string prev;
            do
            {
                prev = str;
                str = Regex.Replace(str, @"<script[^>]*>.*?</script\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                str = Regex.Replace(str, @"</?script[^>]*>", "", RegexOptions.IgnoreCase);
                // $1 keeps the tag text before the attribute, so "<a href=x onclick='f()'>"
                // becomes "<a href=x>".
                str = Regex.Replace(str, @"(<[^>]*?)[\s/]+on\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]*)", "$1", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, @"(java|vb)script\s*:", "", RegexOptions.IgnoreCase);
            } while (str != prev);
            return str;
        }
    }
}
