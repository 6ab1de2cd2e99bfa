/*
 * Restricts this member page to logged-in users and picks which member sub-page it shows from the
 * u query value. A missing or unknown value falls back to member_userindex.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.BusRule;

namespace Minedor.UICode
{
    public class Member_index : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!isLogin || username == null)
            {
                this.Showerror(2);
            }
        }
        /// <summary>
        /// For example, u=epoint yields member_epoint.aspx, while u=abc or no u at all keeps the
        /// default member_userindex.aspx.
        /// </summary>
        protected string geturl()
        {
            string url = "member_userindex.aspx";
            switch (Request["u"])
            {
                case "msg":
                    url = "member_msgresived.aspx";
                    break;
                case "myask":
                    url = "member_myask.aspx";
                    break;
                case "userinfo":
                    url = "member_userinfo.aspx";
                    break;
                case "myanswer":
                    url = "member_myanswer.aspx";
                    break;
                case "epoint":
                    url = "member_epoint.aspx";
                    break;
            }
            return url;
        }
    }
}
