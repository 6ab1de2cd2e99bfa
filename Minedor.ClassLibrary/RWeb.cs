/*
 * Fills a MachineAttributes snapshot from the current request's server variables, the runtime
 * environment and the current process, and turns each value into display text. The CPU model and
 * total memory come from GetProcInfo, which scans /proc files and returns an empty string when the
 * file or entry is absent; the caller then falls back to other sources or shows the raw text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;

namespace Minedor.ClassLibrary
{
    /// <summary>
    /// Web服务器辅助类
    /// </summary>
    public class RWeb
    {
        /// <summary>
        /// 取得服务器信息(当前请求的服务器变量、运行环境、当前进程)
        /// </summary>
        public static MachineAttributes GetMachineAttributes()
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            Process process = Process.GetCurrentProcess();
            MachineAttributes ma = new MachineAttributes();

            ma.Name = context.Server.MachineName;
            ma.IP = request.ServerVariables["LOCAL_ADDR"];
            ma.Host = request.ServerVariables["SERVER_NAME"];
            ma.Port = request.ServerVariables["SERVER_PORT"];
            ma.Protocol = request.ServerVariables["SERVER_PROTOCOL"];
            ma.IIS = request.ServerVariables["SERVER_SOFTWARE"];
            ma.OS = Environment.OSVersion.ToString();
            ma.VSVersion = Environment.Version.ToString();
            ma.ScriptOutTime = context.Server.ScriptTimeout + "秒";

            TimeSpan offset = TimeZoneInfo.Local.BaseUtcOffset;
            // The TimeSpan custom format drops the sign, so it is added separately: an offset of
            // +8 hours gives "UTC+08:00" and one of -5 hours gives "UTC-05:00".
            ma.DateTimeArea = "UTC" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm") + " (" + TimeZoneInfo.Local.Id + ")";

            ma.CPU_Num = Environment.ProcessorCount.ToString();
            ma.CPU_Type = GetProcInfo("/proc/cpuinfo", "model name");
            if (ma.CPU_Type == "")
                ma.CPU_Type = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? RuntimeInformation.OSArchitecture.ToString();

            string memTotal = GetProcInfo("/proc/meminfo", "MemTotal");
            long kb;
            // A meminfo value such as "16384000 kB" parses to 16384000 and becomes "16000M";
            // anything that does not parse, including the result for a missing file, is shown as
            // read.
            if (long.TryParse(memTotal.Replace("kB", "").Trim(), out kb))
                ma.SystemMemory = (kb / 1024) + "M";
            else
                ma.SystemMemory = memTotal;

            ma.AspNetMemory = (process.WorkingSet64 / 1024 / 1024) + "M";
            ma.AppStartTime = process.StartTime.ToString();

            // The cast to uint turns TickCount's negative values after about 24.9 days into their
            // unsigned count, which stretches the usable range to about 49.7 days; for example,
            // 90061000 ms shows as 1天1小时1分钟.
            TimeSpan up = TimeSpan.FromMilliseconds((uint)Environment.TickCount);
            ma.RunTime = up.Days + "天" + up.Hours + "小时" + up.Minutes + "分钟";
            return ma;
        }

        /// <summary>
        /// 从 /proc 下的文件中读出"名称 : 值"一行的值,没有时返回""
        /// </summary>
        private static string GetProcInfo(string file, string name)
        {
            if (!File.Exists(file))
                return "";
            foreach (string line in File.ReadAllLines(file))
            {
                int i = line.IndexOf(':');
                // The check i > 0 skips lines with no colon or an empty name, and the first line
                // whose trimmed name matches is returned, so on multi-core machines the first
                // "model name" entry is used.
                if (i > 0 && line.Substring(0, i).Trim() == name)
                    return line.Substring(i + 1).Trim();
            }
            return "";
        }
    }
}
