/*
 * Builds random strings from a caller-supplied alphabet, timestamp-based file names and truncated
 * titles; the first two share one Random instance.
 */
using System;
using System.Text;

namespace Minedor.ClassLibrary.RData
{
    /// <summary>
    /// 字符串辅助类
    /// </summary>
    public class RString
    {
        /// <summary>
        /// A single shared generator is used because Random objects created in quick succession can
        /// get the same seed, and the lock in GetRandomString is needed because Random is not
        /// thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// 从给定字符中随机取出指定长度的字符串(验证码等)
        /// </summary>
        public static string GetRandomString(string chars, int length)
        {
            StringBuilder sb = new StringBuilder(length);
            lock (random)
            {
                for (int i = 0; i < length; i++)
                    sb.Append(chars[random.Next(chars.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 以当前时间生成的长字符串,用作上传文件名
        /// </summary>
        public static string GetDateTimeLongString()
        {
            // The 17 timestamp digits down to the millisecond plus 3 random digits give a
            // 20-character name, and two calls in the same millisecond clash only when their
            // suffixes match.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + GetRandomString("0123456789", 3);
        }

        /// <summary>
        /// 截取标题,超过长度时以...结尾
        /// </summary>
        public static string ShowTitle(string title, int length)
        {
            if (title == null || title.Length <= length)
                return title;
            // For example, "abcdef" with length 4 gives "abcd...", so the result can be up to
            // three characters longer than length.
            return title.Substring(0, length) + "...";
        }
    }
}
