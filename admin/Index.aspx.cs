/*
 * Fills the admin start page's two labels on first load: a greeting with the login name, login
 * count and last login time, and a line with the licensed user name, system version and, when
 * webValidate succeeds, a fixed edition label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Accredit;
using Minedor.BusRule;

public partial class admin_Index : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
            InitData();
    }
    void InitData()
    {
        // Any exception while building the labels is caught and ignored, so the page still renders
        // and the labels keep their markup defaults.
        try
        {
            if (user.Username != "")
            {
                string modelname="";
                if(!webValidate())
                { modelname = ""; } 
                else
                { modelname = "商业版用户";}
                lblAccredit.Text = "<font color='green'><b>" + username + "</b></font>&nbsp;&nbsp;欢迎登陆&nbsp;&nbsp;您已经登陆&nbsp;<font color='red'>" + user.LoginTimes + "</font>&nbsp;次&nbsp;&nbsp;上次登陆时间:<b>" + user.LoginTime.ToString("yyyy-MM-dd HH:mm") + "</b>";
                lblUserInfo.Text = "&nbsp;&nbsp;&nbsp;&nbsp;授权用户:" + Accredit.username + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;系统版本:" + SystemConfig.getVersion() +"&nbsp;&nbsp;&nbsp;&nbsp;"+modelname;
            }
        }
        catch
        {
        }

    }
}
