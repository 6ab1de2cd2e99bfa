/*
 * Writes, reads and clears the forms-authentication cookie for the current request.
 * CreateAuthTicket encrypts a ticket into the cookie named by FormsAuthentication.FormsCookieName.
 * GetUsername, GetUserData and IsAuthUser all read through GetTicket, which decrypts that cookie
 * from the request and yields null when it is missing, unreadable or expired. LogoutAuthTicket
 * replaces it with an empty, already expired cookie. Create and logout must be given the same
 * cookie path, because a browser only replaces a cookie with the same name and path.
 */
using System;
using System.Web;
using System.Web.Security;

namespace Minedor.Common
{
    /// <summary>
    /// 表单验证(Forms Authentication)票据的写入、读取与注销。
    /// 票据放在 FormsAuthentication.FormsCookieName 的Cookie中(web.config 的 forms name)
    /// </summary>
    public class FormsAuthHandle
    {
        /// <summary>
        /// 写入登录票据
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="userData">用户数据,管理员登录时为"adminlogin"</param>
        /// <param name="expiration">有效分钟数,0为浏览器关闭即失效</param>
        /// <param name="cookiePath">Cookie路径</param>
        public static void CreateAuthTicket(string username, string userData, int expiration, string cookiePath)
        {
            // A positive expiration such as 30 makes a persistent ticket and cookie that expire 30
            // minutes from now. Zero or a negative value gives the ticket the configured forms
            // timeout and leaves the cookie without Expires, so it lasts only for the browser
            // session.
            bool persistent = expiration > 0;
            DateTime expires = persistent ? DateTime.Now.AddMinutes(expiration) : DateTime.Now.Add(FormsAuthentication.Timeout);
            if (cookiePath == null || cookiePath == "")
                cookiePath = FormsAuthentication.FormsCookiePath;
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, username, DateTime.Now, expires, persistent, userData, cookiePath);
            HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket));
            cookie.Path = cookiePath;
            if (persistent)
                cookie.Expires = expires;
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 取得当前登录的用户名,未登录时返回""
        /// </summary>
        public static string GetUsername()
        {
            FormsAuthenticationTicket ticket = GetTicket();
            return ticket == null ? "" : ticket.Name;
        }

        /// <summary>
        /// 取得登录票据中的用户数据,未登录时返回""
        /// </summary>
        public static string GetUserData()
        {
            FormsAuthenticationTicket ticket = GetTicket();
            return ticket == null ? "" : ticket.UserData;
        }

        /// <summary>
        /// 是否已登录(有未过期的登录票据)
        /// </summary>
        public static bool IsAuthUser()
        {
            return GetTicket() != null;
        }

        /// <summary>
        /// 注销:使指定路径下的登录Cookie过期
        /// </summary>
        public static void LogoutAuthTicket(string cookiePath)
        {
            if (cookiePath == null || cookiePath == "")
                cookiePath = FormsAuthentication.FormsCookiePath;
            // An empty value with an Expires date a year in the past makes the browser delete its
            // copy of the login cookie on this path.
            HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, "");
            cookie.Path = cookiePath;
            cookie.Expires = DateTime.Now.AddYears(-1);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 从请求的Cookie中解出未过期的登录票据,没有时返回null
        /// </summary>
        private static FormsAuthenticationTicket GetTicket()
        {
            HttpContext context = HttpContext.Current;
            // Without a current HTTP context, for example on a background thread, the user counts
            // as not logged in.
            if (context == null)
                return null;
            HttpCookie cookie = context.Request.Cookies[FormsAuthentication.FormsCookieName];
            if (cookie == null || cookie.Value == null || cookie.Value == "")
                return null;
            try
            {
                // Decrypt throws on a tampered or malformed value, and the catch turns that into
                // "not logged in". This class never renews the ticket, so Expired ends the login
                // at the time fixed when the ticket was created.
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);
                if (ticket == null || ticket.Expired)
                    return null;
                return ticket;
            }
            catch
            {
                return null;
            }
        }
    }
}
