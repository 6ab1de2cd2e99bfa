/*
 * Serves as a base page that injects startup scripts into the rendered page through
 * ClientScriptManager.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Minedor.ClassLibrary
{
    /// <summary>
    /// 页面基类,提供向客户端注册脚本的方法
    /// </summary>
    public class RPage : Page
    {
        /// <summary>
        /// 在页面中弹出提示信息
        /// </summary>
        protected void RegClientAlert(string message)
        {
            ClientScriptManager cs = this.ClientScript;
            Type csType = this.GetType();
            // The message goes through JavaScriptStringEncode, so quotes or line breaks in it
            // cannot end the alert string. Registering under the fixed key "alert" means a second
            // call in the same request shows no second alert.
            cs.RegisterStartupScript(csType, "alert", "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(message) + "')</script>");
        }

        /// <summary>
        /// 在页面中注册脚本(脚本包含&lt;script&gt;标记)
        /// </summary>
        protected void RegClientScript(string script)
        {
            ClientScriptManager cs = this.ClientScript;
            Type csType = this.GetType();
            // Every call uses the same key "all", so only the first script registered this way in
            // a request is output.
            cs.RegisterStartupScript(csType, "all", script);
        }

        /// <summary>
        /// 以指定的键在页面中注册脚本,同一键只注册一次
        /// </summary>
        protected void RegClientScript(string key, string script)
        {
            ClientScriptManager cs = this.ClientScript;
            Type csType = this.GetType();
            // Scripts with different keys can coexist, and a repeated key is skipped.
            if (!cs.IsStartupScriptRegistered(key))
                cs.RegisterStartupScript(csType, key, script);
        }
    }
}
