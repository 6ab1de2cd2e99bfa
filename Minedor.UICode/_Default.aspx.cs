/*
 * Serves the home page from a static ~/index.html snapshot when RefrushDefaultTime is above zero.
 * Anonymous first requests go to that file unless the application-wide timestamp in
 * Application["pageindextime"] is older than the configured minutes or the file is missing. In
 * those cases isrefush is set and Render saves the page output as the new snapshot, writes it to
 * the response, then redirects to it.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using Minedor.BusRule;

namespace Minedor.UICode
{
    public class _Default : UIBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Logged-in users and postbacks always get the page rendered normally.
            if (config.RefrushDefaultTime > 0 && !isLogin && !IsPostBack)
            {
                if (Application["pageindextime"] == null)
                {
                    isrefush = true;
                    Application["pageindextime"] = DateTime.Now;
                }
                else
                {
                    // The stamp is turned into text and parsed back. With RefrushDefaultTime 10
                    // and a stamp 12 minutes old, the page is regenerated and the stamp resets to
                    // now.
                    TimeSpan ts = DateTime.Now.Subtract(DateTime.Parse(Application["pageindextime"].ToString()));
                    if (ts.TotalMinutes > config.RefrushDefaultTime)
                    {
                        isrefush = true;
                        Application["pageindextime"] = DateTime.Now;
                    }
                }

                // A missing snapshot forces regeneration whatever the timestamp says.
                if (!File.Exists(Server.MapPath("~/index.html")))
                {
                    isrefush = true;
                }
                if (!isrefush)
                {
                    Response.Redirect("~/index.html");
                }
            }
        }


        protected override void Render(HtmlTextWriter writer)
        {
            if (isrefush && config.RefrushDefaultTime > 0)
            {
                StringBuilder sbHTML = new StringBuilder();
                System.IO.StringWriter tw = new System.IO.StringWriter(sbHTML);
                HtmlTextWriter hw = new HtmlTextWriter(tw);
                // Renders the page into an in-memory buffer instead of the response, so the same
                // HTML can go to the file and to the client.
                base.Render(hw);

                Encoding encoding;
                // The "charset" app setting picks the file encoding; GB2312 is used when it is
                // absent.
                if (ConfigurationManager.AppSettings["charset"]!=null)
                    encoding = Encoding.GetEncoding(ConfigurationManager.AppSettings["charset"]);
                else
                    encoding = Encoding.GetEncoding("GB2312");

                // The application lock makes concurrent regenerations write the file one at a
                // time, and the false argument overwrites the file rather than appending.
                Application.Lock();
                try
                {
                    StreamWriter streamWriter = new StreamWriter(Server.MapPath("~/index.html"), false, encoding);

                    streamWriter.Write(sbHTML.ToString());

                    streamWriter.Flush();
                    streamWriter.Close();
                }
                finally
                {
                    Application.UnLock();
                }
                writer.Write(sbHTML.ToString());
                hw.Close();
                tw.Close();
                Response.Redirect("~/index.html");
            }
            else
            {
                base.Render(writer);
            }
        }

        /// <summary>
        /// Calls the inherited head overload with the home-page title and empty remaining
        /// arguments.
        /// </summary>
        protected string head()
        {
            return head("首页", "", "", "");
        }

        /// <summary>
        /// Per-request flag, set in Page_Load and read in Render, which runs later in the page
        /// lifecycle.
        /// </summary>
        private bool isrefush = false;
    }
}
