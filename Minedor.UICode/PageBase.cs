/*
 * Gives ASP.NET pages, through RPage, the signed-in user, the site paths and a set of shared
 * helpers. The constructor reads the forms-auth user name and login flag and loads the matching
 * User_Mst. It then resolves cookiepath, setuppath and templatePath. Each is read first from
 * Application state; if absent, it comes from appSettings or the default template and is stored
 * back into Application. Derived pages use these fields: icon URLs are prefixed with setuppath,
 * errors redirect to sysinfo.aspx, and admin checks combine the loaded user with the forms-auth
 * user data.
 */
using System;
using System.Collections;
using Minedor.ClassLibrary;
using Minedor.Common;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;
using System.Web;
using System.Configuration;
namespace Minedor.UICode
{
    public class PageBase : RPage
    {
        protected string username = "";
        protected bool isLogin = false;
        protected string appUrl = "";
        protected User_Mst user = new User_Mst();
        protected Minedor.BusRule.SystemConfig config = new SystemConfig();
        protected string templatePath = "/template/";

        /// <summary>
        /// Stays "" when neither Application state nor appSettings holds a non-empty value, so
        /// paths built from it fall back to the site root.
        /// </summary>
        protected string setuppath = "";
        protected string cookiepath = "";
        public PageBase()
        {
            this.username = FormsAuthHandle.GetUsername();
            this.isLogin = FormsAuthHandle.IsAuthUser();
            this.appUrl = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
            // Loaded even for anonymous visitors, where username is empty; CheckAdminLogin relies
            // on user.IsEmpty to reject that case.
            this.user = User_MstFac.GetEntity(this.username);

            if (HttpContext.Current.Application["cookiepath"] != null)
                this.cookiepath = HttpContext.Current.Application["cookiepath"].ToString();
            else
            {
                // A missing or empty setting is not cached, so the lookup repeats on every request
                // until a value exists.
                if (ConfigurationManager.AppSettings["cookiepath"] != null && ConfigurationManager.AppSettings["cookiepath"] != "")
                {
                    cookiepath = ConfigurationManager.AppSettings["cookiepath"];
                    HttpContext.Current.Application["cookiepath"] = cookiepath;
                }
            }
            if (HttpContext.Current.Application["setuppath"] != null)
                this.setuppath = HttpContext.Current.Application["setuppath"].ToString();
            else
            {
                if (ConfigurationManager.AppSettings["setuppath"] != null && ConfigurationManager.AppSettings["setuppath"] != "")
                {
                    setuppath = ConfigurationManager.AppSettings["setuppath"];
                    HttpContext.Current.Application["setuppath"] = setuppath;
                }
            }
            // Must run after setuppath is resolved, because the default path embeds it. The key is
            // shared with UIBase, so the first value cached by either class is reused by both.
            if (HttpContext.Current.Application["templatePath"] != null)
                this.templatePath = HttpContext.Current.Application["templatePath"].ToString();
            else
            {
                this.templatePath = "/template/"+setuppath+ TemplateFac.GetDefaultFloarEntity().TepUrl;
                HttpContext.Current.Application["templatePath"] = this.templatePath;
            }
        }
        protected string getUsesrMsgNoRead()
        {
            // For example, 3 unread messages produce "(3)"; zero or a negative count produces an
            // empty string.
            int count = User_MsgFac.CountUserNoRead(username);
            if (count > 0)
            {
                return "(" + count + ")";
            }
            else
                return "";
        }

     
       

       
    
        protected string getAskStatePic(int state)
        {
            // States 0, 1 and 2 map to the not-approved, asking and solved icons; any other value,
            // including negatives, gets the ended icon.
            if (state == 0)
                return "<img src='/" + setuppath + "images/icn_nopass.gif' alt='未审核通过'>";
            else if (state == 1)
                return "<img src='/" + setuppath + "images/icn_time.gif' alt='提问中'>";
            else if (state == 2)
                return "<img src='/" + setuppath + "images/icn_ok.gif' alt='已解决'>";
            else
                return "<img src='/" + setuppath + "images/icn_cancel.gif' alt='已结束'>";
        }
        protected void Showerror(int errorid)
        {
            try
            {
                // Redirect with endResponse true stops the request. An HttpException, such as when
                // headers have already been sent, is swallowed, and the call then returns
                // normally.
                HttpContext.Current.Response.Redirect("~/sysinfo.aspx?id=" + errorid,true);
            }
            catch (HttpException)
            { }
        }
        protected void Showerror(int errorid, string aid)
        {
            try
            {
                if (aid == null)
                    HttpContext.Current.Response.Redirect("~/sysinfo.aspx?id=" + errorid,true);
                else
                    HttpContext.Current.Response.Redirect("~/sysinfo.aspx?id=" + errorid + "&aid=" + aid,true);
            }
            catch (HttpException)
            { }
        }

        /// <summary>
        /// 显示系统信息,并把返回地址url作为aid带给信息页
        /// </summary>
        protected void ShowerrorRed(int errorid, string url)
        {
            // Encoding keeps characters such as '&' and '=' in the return URL from splitting the
            // query string of the info page.
            Showerror(errorid, HttpUtility.UrlEncode(url));
        }

        /// <summary>
        /// 生成一个编辑框的HTML
        /// </summary>
        /// <param name="name">表单字段名</param>
        /// <param name="toolbar">工具栏(Guest为访客)</param>
        /// <param name="height">高度</param>
        /// <param name="width">宽度</param>
        protected string getEditer(string name, string toolbar, string height, string width)
        {
            return "<textarea name=\"" + name + "\" id=\"" + name + "\" style=\"height:" + height + ";width:" + width + "\"></textarea>";
        }

        /// <summary>
        /// 地址是否在本站:相对地址,或主机与本站相同的http/https地址
        /// </summary>
        protected bool IsLocalUrl(string url)
        {
            Uri target;
            // Backslashes are rejected outright. The URL is resolved against the current request,
            // so a relative path always lands on this host. The result must be http or https and
            // its host must match case-insensitively, so a protocol-relative address naming
            // another host is rejected. A null url throws from Contains.
            return !url.Contains("\\") && Uri.TryCreate(Request.Url, url, out target) && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps) && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        protected void AddonlineMember()
        {
            if (username != "")
            {
                // The online list lives in Application state shared by all requests, so the
                // check-then-add runs under the lock; the finally block always releases it.
                Application.Lock();
                try
                {
                    if (Application["onlinemember"] != null)
                    {
                        // Duplicates are skipped, so each signed-in name appears at most once.
                        if (!((ArrayList)Application["onlinemember"]).Contains(username) && username != "")
                            ((ArrayList)Application["onlinemember"]).Add(username);
                    }
                    else
                    { Application.Add("onlinemember", new ArrayList()); ((ArrayList)Application["onlinemember"]).Add(username); }
                }
                finally
                {
                    Application.UnLock();
                }
            }
        }

        protected bool CheckRight(string right)
        {
            if (CheckAdminLogin())
                return User_RightFac.IsRightByUser(user.Username, right);
            else
                return false;
        }
        protected bool CheckAdminLogin()
        {
            // All checks must pass: a name, an authenticated ticket, a found user, the admin flag,
            // and forms-auth user data equal to "adminlogin".
            if (username == "" || !isLogin || user.IsEmpty)
                return false;
            if (!user.IsAdmin)
                return false;
            if (FormsAuthHandle.GetUserData() == "adminlogin")
            { return true; }
            return false;
        }
    }
}
