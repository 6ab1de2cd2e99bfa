// Part of the stand-in for the outside data-access framework Websharp.Data (not in the repo): rewrites in the SQL
// text what SQLite does not take while SQL Server and Jet do. The project's own SQL stays as it is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Websharp.Data
{
    /// <summary>
    /// 把 SQL Server/Jet 的写法改成 SQLite 能执行的写法：
    /// SELECT [DISTINCT] TOP n、数字或 true/false 紧接关键字（0and）、Access 的 #日期#、len()、
    /// 以及代码用到的日期函数（DATEADD/GETDATE、DATEPART、DateSerial）。
    /// 字符串 '...'（'' 为转义）和 [方括号名] 不改。
    /// </summary>
    internal static class SqliteSql
    {
        // 先把字符串和方括号名换成 \u0001序号\u0002，改写后再换回
        private static readonly Regex Masked = new Regex("\u0001(\\d+)\u0002");
        private const string Balanced = @"(?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))";
        private const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly Regex DateLiteral = new Regex("#([^#\u0001\u0002]+)#");
        private static readonly Regex GetDate = new Regex(@"\bgetdate\s*\(\s*\)", IC);
        private static readonly Regex DateAdd = new Regex(@"\bdateadd\s*\(\s*(day)\s*,([^,()]+),(" + Balanced + @")\)", IC);
        private static readonly Regex DatePart = new Regex(@"\bdatepart\s*\(\s*(month|week)\s*,(" + Balanced + @")\)", IC);
        private static readonly Regex DateSerial = new Regex(@"\bDateSerial\s*\(\s*Year\s*\(\s*Date\s*\(\s*\)\s*\)\s*,\s*Month\s*\(\s*Date\s*\(\s*\)\s*\)\s*(?:([+-])\s*(\d+)\s*)?,\s*(\d+)\s*\)", IC);
        private static readonly Regex Len = new Regex(@"\blen(\s*\()", IC);
        private static readonly Regex Glued = new Regex(@"(?<=[=<>(,\s+-])(\d+(?:\.\d+)?|true|false)(?=(?:and|or|order|group|having|union|limit)\b)", IC);
        private static readonly Regex Top = new Regex(@"\G(select(?:\s+distinct)?)\s+top\s+(\d+)\b", IC);

        /// <summary>
        /// 改写一条 SQL
        /// </summary>
        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            List<string> parts = new List<string>();
            string s = Mask(sql, parts);

            // #2008-1-1 0:00:00# → '2008-01-01 00:00:00'（文本由当前区域的 DateTime.ToString() 得来）
            s = DateLiteral.Replace(s, delegate(Match m)
            {
                DateTime d;
                if (!DateTime.TryParse(m.Groups[1].Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                    && !DateTime.TryParse(m.Groups[1].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    return m.Value;
                return Mask("'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'", parts);
            });
            // GETDATE( ) → datetime('now','localtime')
            s = GetDate.Replace(s, delegate(Match m) { return Mask("datetime('now','localtime')", parts); });
            // DATEADD(day,N,x) → datetime(x,(N)||' days')
            s = DateAdd.Replace(s, delegate(Match m)
            {
                return "datetime(" + m.Groups[3].Value + ",(" + m.Groups[2].Value.Trim() + ")||" + Mask("' " + m.Groups[1].Value.ToLowerInvariant() + "s'", parts) + ")";
            });
            // DATEPART(month,x) → CAST(strftime('%m',x) AS INT)；week 用 %W
            s = DatePart.Replace(s, delegate(Match m)
            {
                string f = m.Groups[1].Value.ToLowerInvariant() == "month" ? "'%m'" : "'%W'";
                return "CAST(strftime(" + Mask(f, parts) + "," + m.Groups[2].Value + ") AS INT)";
            });
            // DateSerial(Year(Date()),Month(Date())-1,1) → date('now','localtime','start of month','-1 months')
            s = DateSerial.Replace(s, delegate(Match m)
            {
                string r = "date('now','localtime','start of month'";
                if (m.Groups[2].Success && m.Groups[2].Value.TrimStart('0') != "")
                    r += ",'" + m.Groups[1].Value + m.Groups[2].Value + " months'";
                int day = int.Parse(m.Groups[3].Value);
                if (day != 1)
                    r += ",'" + (day - 1).ToString("+0;-0") + " days'";
                return Mask(r + ")", parts);
            });
            // len( → length(
            s = Len.Replace(s, "length$1");
            // IsBest=0and → IsBest=0 and
            s = Glued.Replace(s, "$1 ");
            // SQLite has LIMIT instead of TOP, and LIMIT goes at the end of its SELECT, so a
            // nested limit lands before the parenthesis that closes its level: select top 5 a from
            // (select top 10 b from t) becomes select a from (select b from t LIMIT 10) LIMIT 5.
            s = MoveTop(s);

            return Masked.Replace(s, delegate(Match m) { return parts[int.Parse(m.Groups[1].Value)]; });
        }

        /// <summary>
        /// 把 '...'（含 '' 转义）和 [..] 换成占位符，原文存入 parts
        /// </summary>
        private static string Mask(string sql, List<string> parts)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c != '\'' && c != '[')
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                int j = i + 1;
                if (c == '[')
                {
                    while (j < sql.Length && sql[j] != ']') j++;
                }
                else
                {
                    while (j < sql.Length && !(sql[j] == '\'' && (j + 1 >= sql.Length || sql[j + 1] != '\''))) j += sql[j] == '\'' ? 2 : 1;
                }
                j = Math.Min(j + 1, sql.Length);
                sb.Append('\u0001').Append(parts.Count).Append('\u0002');
                parts.Add(sql.Substring(i, j - i));
                i = j;
            }
            return sb.ToString();
        }

        /// <summary>
        /// SELECT [DISTINCT] TOP n ... → SELECT [DISTINCT] ... LIMIT n：
        /// LIMIT 放在这个 SELECT 的末尾，即关闭它这一层括号的 ')' 之前，或整条语句的末尾（含嵌套的分页语句）
        /// </summary>
        private static string MoveTop(string s)
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, string> limits = new Dictionary<int, string>();
            int depth = 0;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    string n;
                    if (limits.TryGetValue(depth, out n))
                    {
                        sb.Append(" LIMIT ").Append(n);
                        limits.Remove(depth);
                    }
                    depth--;
                }
                else if ((c == 's' || c == 'S') && (i == 0 || !(char.IsLetterOrDigit(s[i - 1]) || s[i - 1] == '_')))
                {
                    Match m = Top.Match(s, i);
                    if (m.Success)
                    {
                        sb.Append(m.Groups[1].Value);
                        limits[depth] = m.Groups[2].Value;
                        i += m.Length;
                        continue;
                    }
                }
                sb.Append(c);
                i++;
            }
            string last;
            if (limits.TryGetValue(0, out last))
            {
                sb.Insert(sb.ToString().TrimEnd(' ', '\t', '\r', '\n', ';').Length, " LIMIT " + last);
            }
            return sb.ToString();
        }
    }
}
