/*
 * Runs the admin sign-in page. A first visit checks whether the forms-authentication ticket
 * carries the "adminlogin" user data; if so it shows the greeting view and sends the browser to
 * index.aspx, otherwise it shows the login view with a captcha image. A login click compares the
 * typed code with Session["ValidNum"], then passes the credentials to User_MstRul.CheckLogin. On
 * "ok" it issues the ticket with the same "adminlogin" data that the first-visit check reads back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusRule;
using Minedor.UICode;
using Minedor.ClassLibrary;
using Minedor.Common;
using Minedor.BusFacade;
using Minedor.Entity;

public partial class admin_Login : PageBase
{
    /// <summary>
    /// 页面载入
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; on postbacks the click handlers set the view and labels.
        if (!IsPostBack)
        {
            InitData();
            Label1.Text = SystemConfig.getVersion();
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        //检查登陆状态
        if (FormsAuthHandle.GetUserData() == "adminlogin")
        {
            // View index 1 is the greeting panel and index 0 the login form.
            mvLogin.ActiveViewIndex = 1;          
            lblMsg.Text = "您好:<b><font color='red'>" + this.username + "</font></b><br>您已经登陆成功!";
            // The script waits 500 ms, then loads index.aspx into the parent window so the whole
            // frame set leaves the login page.
            RegClientScript("success", "<script language='javascript'>"
            +"setTimeout('goTotopFrame();',500);"
            +"function goTotopFrame(){"
            +"if(window.parent!= null){"
            +"window.parent.location.href = 'index.aspx';"
            +"}else {"
            +"window.location.replace('index.aspx');"
            +"}"
            +"}"
            +"</script>");
        }
        else
        {
            imgValidNum.ImageUrl = "../RandomImg.aspx";  //验证码
            mvLogin.ActiveViewIndex = 0;
            string msg = "您还未登陆";
            if (Request.QueryString["msg"] != null)
                msg = HttpUtility.HtmlEncode(Request.QueryString["msg"].ToString());
            lblMsg.Text = msg;
        }
    }
    protected void ibtnLogin_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["ValidNum"] == null)
        {
            // Passing true ends the request here, so the comparison below never sees a null
            // session value.
            Response.Redirect(Request.RawUrl, true);	//失去session的情况，close browser改变了session
        }
        if (txtValidNum.Text.Trim() != Session["ValidNum"].ToString())
        {
            imgValidNum.ImageUrl = "../RandomImg.aspx";
            RegClientAlert("验证码错误");
            txtValidNum.Text = "";
        }
        else
        {
            string result = "ok";
            string username = this.txtUsername.Text.Trim().ToString();
            string t4 = this.txtPassword.Text.Trim();

            //清空session
            Session["ValidNum"] = null;

            // The code was cleared just above, before the credential check, so each captcha value
            // serves one attempt whatever the result.
            User_MstRul pw = new User_MstRul();
            // CheckLogin returns "ok" on success; any other string is an error text shown to the
            // user as it is.
            result = pw.CheckLogin(username, t4);
            if (result == "ok")
            {
                user = User_MstFac.GetEntity(username);
                LogRul.WriteLog("管理员" + username + "登陆成功", 0);
                // The "adminlogin" user data is the value InitData tests on later visits.
                FormsAuthHandle.CreateAuthTicket(username, "adminlogin", 0, cookiepath);
                mvLogin.ActiveViewIndex = 1;
                lblMsg.Text = "您好:<b><font color='red'>" + username + "</font></b><br>欢迎登陆系统,祝您工作开心!";
                RegClientScript("success", "<script language='javascript'>"
            + "setTimeout('goTotopFrame();',500);"
            + "function goTotopFrame(){"
            + "if(window.parent!= null){"
            + "window.parent.location.href = 'index.aspx';"
            + "}else {"
            + "window.location.replace('index.aspx');"
            + "}"
            + "}"
            + "</script>");
            }
            else
            {
                lblMsg.Text = result;
                // Asks for a new captcha image, since the old value is spent.
                imgValidNum.ImageUrl = "../RandomImg.aspx";
                txtValidNum.Text = "";
                RegClientAlert(result);
            }
        }

    }
    protected void ibtnReset_Click(object sender, ImageClickEventArgs e)
    {
        txtUsername.Text = "";
        txtPassword.Text = "";
        txtValidNum.Text = "";

    }
}
