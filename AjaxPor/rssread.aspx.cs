/*
 * Reads the RSS feed named by rssurl and replies through AjaxXML to the objspan target, with HTML
 * built from num items or "no data" when reading fails.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Common;
using System.Text;
public partial class AjaxPor_rssread : Minedor.UICode.PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string rssurl = "";
        // num stays 10 when absent or blank; a non-numeric value makes int.Parse throw.
        int num = 10;
        if (Request["num"] != null && Request["num"].Trim() != "")
            num = int.Parse(Request["num"]);
        if (Request["rssurl"] != null && Request["rssurl"].Trim() != "")
            rssurl = Request["rssurl"];
        RssRead rss = new RssRead(rssurl);
        AjaxXML axml = new AjaxXML();
        try
        {
            // A missing key returns null without throwing, so the UTF-8 fallback applies only when
            // reading configuration fails.
            axml.Encoding = System.Configuration.ConfigurationManager.AppSettings["charset"];
        }
        catch
        {
            axml.Encoding = "UTF-8";
        }
        if (rss.Read())
        {
            axml.Re(Request["objspan"], rss.ConvertToHTML(num));
        }
        else
            axml.Re(Request["objspan"], "no data");

    }
}
