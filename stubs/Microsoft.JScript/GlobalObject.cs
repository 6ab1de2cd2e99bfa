// Stand-in for Microsoft.JScript.GlobalObject of the .NET Framework's Microsoft.JScript.dll (JScript .NET), which Mono
// does not ship: only escape and unescape, with JavaScript's semantics, as the search pages use them for the search word.
using System;
using System.Text;

namespace Microsoft.JScript
{
    /// <summary>
    /// JavaScript的全局函数
    /// </summary>
    public class GlobalObject
    {
        // escape不编码的字符
        private const string Unescaped = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789@*_+-./";

        /// <summary>
        /// JavaScript的escape：字符码小于256的编码为%XX，其余编码为%uXXXX
        /// </summary>
        public static string escape(object @string)
        {
            // Any value other than null goes through its .NET ToString, so a bool comes out as
            // "True", where JavaScript's own string conversion gives "true".
            string str = ToJSString(@string);
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (Unescaped.IndexOf(c) >= 0)
                    sb.Append(c);
                else if (c < 256)
                    sb.Append('%').Append(((int)c).ToString("X2"));
                else
                    sb.Append("%u").Append(((int)c).ToString("X4"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// JavaScript的unescape：还原%XX与%uXXXX，其它字符原样保留
        /// </summary>
        public static string unescape(object @string)
        {
            string str = ToJSString(@string);
            StringBuilder sb = new StringBuilder(str.Length);
            int i = 0;
            while (i < str.Length)
            {
                char c = str[i];
                if (c == '%')
                {
                    if (i + 6 <= str.Length && str[i + 1] == 'u' && IsHex(str, i + 2, 4))
                    {
                        sb.Append((char)Convert.ToInt32(str.Substring(i + 2, 4), 16));
                        i += 6;
                        continue;
                    }
                    if (i + 3 <= str.Length && IsHex(str, i + 1, 2))
                    {
                        sb.Append((char)Convert.ToInt32(str.Substring(i + 1, 2), 16));
                        i += 3;
                        continue;
                    }
                }
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }

        // JavaScript把参数转为字符串：undefined/null 为 "undefined"
        private static string ToJSString(object value)
        {
            return value == null ? "undefined" : value.ToString();
        }

        private static bool IsHex(string s, int start, int length)
        {
            for (int i = start; i < start + length; i++)
            {
                if (Uri.IsHexDigit(s[i]) == false)
                    return false;
            }
            return true;
        }
    }
}
