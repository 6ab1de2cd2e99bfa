/*
 * Answers an AJAX request on first load with an AjaxXML reply; the "act" value picks the handler,
 * and "adver" sends the advert fetched by adverid and catid back to the objspan target.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Common;
using System.Text;
public partial class AjaxPor_ajax : Minedor.UICode.PageBase
{
    private AjaxXML axml;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            axml = new AjaxXML();

            // Encoding is replaced only when a "charset" setting exists; otherwise AjaxXML keeps
            // its own default.
            if (System.Configuration.ConfigurationManager.AppSettings["charset"] != null)
            {
                axml.Encoding = System.Configuration.ConfigurationManager.AppSettings["charset"];
            }
            switch (Request["act"])
            {
                case "adver":
                    axml.Re(Request["objspan"], AdverAreaFac.GetAdver(Request["adverid"], Request["catid"]));
                    break;
                // A missing or unknown act sends no reply.
                default:
                    break;
            }

        }

    }
}
