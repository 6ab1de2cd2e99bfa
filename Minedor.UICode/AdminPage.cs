/*
 * Base page for admin screens. From its constructor it checks that the visitor is logged in, is an
 * administrator, and carries the adminlogin marker in the forms-authentication user data. Failures
 * are sent to the default page or the error page. checkadminRight repeats these checks and adds a
 * per-right test. The remaining helpers build redirects and read online counters kept in
 * Application state.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Common;
using Minedor.Access;
/// <summary>
///AdminPage 的摘要说明
/// </summary>
namespace Minedor.UICode
{
    public class AdminPage : PageBase

    {
        public AdminPage()
        {
            CheckLogin();
        }
        private void CheckLogin()
        {



            // A missing login is answered by registering a script that alerts and then sends the
            // parent window, or this window, to the site's default page.
            if (username == "" || isLogin == false || user.IsEmpty == true)
                base.RegClientScript("<script>alert('没有登录或登录超时');if(window.parent!=null)window.parent.location='../default.aspx';else window.location='../default.aspx'</script>");
            //验证是否为管理员
            if (user.IsAdmin == false)

                HttpContext.Current.Response.Redirect("~/default.aspx", true);

            //检查是否为管理员的Cookie
            if (FormsAuthHandle.GetUserData() != "adminlogin")
            {
                // The user data must equal the exact string adminlogin. Any other value ends the
                // request through RedirectError.
                RedirectError("管理员未登录.请以管理员身份登录");
            }
           
        }

        /// <summary>
        /// A non-empty msg becomes the query value: "x" gives error.aspx?msg=x, while an empty msg
        /// gives plain error.aspx. Redirect with true ends the response, so callers do not continue
        /// past it.
        /// </summary>
        protected void RedirectError(string msg)
        {
            string backurl = "error.aspx";
            if (msg != "")
                backurl += "?msg=" + msg;
            HttpContext.Current.Response.Redirect(backurl,true);
        }



        /// <summary>
        /// The login checks run again before CheckRight, so the right is tested only after the
        /// admin checks. A missing right redirects to the error page.
        /// </summary>
        protected void checkadminRight(string right)
        {
            CheckLogin();
            if (!CheckRight(right))
            {
                RedirectError("您没有权限访问该页面");
            }
        }

		protected void RedirectLogin(string msg)
        {
            string backurl = "login.aspx";
            if (msg != "")
                backurl += "?msg=" + msg;
            HttpContext.Current.Response.Redirect(backurl, true);
        }

		/// <summary>
        /// 获取当前在线人数,如果没有统计则返回0
        /// </summary>
        /// <returns></returns>
        protected int Getcuronline()
        {
            // A missing onlineuser entry yields 0. Otherwise the entry must hold a boxed int, or
            // the cast throws.
            if (Application["onlineuser"] == null)
            {
                return 0;
            }
            else
                return (int)Application["onlineuser"];
        }
       	/// <summary>
        /// 获取当前在线会员人数,如果没有统计则返回0
        /// </summary>
        /// <returns></returns>
        protected int GetcuronlineMember()
        {
            // onlinemember must hold an ArrayList, and its Count is the number reported.
            if (Application["onlinemember"] == null)
            {
                return 0;
            }
            else
                return ((System.Collections.ArrayList)Application["onlinemember"]).Count;
        }

        protected bool webValidate()
        {
            return true;
        }
   }
}
