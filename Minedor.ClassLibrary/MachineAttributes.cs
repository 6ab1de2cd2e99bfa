using System;

namespace Minedor.ClassLibrary
{
    /// <summary>
    /// 服务器信息(由 RWeb.GetMachineAttributes 取得)
    /// </summary>
    public class MachineAttributes
    {
        /// <summary>服务器名称</summary>
        public string Name { get; set; }
        /// <summary>服务器IP</summary>
        public string IP { get; set; }
        /// <summary>服务器域名</summary>
        public string Host { get; set; }
        /// <summary>服务器端口</summary>
        public string Port { get; set; }
        /// <summary>协议</summary>
        public string Protocol { get; set; }
        /// <summary>Web服务器软件(IIS版本)</summary>
        public string IIS { get; set; }
        /// <summary>操作系统</summary>
        public string OS { get; set; }
        /// <summary>.NET运行库版本</summary>
        public string VSVersion { get; set; }
        /// <summary>脚本超时时间</summary>
        public string ScriptOutTime { get; set; }
        /// <summary>服务器时区</summary>
        public string DateTimeArea { get; set; }
        /// <summary>CPU数量</summary>
        public string CPU_Num { get; set; }
        /// <summary>CPU类型</summary>
        public string CPU_Type { get; set; }
        /// <summary>系统内存</summary>
        public string SystemMemory { get; set; }
        /// <summary>ASP.NET进程占用内存</summary>
        public string AspNetMemory { get; set; }
        /// <summary>ASP.NET进程开始时间</summary>
        public string AppStartTime { get; set; }
        /// <summary>系统已运行时间</summary>
        public string RunTime { get; set; }
    }
}
