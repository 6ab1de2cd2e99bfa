/*
 * An ASP.NET page with an empty load handler that exposes the current request's profile and
 * application instance through typed properties.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace Minedor.PortalPage
{
    /// <summary>
    /// The marker interface IRequiresSessionState makes ASP.NET give this page read-write session
    /// access.
    /// </summary>
    public class onError : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected DefaultProfile Profile
        {
            get
            {
                // The cast throws InvalidCastException if the configured profile is not a
                // DefaultProfile.
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
