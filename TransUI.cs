/*
 * Pages built on this class load their content from a user control named after the request path,
 * inside the default template folder under template/; at render time a site check and the database
 * type decide between normal output and a fixed notice.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web;
using Minedor.BusFacade;
using Minedor.Access;
using Minedor.BusRule;
using System.IO;
/// <summary>
///TransUI 的摘要说明
/// </summary>
public class TransUI : Page
{
    string ConPath = "default";
    string templatePath="template/";

    protected string tempControl = "";
    public TransUI()
	{
        this.Load += new EventHandler(TransUI_Load);
	}

    void TransUI_Load(object sender, EventArgs e)
    {
        try
        {
            // Example: "/news/List.aspx?id=3" becomes "/news/list.aspx", then "/news/list", so
            // ConPath is "list" and the control is "template/<TepUrl>/list.ascx"; a path with no
            // dot makes Substring throw.
            string ConUrl = HttpContext.Current.Request.Url.PathAndQuery.ToLower();//url地址
            if (ConUrl.IndexOf("?") >= 0)
            {
                ConUrl = ConUrl.Substring(0, ConUrl.LastIndexOf("?"));//去掉?后面的值
            }
            ConUrl = ConUrl.Substring(0, ConUrl.LastIndexOf("."));//去掉后缀
            ConPath = ConUrl.Substring(ConUrl.LastIndexOf("/") + 1);
            tempControl = templatePath + Minedor.BusFacade.TemplateFac.GetDefaultFloarEntity().TepUrl + "/" + ConPath + ".ascx";
            this.Page.Controls.Add(this.Page.LoadControl(tempControl));
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    protected override void Render(HtmlTextWriter writer)
    {
        // In the notice case, the page renders into a discarded writer over sb, so only the notice
        // reaches the response.
        if (!commRul.checkWebSite() && Access.getDBType() == 1)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<h2>对不起.您未授权使用正式版本.请您联系购买商业版.</h2>");
            sb.Append("<hr/><br/>");
            sb.Append("<li>联系电话：13800000000</li>");
            sb.Append("<li>业务QQ：10000001</li>");
            StringWriter sw = new StringWriter(sb);
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            writer.Write(sb.ToString());
            base.Render(hw);
            hw.Close();
            sw.Close();
        }
        else
        {
            base.Render(writer);
        }
    }
}
