/*
 * Logs a member out: it drops the forms-auth ticket, takes the member's name off the
 * application-wide online list, and redirects. It sends the browser to the "urlto" query value
 * when that value passes the checks, and to the site root otherwise. All of this runs only on the
 * first request, not on postback.
 */
using System;
using Minedor.UICode;
using System.Collections;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Common;
using Minedor.ClassLibrary;

public partial class AjaxPor_member_loginout : PageBase
{
 
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //在线用户列表中删除
             
            string toURL = "/";
            // The target is taken only if it is present, is not member_index.aspx (in any letter
            // case), and is relative. For example, "//host/page" fails IsRelativeUrl, so toURL
            // stays "/".
            if (Request.QueryString["urlto"] != null && Request.QueryString["urlto"].ToLower() != "member_index.aspx" && IsRelativeUrl(Request.QueryString["urlto"]))
            {
                toURL = Request.QueryString["urlto"];
            }
            FormsAuthHandle.LogoutAuthTicket(cookiepath);
            if (FormsAuthHandle.GetUsername() != null && FormsAuthHandle.GetUsername() != "")
            {
                // The online list is one ArrayList shared by all requests, so it is changed under
                // the application lock. The finally block releases the lock even if Remove throws.
                Application.Lock();
                try
                {
                    if (Application["onlinemember"] != null)
                    {
                        ((ArrayList)Application["onlinemember"]).Remove(FormsAuthHandle.GetUsername());
                    }
                    else Application.Add("onlinemember", new ArrayList());
                }
                finally
                {
                    Application.UnLock();
                }
            }        
            Response.Redirect(toURL);
        }
       
    }

    /// <summary>
    /// Returns false for null or empty input and for inputs starting with "//", "/\" or "\".
    /// Anything else must still be a well-formed relative URI.
    /// </summary>
    private static bool IsRelativeUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return false;
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
        return Uri.IsWellFormedUriString(url, UriKind.Relative);
    }

}
