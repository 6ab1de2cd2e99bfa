/*
 * Holds typed application settings for the chkAccredit web service URL, along with the
 * event-argument type its asynchronous CheckAccredit call reports on completion. Settings.Default
 * gives one shared synchronized instance. CheckAccreditCompletedEventArgs holds the raw result
 * array and throws the call's error, if any, before exposing the bool.
 */
namespace Minedor.UICode.Properties
{
    /// <summary>
    /// 应用程序设置:授权检查服务(chkAccredit.Service)的地址,取自配置文件的applicationSettings
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the instance so threads can share the one
        /// object.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.SpecialSetting(System.Configuration.SpecialSetting.WebServiceUrl)]
        [System.Configuration.DefaultSettingValue("")]
        public string Minedor_UICode_chkAccredit_Service
        {
            // The value is read from applicationSettings, and it is "" when the config has no
            // entry.
            get { return (string)this["Minedor_UICode_chkAccredit_Service"]; }
        }
    }
}

namespace Minedor.UICode.chkAccredit
{
    /// <summary>
    /// CheckAccredit异步调用完成的事件参数
    /// </summary>
    public class CheckAccreditCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// Element 0 holds the service's bool result.
        /// </summary>
        private object[] results;

        internal CheckAccreditCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>授权检查的结果</summary>
        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                // RaiseExceptionIfNecessary throws if the call failed or was cancelled, so the
                // cast below runs only for a completed call.
                return (bool)this.results[0];
            }
        }
    }
}
