/*
 * Builds URL paths and physical file paths from the current HttpContext, so these helpers need an
 * active request. The impersonation pair never logs on, which leaves the calling code in its
 * current identity.
 */
using System;
using System.Web;

namespace Minedor.WebCtrlLib
{
    /// <summary>
    /// 文件路径与身份模拟的辅助类（上传控件用）
    /// </summary>
    public class FileClass
    {
        /// <summary>
        /// 取得应用程序的虚拟根路径，以"/"结尾（如"/"、"/minedor/"）
        /// </summary>
        public static string GetApplicationPath()
        {
            // ApplicationPath is "/" at the site root and something like "/app" for a
            // sub-application.
            string appPath = HttpContext.Current.Request.ApplicationPath;
            // Appends the slash only when it is missing, e.g. "/app" becomes "/app/" while "/"
            // stays "/".
            return appPath.EndsWith("/") ? appPath : appPath + "/";
        }

        /// <summary>
        /// 取得虚拟路径对应的物理路径；以"/"开头的为站点根路径，否则相对于应用程序根
        /// </summary>
        /// <param name="url">虚拟路径</param>
        public static string GetPagePath(string url)
        {
            // A relative path is rooted at the application, e.g. "img/a.jpg" under "/app" maps as
            // "/app/img/a.jpg".
            if (!url.StartsWith("/"))
                url = GetApplicationPath() + url;
            return HttpContext.Current.Server.MapPath(url);
        }

        /// <summary>
        /// 以指定的Windows帐号登陆远程计算机（身份模拟）。
        /// 本站运行在Mono/Linux上，无法进行Windows身份模拟，总是返回false，
        /// 调用者据此提示“登陆远程服务器失败”，不在错误的身份下写文件。
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="domain">域或计算机名</param>
        /// <returns>是否登陆成功</returns>
        public bool ImpersonateValidUser(string userName, string password, string domain)
        {
            return false;
        }

        /// <summary>
        /// 取消身份模拟。ImpersonateValidUser从不成功，因此没有需要取消的身份。
        /// </summary>
        public void UndoImpersonation()
        {
        }
    }
}
