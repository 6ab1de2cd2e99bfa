/*
 * Signs the user out on a first request by calling LogoutAuthTicket with the cookiepath app
 * setting, then redirects to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class admin_Logout : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected  System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Minedor.Common.FormsAuthHandle.LogoutAuthTicket(System.Configuration.ConfigurationManager.AppSettings["cookiepath"]);
            // Passing true ends the response here, so no page rendering follows the redirect.
            Response.Redirect("login.aspx", true); 
        }
    }
}
