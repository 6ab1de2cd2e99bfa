/*
 * Handles member actions for a question-and-answer site, picked by the "act" request value in
 * Page_Load: login, registration, password recovery and change, raising a question's reward,
 * adding text to a question, answering, private messages, link submission, and building one
 * question's control panel for an AJAX reply. Most handlers read Request or Form values, validate
 * them, then load or build entities through the *Fac and *Rul classes. They report results through
 * Showerror codes, plain Response.Write text or redirects. Password recovery spans several
 * requests that share Session state: Forgetpwd stores "username", Getanswer sets "getpwdcode" or
 * "chkanswer", and setnewpwd checks them. Point changes pair a User_Point ledger row with the same
 * change to the user's EPoint and TitlePoint.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.Common;
using Minedor.UICode;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.BusFacade;
using System.Text;
using Minedor.ClassLibrary;
using Minedor.ClassLibrary.RData;
using System.Net.Mail;
using System.Net;
using Websharp.Data;

public partial class mc_Default : PageBase
{
    /// <summary>
    /// Actions run only on the first request, never on postbacks; an absent or unknown act matches
    /// no case, so the page does nothing extra.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            switch (Request["act"])
            {
                case "login":
                    login();
                    break;
                case "forgetpwd":
                    Forgetpwd();
                    break;
                case "changepwd":
                    changepwd();
                    break;
                case "getanswer":
                    Getanswer();
                    break;
                case "setnewpwd":
                    setnewpwd();
                    break;
                case "addpoint":
                    addpoint();
                    break;
                case "addtext":
                    addtext();
                    break;
                case "reg":
                    PostReg();
                    break;
                case "answer": answer();
                    break;
                case "sendmsg": sendmsg();
                    break;
                case "addlink": addlink();
                    break;
                case "addcontrol":
                    addcontrol();
                    break;
            }
        }
    }
    /// <summary>
    /// Builds five strings for one question and returns them through AjaxXML.Re: [0] the view
    /// count, [1] the time-left text, [2] the current username, [3] HTML buttons for this viewer,
    /// [4] a login form or an answer form. The empty catch swallows any exception, so entries not
    /// yet filled stay null and the reply is still sent.
    /// </summary>
    private void addcontrol()
    {
        AjaxXML ajax = new AjaxXML();
        string[] strs = new string[5];

        StringBuilder tempstr = new StringBuilder();
        // answerid carries the question's key: it loads the IAskContent and is also the token
        // stored in the viewanswer cookie.
        string id = Request["answerid"];
        IAskContent entity = IAskContentFac.GetEntity(id);
        //加访问时数
        try
        {
            // The viewanswer cookie holds a comma-terminated id list such as "12,40,". A view is
            // counted only when this id followed by a comma is not already in the list, so one
            // browser adds at most one view per question while the cookie lasts.
            if (Request.Cookies["viewanswer"] == null || Request.Cookies["viewanswer"].Value.IndexOf(id + ",") < 0)
            {
                // The count is saved before the cookie is written, so if the update throws,
                // control jumps to the empty catch and the cookie is left unchanged.
                entity.ViewCount += 1;
                new IAskContentRul().UpdateEntity(entity);
                if (Request.Cookies["viewanswer"] == null)
                {
                    HttpCookie hc = new HttpCookie("viewanswer", id + ",");
                    Response.Cookies.Add(hc);
                }
                else
                {
                    // Appending to the request cookie and re-adding it to the response sends the
                    // whole grown list back; for example "12," becomes "12,40,".
                    HttpCookie hc = Request.Cookies["viewanswer"];
                    hc.Value += id + ",";
                    Response.Cookies.Add(hc);
                }
            }

            strs[0] = entity.ViewCount.ToString();
            // Besides the text, gettimesspan may send the reminder mail and save the entity.
            strs[1] = gettimesspan(entity);
            strs[2] = username;
            if (!isLogin)
            {
                // Anonymous viewers get no action buttons.
                strs[3] = "";
            }
            else
            {
                // The first two owner conditions are the same test: the viewer asked the question,
                // it is still within IaskMaxDay days of AskTime, and AskState is 1.
                if (username == entity.UserName && entity.AskTime.AddDays(config.IaskMaxDay) >= DateTime.Now && entity.AskState == 1)
                {
                    tempstr.Append("<ul><input name=\"submit2\" type=\"button\" class=\"bns\" value=\"补充说明\" onclick=\"addcontentdisplay('addcontent','" + entity.AskContentID + "');\" /> 对您的提问进行内容的补充</ul>");
                }
                if (username == entity.UserName && entity.AskTime.AddDays(config.IaskMaxDay) >= DateTime.Now && entity.AskState == 1)
                {
                    tempstr.Append("<ul><input name=\"submit2\" type=\"button\" class=\"bns\" value=\"增加悬赏\" onclick=\"addpointdisplay('addcontent','" + entity.AskContentID + "');\" /> 提高您的悬赏.可以让更多的人注意到您的提问</ul>");
                }
                // && binds tighter than ||, so this reads (owner, in time, state 1) or (holder of
                // the askmng right and state 1). A manager therefore sees the noanswer button,
                // which goes to iaskdetail.aspx with act=noanswer, even after the time window.
                if (username == entity.UserName && entity.AskTime.AddDays(config.IaskMaxDay) >= DateTime.Now && entity.AskState == 1 || CheckRight("askmng") && entity.AskState == 1)
                {
                    tempstr.Append("<ul><input name=\"submit2\" type=\"button\" class=\"bns\" value=\"没有满意答案\" onclick=\"window.location='/" + setuppath + "iaskdetail.aspx?id=" + entity.AskContentID + "&act=noanswer';\" /> 将退还您积分" + config.PointCancelAsk + ",如果有比较满意的答案.请不要辜负回答者的劳动</ul>");
                }
                // A viewer who is not the asker and has no answer yet (SumUserAnswer returns 0)
                // gets the answer button only when Iask_CatFac.CanAddAnswer allows it for this
                // question and user. Otherwise the viewer gets a notice instead.
                if (isLogin && username != entity.UserName && entity.AskState == 1 && IAskAnswerFac.SumUserAnswer(username, false, entity.AskContentID) == 0)
                {
                    if (Iask_CatFac.CanAddAnswer(entity, user))
                        tempstr.Append("<ul><input name=\"submit2\" type=\"submit\" class=\"bns\" value=\"我来回答\" onClick=\"location.hash='reply';\" />您对该问题有独到的见解.就来回答吧.</ul>");
                    else
                        tempstr.Append("<ul>您无权限回答此问题.</ul>");
                }
                strs[3] = tempstr.ToString();
            }
            // States 2 and 3 get no form. Every other state, including 0, gets the login form for
            // anonymous viewers or possibly the answer form.
            if (entity.AskState == 2 || entity.AskState == 3)
            {
                strs[4] = "";
            }
            else
            {
                StringBuilder tstr = new StringBuilder();
                if (!isLogin)
                {
                    // filepath points at the question's static page inside a folder named by the
                    // six-digit year and month of AskTime. The hidden url field carries that
                    // address, and login() reads it from Request.Form to send the reader back.
                    string filepath = "";
                    // Makes sure HtmlPath ends in a slash before the month folder is added to it.
                    if (!config.HtmlPath.EndsWith("/"))
                        config.HtmlPath += "/";
                    try
                    {
                        filepath = config.HtmlPath + entity.AskTime.ToString("yyyyMM") + "/";
                    }
                    catch
                    {
                        filepath = "html/";
                    }
                    tstr.Append("<div id=\"d_login\">");
                    tstr.Append("<form action=\"/" + setuppath + "mc/Default.aspx?act=login\" method=\"post\">");
                    tstr.Append("<div style=\"height:30px; line-height:30px;\"><span class=\"tab01\">用户名：</span>");
                    tstr.Append("<input id=\"username\" name=\"username\" type=\"text\" style=\" width:100px;\"/>");
                    tstr.Append("<input id=\"url\" name=\"url\" type=\"hidden\" value=\"/" + setuppath + filepath + "/q" + entity.AskContentID + ".html\"/>");
                    tstr.Append("<span class=\"tab01\">密　码：</span>");
                    tstr.Append("<input id=\"password\" name=\"password\" type=\"password\" style=\" width:100px;\"/>");
                    // The captcha field and image appear only when HasLoginNumber is on, which is
                    // the same switch login() uses to require the captcha.
                    if (config.HasLoginNumber)
                    {
                        tstr.Append("<span class=\"tab01\">验证码：</span><input id=\"chknum\" name=\"chknum\" type=\"text\" style=\"width:60px;\"/>");
                        tstr.Append("<img src=\"/" + setuppath + "RandomImg.aspx\" />");
                    }
                    tstr.Append("<input type=\"submit\"  value=\"登陆\"/><a href=\"/" + setuppath + "forgetpwd.aspx\">忘记密码？</a>");
                    tstr.Append("</div>");
                    tstr.Append("<div style=\"text-align:left\">");
                    tstr.Append("<a href=\"/" + setuppath + "login.aspx\">还没有注册？请先注册成为会员.注册赠送积分" + config.PointReg + "</a>");
                    tstr.Append("</div>");
                    tstr.Append(" </form>");
                    tstr.Append("</div>");
                }
                else
                {
                    // These are the same eligibility rules as the answer button, plus the
                    // IaskMaxDay time window. The form posts to iaskdetail.aspx with
                    // act=addanswer, not to this page's answer action.
                    if (username != entity.UserName && entity.AskTime.AddDays(config.IaskMaxDay) >= DateTime.Now && IAskAnswerFac.SumUserAnswer(username, false, entity.AskContentID) == 0 && Iask_CatFac.CanAddAnswer(entity, user))
                    {
                        tstr.Append("<div id=\"d_addanswer\">");
                        tstr.Append("<a name=\"reply\"></a>");
                        tstr.Append("<form action='/" + setuppath + "iaskdetail.aspx?id=" + entity.AskContentID + "&act=addanswer' method=\"post\" onsubmit=\"return checkform();\">");
                        tstr.Append("<div class='list_content'>");
                        tstr.Append("<div class='title'>我也来回答：</div>");
                        tstr.Append("<ul>");
                        tstr.Append("<li class='r_left'>回答内容:");
                        tstr.Append("</li>");
                        tstr.Append("<li  class='r_right'><textarea style=\"WIDTH: 97%\" name=\"answer\" rows=\"10\" cols=\"50\" title=\"必填\"></textarea>");
                        tstr.Append("</li>");
                        tstr.Append("</ul>");
                        tstr.Append("<div  style='margin-left:100px; line-height:20px; clear:both; font-size:12px;color:gray'>回答即可得" + config.PointAddAnswer + "分，回答被采纳则获得悬赏分以及奖励" + config.PointPrase + "分。<br /><a href=\"/" + setuppath + "help.aspx#point\">积分规则</a> 回答字数在4000字以内</div>");
                        tstr.Append("<ul>");
                        tstr.Append("<li class='r_left'>参考资料:");
                        tstr.Append("</li>");
                        tstr.Append("<li  class='r_right'><input size=\"50\" name=\"rawurl\" />");
                        tstr.Append("</li>");
                        tstr.Append("</ul>");
                        tstr.Append("<div  style='margin-left:100px; clear:both;  line-height:24px; font-size:12px;color:gray'>如果您的回答是从其他地方引用，请表明出处,不得超过50字</div>");
                        tstr.Append(" <div style=\"margin:7px; height:30px; padding-left:150px;\">");
                        tstr.Append("<input name=\"submit3\" type=\"submit\" class=\"bns\" value=\"提交回答\" /></div>");
                        tstr.Append("</form>");
                        tstr.Append("</div>");
                    }
                }
                strs[4] = tstr.ToString();
            }

        }
        catch
        { }
        // The call sits outside the try, so the client receives a reply even when loading or
        // rendering failed part way.
        ajax.Re(strs);

    }

    /// <summary>
    /// Returns a fixed ended text for any state other than 1. For state 1 it returns the time left
    /// until AskTime plus IaskMaxDay days, or an overdue text once that moment has passed.
    /// </summary>
    private string gettimesspan(IAskContent iask)
    {
        if (iask.AskState != 1)
            return "已结束";
        DateTime bt = iask.AskTime;
        DateTime et = bt.AddDays(config.IaskMaxDay);
        TimeSpan ts = et.Subtract(DateTime.Now);
        // When fewer than 12 hours remain and no reminder has been sent, mails the asker once and
        // sets IsSendMail to 1 so later calls skip it. A negative span also counts as under 12
        // hours, so an overdue question still gets its one reminder. If the lookup or send throws,
        // the flag is never set and the next call tries again.
        if (ts.TotalHours < 12 && iask.IsSendMail == 0)
        {
            try
            {
                User_Mst umst = User_MstFac.GetEntity(iask.UserName);
                MailTemplateRul.sendmail(config, "M00005", umst.Username, "", config.WebSiteURL + "/iaskdetail.aspx?id=" + iask.AskContentID, "", umst.Mail);
                iask.IsSendMail = 1;
                new IAskContentRul().UpdateEntity(iask);
            }
            catch
            {
            }
        }
        // Checked after the reminder block, so expiry does not prevent the mail.
        if (ts.TotalSeconds <= 0)
            return "已超时.请尽快处理";
        // TimeSpan components fill the text, not totals: 1 day 3.5 hours left gives Days 1, Hours
        // 3, Minutes 30, Seconds 0.
        return string.Format("离结束还有:{0}天{1}小时{2}分{3}秒", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
    }
    /// <summary>
    /// Sets a user's password without asking for the old one, but only when chknum equals the
    /// regkey app setting. It replies with plain text ("ok", "error" or "no user") for a caller
    /// that reads the body rather than a page.
    /// </summary>
    private void changepwd()
    {
        string password = Request["password"];
        string apikey = Request["chknum"];
        string username = Request["username"];
        if (apikey != null && apikey == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
            User_Mst em = User_MstFac.GetEntity(username);
            if (em.IsEmpty)
            {
                Response.Write("no user");
                return;
            }
            // The password is stored in commRul.Encrypt form, the same form that login,
            // registration and setnewpwd use.
            em.LoginPwd=commRul.Encrypt(password);
            if (new User_MstRul().UpdateEntity(em))
                Response.Write("ok");
            else
                Response.Write("error");
        }
        else
        {
            Response.Write("error");
        }

    }

    /// <summary>
    /// Accepts a link submission at most once per two minutes per browser, using the "linked"
    /// cookie that is set after a successful insert. New links are saved with IsAudit false.
    /// </summary>
    private void addlink()
    {
        if (Request.Cookies["linked"] != null)
        {
            Showerror(43);
            return;
        }
        string linktext = Request.Form["link"];
        // Text that is blank after trimming is refused with code 44.
        if (linktext.Trim() == "")
        {
            Showerror(44);
            return;
        }
        // CheckUserInput returns a string array; here the submission is refused only when its
        // first element is "false".
        string[] chk = SystemConfig.CheckUserInput(linktext);
        if (chk[0] == "false")
        {
            Showerror(46);
            return;
        }
        string url = Request.Form["linkurl"];
        string logo = Request.Form["logo"];
        Links links = new Links();
        links.LinkText = linktext;
        links.LinkURL = url;
        links.Logo = logo;
        links.AddTime = DateTime.Now;
        links.IsAudit = false;
        if (new LinksRul().InsertEntity(links))
        {
            HttpCookie hc = new HttpCookie("linked", "true");
            // The two-minute cookie expiry is the only throttle, and the cookie is written only
            // when the insert succeeds.
            hc.Expires = DateTime.Now.AddMinutes(2);
            Response.Cookies.Add(hc);
            Showerror(52);
        }

    }
    /// <summary>
    /// 登录
    /// </summary>
    protected void login()
    {
        // apikey stays null unless HasLoginNumber is on. The plain-text ok/error replies further
        // down therefore happen only in that mode.
        string apikey = null;
        if (config.HasLoginNumber)
        {
            apikey = Request["chknum"];
            // A chknum equal to the regkey app setting skips the captcha. Any other value must
            // equal Session["ValidNum"], and a missing Session value also fails with code 17.
            if (apikey != null && apikey == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
            }
            else
            {
                if (Session["ValidNum"] == null)
                {
                    Showerror(17);
                    return;
                }
                if (apikey != Session["ValidNum"].ToString())
                {
                    Showerror(17);
                    return;
                }
            }
        }
        string str = "ok";
        // The name is lowercased before the check, matching PostReg, which stores names
        // lowercased.
        string username = Request["username"].ToLower();
        string password = Request["password"];

        // The captcha value is cleared before the password check, so one captcha cannot serve a
        // second attempt.
        Session["ValidNum"] = null;
        str = new User_MstRul().CheckLogin(username, password);
        if (str == "ok")
        {
            string timetype = Request["timetype"];
            int expiration = 0;
            // Expiration is in minutes. Value 1 gives 60*24*30 = 43200 (30 days), value 2 gives
            // 518400 (360 days), and any other value passes 0.
            if (timetype == "1")
                expiration = 60 * 24 * 30; //30天
            else if (timetype == "2")
                expiration = 60 * 24 * 30 * 12; //一年
            // Fills the page's user fields for the rest of this request, alongside the ticket
            // created next.
            user = User_MstFac.GetEntity(username);
            this.username = username;
            FormsAuthHandle.CreateAuthTicket(username, DateTime.Now.ToString(), expiration, cookiepath);
            AddonlineMember();
            // The return address is taken from the query string first, then from the form (such as
            // addcontrol's hidden url field), then from Session["url"], which is cleared once
            // used. A missing or non-local address falls back to ../login.aspx.
            string Url = Request.QueryString["url"];

            if (Url == null || Url.Trim() == "")
            {
                Url = Request.Form["url"];
            }
            if ((Url == null || Url.Trim() == "") && Session["url"] != null)
            {
                Url = Session["url"].ToString();
                Session["url"] = null;
            }
            if (Url == null || !IsLocalUrl(Url))
            {
                Url = "../login.aspx";
            }
            // Callers with the regkey get plain text instead of a redirect.
            if (apikey != null && apikey == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
                Response.Write("ok");
            }
            else
                Response.Redirect(Url);
        }
        else
        {
            // For regkey callers "error" is written, and Showerror(1) still runs afterwards.
            if (apikey != null && apikey == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
                Response.Write("error");
            }
            Showerror(1);
        }
    }

    /// <summary>
    /// First step of password recovery: checks that the account exists and that the captcha
    /// matches, then stores the username in Session for Getanswer.
    /// </summary>
    protected void Forgetpwd()
    {
        // Response.Redirect with a single argument ends the response, so the Session lookups below
        // are not reached without a ValidNum.
        if (Session["ValidNum"] == null)
        {
            Response.Redirect("~/forgetpwd.aspx");
        }
        // PostReg registers a name only when checkUserName's first element is "true", so "true"
        // here marks a name with no account. That case, "admin" and blank names all get code 18.
        if (Request.Form["username"] == "admin" || Request.Form["username"] == null || Request.Form["username"] == "" ||
            User_MstRul.checkUserName(Request["username"])[0] == "true")
        {
            Showerror(18);
            return;
        }
        // The captcha is compared after the name, so a bad name reports 18 even when the captcha
        // is also wrong.
        if (Session["ValidNum"].ToString() != Request["chknum"])
        {
            Showerror(17);
            return;
        }

        Session["username"] = Request.Form["username"];
        Response.Redirect("~/forgetpwdgetanswer.aspx");

    }

    /// <summary>
    /// Second recovery step: compares the encrypted security answer with the stored one. With
    /// EmailGetPwd on, a one-time code is mailed as a link; otherwise Session["chkanswer"] is set
    /// and the user goes straight to getpassword.aspx.
    /// </summary>
    protected void Getanswer()
    {
        if (Session["username"] == null || Session["username"].ToString() == "")
        {
            Response.Redirect("../Forgetpwd.aspx");
        }
        user = User_MstFac.GetEntity(Session["username"].ToString());
        // Both sides are in commRul.Encrypt form, and PostReg stores Answer with Encrypt.
        if (user.Answer == commRul.Encrypt(Request.Form["answer"]))
        {
            Session["username"] = user.Username;
            if (config.EmailGetPwd)
            {
                // The code is 8 characters drawn from the given alphabet and then encrypted. That
                // encrypted value is both kept in Session and placed in the mailed link, and
                // setnewpwd compares the posted emailcode with the Session copy.
                string code = RString.GetRandomString("1234567890abcdefghijklmnopq", 8);
                code = commRul.Encrypt(code);
                Session["getpwdcode"] = code;
                //改密码
                MailTemplate mail = MailTemplateFac.BulidmailContent("M00002", user.Username, "", config.WebSiteURL + "/getpassword.aspx?code=" + code);
                string bodycontent = mail.MailContent;
                string title = mail.MailTitle;
                SmtpClient smtpClient = new SmtpClient();
                smtpClient.EnableSsl = false;
                smtpClient.Host = config.EmailSmtp;
                smtpClient.Port = config.EmailSmtpPort;
                smtpClient.Credentials = new System.Net.NetworkCredential(config.EmailUserName, config.EmailPassword);
                MailMessage mailmessage = new MailMessage();
                mailmessage.From = new MailAddress(config.EmailFrom);
                mailmessage.To.Add(user.Mail);
                mailmessage.Subject = title;
                mailmessage.IsBodyHtml = true;
                // Body and subject are both encoded as GB2312.
                mailmessage.BodyEncoding = System.Text.Encoding.GetEncoding("GB2312");
                mailmessage.SubjectEncoding = System.Text.Encoding.GetEncoding("GB2312");
                mailmessage.Sender = new MailAddress(config.EmailFrom);
                mailmessage.Body = bodycontent;
                smtpClient.Send(mailmessage);
                Showerror(19);
            }
            else
            {
                Session["chkanswer"] = "true";
                Response.Redirect("~/getpassword.aspx");
            }
        }
        else
        {
            // A wrong answer clears the recovery state, so the user must start again from
            // Forgetpwd.
            Session["username"] = null;
            Session["chkanswer"] = null;
            Showerror(3);
        }
    }

    /// <summary>
    /// Final recovery step. The new password is accepted only if Session shows the earlier step
    /// passed: the mailed code when EmailGetPwd is on, or the chkanswer flag when it is off.
    /// </summary>
    protected void setnewpwd()
    {
        string password = Request.Form["password"];
        string repassword = Request.Form["repassword"];
        if (config.EmailGetPwd)
        {
            if (Session["getpwdcode"] == null || Request.Form["emailcode"] != Session["getpwdcode"].ToString())
            {
                Showerror(20);
                return;
            }
        }
        else
        {
            if (Session["chkanswer"] == null || Session["chkanswer"].ToString() != "true")
            {
                Showerror(3);
                return;
            }
        }

        // Length counts characters after trimming and removing every space. For example, "ab cd e"
        // becomes "abcde", which is 5 characters and is refused.
        if (password != "" && password == repassword && password.Trim().Replace(" ", "").Length >= 6)
        {
            // Session username and chkanswer are cleared before the save, so the same recovery
            // cannot be repeated whatever UpdateEntity returns.
            user = User_MstFac.GetEntity(Session["username"].ToString());
            user.LoginPwd = commRul.Encrypt(password);
            Session["username"] = null;
            Session["chkanswer"] = null;
            if (new User_MstRul().UpdateEntity(user))
            {
                Showerror(4);
            }
            else
            {
                Showerror(0);
            }
        }
        else
        {
            // Emits an alert script followed by history.back, so the user returns to the form.
            Page.RegisterClientScriptBlock("", "<script>alert('密码不能少于6个字符');history.back(-1);</script>");
        }
    }

    /// <summary>
    /// Registers a member. A chknum equal to the regkey app setting marks an API call. That call
    /// skips the closed-registration, chk_apply, password match, length, question/answer and
    /// captcha checks and gets plain-text replies. The name and mail uniqueness checks apply to
    /// every caller.
    /// </summary>
    protected void PostReg()
    {
        string username = Request["username"].ToLower();
        string password = Request["password"];
        string repassword = Request["repassword"];
        string question = "";
        if (Request["question"] != null && Request["question"] != "")
        {
            question = Request["question"];
        }

        string answer = "";
        if (Request["answer"] != null && Request["answer"] != "")
        {
            answer = Request["answer"];
        }
        string chknum = Request["chknum"];
        string mail = Request["mail"];
        short sex = 0;
        // A sex value that is present must parse as a short; any other text makes short.Parse
        // throw FormatException.
        if (Request["sex"] != null && Request["sex"] != "")
            sex = short.Parse(Request["sex"]);


        if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
        }
        else
        {
            // When AllowReg is off, the user is sent to PauseRegPage if one is set, otherwise
            // Showerror(21) runs.
            if (!config.AllowReg)
            {
                if(config.PauseRegPage!=null && config.PauseRegPage.Trim()!="")
                    Response.Redirect(config.PauseRegPage);
                else
                    Showerror(21);
            }
        }
        if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
        }
        else
        {
            // chk_apply must be posted as "1".
            if (Request.Form["chk_apply"] != "1")
            {
                Showerror(22);
                return;
            }
        }
        if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
        }
        else
        {
            if (password != repassword)
            {
                Showerror(27);
                return;
            }
        }
        // A first element of "true" from checkUserName lets registration continue; any other value
        // reports the name as taken.
        if (User_MstRul.checkUserName(username)[0] != "true")
        {
            if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
                Response.Write("name is reged");
            }
            else
            {
                Showerror(23);
            }
            return;
        }
        if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
        }
        else
        {
            if (password.Trim().Replace(" ", "").Length < 6)
            {
                Showerror(26);
                return;
            }
        }
        // checkUserMail returning true means the address is already in use.
        if (User_MstRul.checkUserMail(mail))
        {
            if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
                Response.Write("email is reged");
            }
            else
                Showerror(25);
            return;
        }
        if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
        }
        else
        {
            // Question and answer may not be equal after trimming. Both default to "", so leaving
            // both blank also fails here with code 24.
            if (question.Trim() == answer.Trim())
            {
                Showerror(24);
                return;
            }
        }

        if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
        {
        }
        else
        {
            // The captcha must equal Session["ValidNum"], and a missing Session value fails with
            // code 17.
            if (Session["ValidNum"] == null || Session["ValidNum"].ToString() != chknum)
            {
                Showerror(17);
                return;
            }
        }

        User_Mst em = new User_Mst();

        // The answer is stored encrypted only when one was given; Getanswer compares against this
        // encrypted form.
        if (answer != "")
            em.Answer = commRul.Encrypt(answer);
        // Without mail registration, AutoRegFinish gives AuditState 1 with "admin" as auditer;
        // otherwise the state is 0. With mail registration, AuditState keeps its default, and
        // ClassBelong holds the encrypted code that goes into the confirmation link.
        if (!config.EmailReg)
        {
            if (config.AutoRegFinish)
            {
                em.Auditer = "admin";
                em.AuditState = 1;
                em.AuditTime = DateTime.Now;
            }
            else
            {
                em.AuditState = 0;
            }
        }
        else
        {
            string code = RString.GetRandomString("1234567890abcdefghijklmnopq", 8);
            code = commRul.Encrypt(code);
            em.ClassBelong = code;
        }
        // The starting points go to both EPoint and TitlePoint, and a matching User_Point row is
        // added after the insert.
        em.EPoint = config.PointReg;
        em.TitlePoint = config.PointReg;
        em.IsAdmin = false;
        em.IsDelete = (byte)0;
        em.Sex = sex;
        em.LoginPwd = commRul.Encrypt(password);
        em.LoginTime = DateTime.Now;
        em.LoginTimes = 1;
        em.Mail = mail;
        if (Request["r"] != null)
            em.Nominater = Request["r"];
        em.Question = question;
        em.RegTime = DateTime.Now;
        em.RoleID = config.DefaultUserRole.RoleID;
        em.TaskJoinNum = 0;
        em.TaskPublishNum = 0;
        em.TaskSignNum = 0;
        em.Username = username;
        em.IsKeepSecret = (byte)1;
        em.CardType = -1;
        em.Realname = "";
        em.GetMoneyID = -1;
        em.IsKeepSecret = (byte)1;


        // The points row, sign-in, mail and referral bonus run only when the member row is
        // inserted.
        if (new User_MstRul().InsertEntity(em))
        {
            User_Point ep = new User_Point();
            ep.CreateTime = DateTime.Now;
            ep.IsEmpty = false;
            ep.Point = config.PointReg;
            ep.Remark = "注册送分";
            ep.Username = em.Username;
            new User_PointRul().InsertEntity(ep);
            if (em.AuditState == 1)
            {
                // Only members with AuditState 1 are signed in at once, with a 600-minute ticket
                // on path "/" rather than the page's cookiepath.
                FormsAuthHandle.CreateAuthTicket(em.Username, DateTime.Now.ToString(), 600, "/");
                AddonlineMember();
            }
            if (config.EmailReg)
            {
                // The confirmation link carries ClassBelong, the encrypted code set above.
                MailTemplate mail2 = MailTemplateFac.BulidmailContent("M00001", em.Username, "", config.WebSiteURL + "/mailreg.aspx?code=" + em.ClassBelong);
                string bodycontent = mail2.MailContent;
                string title = mail2.MailTitle;
                SmtpClient smtpClient = new SmtpClient();
                smtpClient.EnableSsl = false;
                smtpClient.Host = config.EmailSmtp;
                smtpClient.Port = config.EmailSmtpPort;
                smtpClient.Credentials = new System.Net.NetworkCredential(config.EmailUserName, config.EmailPassword);
                MailMessage mailmessage = new MailMessage();
                mailmessage.From = new MailAddress(config.EmailFrom);
                mailmessage.To.Add(em.Mail);
                mailmessage.Subject = title;
                mailmessage.IsBodyHtml = true;
                mailmessage.BodyEncoding = System.Text.Encoding.GetEncoding("GB2312");
                mailmessage.SubjectEncoding = System.Text.Encoding.GetEncoding("GB2312");
                mailmessage.Sender = new MailAddress(config.EmailFrom);
                mailmessage.Body = bodycontent;
                smtpClient.Send(mailmessage);
            }
            else
            {
                // Referral bonus, given only without mail registration. "r" names the referrer by
                // username and wins over "n", which names one by ID. The referrer gets PointIntro
                // on both point fields plus a ledger row, and a referrer that is not found is
                // skipped. Nominater is recorded only from "r".
                if (Request["r"] != null)
                {
                    User_Mst nm = User_MstFac.GetEntity(Request["r"]);
                    if (!nm.IsEmpty)
                    {
                        nm.EPoint += config.PointIntro;
                        nm.TitlePoint += config.PointIntro;
                        User_Point ep2 = new User_Point();
                        ep2.CreateTime = DateTime.Now;
                        ep2.IsEmpty = false;
                        ep2.Point = config.PointIntro;
                        ep2.Remark = "推荐用户";
                        ep2.Username = nm.Username;
                        new User_PointRul().InsertEntity(ep2);
                        new User_MstRul().UpdateEntity(nm);
                    }
                }
                else if (Request["n"] != null)
                {
                    User_Mst nm = User_MstFac.GetEntityByID(Request["n"]);
                    if (!nm.IsEmpty)
                    {
                        nm.EPoint += config.PointIntro;
                        nm.TitlePoint += config.PointIntro;
                        User_Point ep2 = new User_Point();
                        ep2.CreateTime = DateTime.Now;
                        ep2.IsEmpty = false;
                        ep2.Point = config.PointIntro;
                        ep2.Remark = "推荐用户";
                        ep2.Username = nm.Username;
                        new User_PointRul().InsertEntity(ep2);
                        new User_MstRul().UpdateEntity(nm);
                    }

                }
            }
            if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
                Response.Write("ok");
            }
            else
            {
                // Mail registrants go to mailreg.aspx to wait for the link; others get
                // Showerror(53).
                if (config.EmailReg)
                {
                    Response.Redirect("~/mailreg.aspx");
                }
                else
                    Showerror(53);
            }
        }
        else
        {
            if (chknum != null && chknum == System.Configuration.ConfigurationManager.AppSettings["regkey"].ToString())
            {
                Response.Write("error");
            }
            else
                Showerror(0);
        }

    }


    /// <summary>
    /// Posts a new question. The charge is PointAskMin plus the offered reward, plus Pointanonymous
    /// when IsOverClose is "1". Example: PointAskMin 5, reward 20 and Pointanonymous 10 give
    /// askpoint 30 and a total of 35, which the balance from User_PointFac.SumuserEpoint must
    /// cover.
    /// </summary>
    protected void iaskpost()
    {
        string asktitle = Request.Form["AskTitle"];
        string askcontent = Request.Form["AskContent"];
        int askpoint = 0;
        if (Request.Form["AskIntegral"] != null && Request.Form["AskIntegral"] != "")
            askpoint = int.Parse(Request.Form["AskIntegral"]);
        string askclass = Request.Form["AskClass"];
        bool isoverclose = Request.Form["IsOverClose"] == "1" ? true : false;
        if (isoverclose)
            askpoint += config.Pointanonymous;
        string powerusername = Request.Form["PowerUserName"];
        // Title and content go into cookies before the login check, so they are still available
        // after the redirect to login.
        if (asktitle != "")
            Response.Cookies.Add(new HttpCookie("AskTitle", asktitle));
        if (askcontent != "")
            Response.Cookies.Add(new HttpCookie("AskContent", askcontent));
        if (!isLogin)
        {
            Response.Redirect("../login.aspx");
            return;
        }
        if (asktitle == null || asktitle == "") { Showerror(28); return; }
        if (askcontent == null || askcontent == "") { Showerror(29); return; }
        string[] chk = SystemConfig.CheckUserInput(askcontent);
        if (chk[0] != "true")
        {
            Showerror(31);
        }
        chk = SystemConfig.CheckUserInput(asktitle);
        if (chk[0] != "true")
        {
            Showerror(32);
        }
        // Negative rewards are refused, and the balance must cover the whole charge, not just the
        // reward.
        if (askpoint < 0 || User_PointFac.SumuserEpoint(username) < config.PointAskMin + askpoint)
        {
            Showerror(30);
            return;
        }
        IAskContent iask = new IAskContent();
        iask.AskClass = askclass;
        iask.AskContent = askcontent;
        // The stored reward is the full charge, PointAskMin plus askpoint.
        iask.AskIntegral = config.PointAskMin + askpoint;
        iask.AskState = 0;
        iask.AskTime = DateTime.Now;
        iask.AskTitle = asktitle.Replace("<", "&lt;").Replace(">", "&gt;");
        iask.DelFlag = false;
        // IAskAutoPost decides whether the question starts in state 1 or 0, replacing the earlier
        // assignment.
        if (config.IAskAutoPost)
            iask.AskState = 1;
        else
            iask.AskState = 0;
        iask.IsOverClose = isoverclose;
        iask.LastUpdate = DateTime.Now;
        iask.PowerUserName = powerusername;
        iask.UserName = username;
        iask.ViewCount = 0;
        // The ledger row carries the negative charge. The user's point fields and the category
        // count are updated only if that row is saved, but Showerror(33) runs whenever the
        // question itself was inserted.
        if (new IAskContentRul().InsertEntity(iask))
        {
            User_Point ep = new User_Point();
            ep.Username = username;
            ep.Remark = "提问扣分";
            ep.Point = -(config.PointAskMin + askpoint);
            ep.CreateTime = DateTime.Now;

            user.EPoint -= config.PointAskMin + askpoint;

            user.TitlePoint -= config.PointAskMin + askpoint;

            if (new User_PointRul().InsertEntity(ep))
            {
                new User_MstRul().UpdateEntity(user);
                new Iask_CatRul().UpdateNum(iask.AskClass);

            }
            Showerror(33);
        }


    }


    /// <summary>
    /// Raises the reward on a state-1 question by addscore points taken from the logged-in user.
    /// Only the asker or the "admin" name may do this. The question is saved first; the ledger row
    /// and the user's point fields follow only if that save succeeds.
    /// </summary>
    protected void addpoint()
    {
        // addscore is parsed before any check, so a missing value throws ArgumentNullException and
        // non-numeric text throws FormatException.
        int addscore = int.Parse(Request.Form["addscore"]);
        string iaskid = Request.Form["iaskid"];
        if (!isLogin)
        {
            Showerror(2); return;
        }
        IAskContent ask = IAskContentFac.GetEntity(iaskid);
        if (ask.IsEmpty)
        {
            Showerror(36); return;
        }
        if (ask.UserName != username && username != "admin")
        {
            Showerror(35); return;
        }
        if (ask.AskState != 1)
        {
            Showerror(37); return;
        }
        // addscore must be positive and no more than the current balance. With 50 points, 50 is
        // accepted and 51 is refused.
        if (User_PointFac.SumuserEpoint(username) < addscore || addscore <= 0)
        {
            Showerror(38); return;
        }
        ask.AskIntegral += addscore;
        ask.LastUpdate = DateTime.Now;
        if (new IAskContentRul().UpdateEntity(ask))
        {
            User_Point ep = new User_Point();
            ep.CreateTime = DateTime.Now;
            ep.Point = -addscore;
            ep.Remark = "提问扣分";
            ep.Username = username;
            if (new User_PointRul().InsertEntity(ep))
            {
                // The points are taken from the page's current user, which is the admin account
                // when admin raises another member's question.
                user.EPoint -= addscore;
                user.TitlePoint -= addscore;
                new User_MstRul().UpdateEntity(user);
                Showerror(39, iaskid.ToString());
            }

        }

    }

    /// <summary>
    /// Appends text to the content of a state-1 question, for the asker or the "admin" name. The
    /// new text is joined directly to the old with no separator.
    /// </summary>
    protected void addtext()
    {
        // Angle brackets become &lt; and &gt; before storage, so the appended text shows as plain
        // text.
        string addtext = Request.Form["addtext"].Replace("<", "&lt;").Replace(">", "&gt;");
        string iaskid = Request.Form["iaskid"];
        if (!isLogin)
        {
            Showerror(2); return;
        }
        IAskContent ask = IAskContentFac.GetEntity(iaskid);
        if (ask.IsEmpty)
        {
            Showerror(36); return;
        }
        if (ask.UserName != username && username != "admin")
        {
            Showerror(35); return;
        }
        if (ask.AskState != 1)
        {
            Showerror(37); return;
        }
        ask.AskContent += addtext;
        ask.LastUpdate = DateTime.Now;
        if (new IAskContentRul().UpdateEntity(ask))
        {
            Showerror(40, iaskid.ToString());
        }

    }

    /// <summary>
    /// Adds an answer after the captcha check; a matching captcha is cleared so it works only once.
    /// The poster must be logged in and must not be the asker, and the question must be in state 1.
    /// </summary>
    protected void answer()
    {
        string chknum = Request["chknum"];
        if (Session["ValidNum"] == null)
        {
            Showerror(17);
        }
        else
            if (chknum != Session["ValidNum"].ToString())
            {
                Showerror(17);
            }
            else
            {
                Session["ValidNum"] = null;
                // Answer and reference text are escaped the same way as addtext's input.
                string answertext = Request.Form["answertext"].Replace("<", "&lt;").Replace(">", "&gt;");
                string reftext = Request.Form["reftext"].Replace("<", "&lt;").Replace(">", "&gt;");
                string iaskid = Request.Form["iaskid"];
                if (!isLogin)
                {
                    Showerror(2); return;
                }

                IAskContent ask = IAskContentFac.GetEntity(iaskid);
                if (ask.IsEmpty)
                {
                    Showerror(36); return;
                }
                if (ask.UserName == username)
                {
                    Showerror(41); return;
                }
                if (ask.AskState != 1)
                {
                    Showerror(37); return;
                }
                else
                {
                    IAskAnswer answer = new IAskAnswer();
                    answer.AnswerContent = answertext;
                    answer.AnswerTime = DateTime.Now;
                    answer.DelFlag = false;
                    answer.IAskContentID = iaskid;
                    answer.IsBest = false;
                    answer.RefURL = reftext;
                    answer.UserName = username;
                    // On success, Showerror(42) gets the question id as its second argument.
                    if (new IAskAnswerRul().InsertEntity(answer))
                    {
                        Showerror(42, iaskid.ToString());
                    }

                }
            }
    }

    /// <summary>
    /// Sends a private message, limited to one per two minutes per browser by the "sendmsg" cookie
    /// that is set after a successful insert.
    /// </summary>
    protected void sendmsg()
    {
        if (Request.Cookies["sendmsg"] != null)
        {
            Showerror(43);
            return;
        }
        // The text is escaped before the blank, content and length checks, so each angle bracket
        // counts as four characters.
        string msgtext = Request.Form["msgtext"].Replace("<", "&lt;").Replace(">", "&gt;");
        if (msgtext.Trim() == "")
        {
            Showerror(44);
            return;
        }
        string[] chk = SystemConfig.CheckUserInput(msgtext);
        if (chk[0] == "false")
        {
            Showerror(46);
            return;
        }
        string msgtitle = "";
        // A title is optional, but a given title goes through the same escaping and CheckUserInput
        // test as the text.
        if (Request.Form["msgtitle"] != null && Request.Form["msgtitle"] != "")
        {
            msgtitle = Request.Form["msgtitle"].Replace("<", "&lt;").Replace(">", "&gt;");
            chk = SystemConfig.CheckUserInput(msgtitle);
            if (chk[0] == "false")
            {
                Showerror(46);
                return;
            }
        }

        string msgto = Request.Form["msgto"];
        if (!isLogin)
        {
            Showerror(2); return;
        }
        // The recipient must be given and must differ from the sender.
        if (msgto == "" || msgto == username)
        {
            Showerror(47); return;
        }
        // A missing title defaults to the first 20 characters of the escaped text. For example, a
        // 25-character message yields its first 20, and a 12-character one is used whole.
        if (msgtitle == null || msgtitle == "")
        {

            if (msgtext.Length > 20)
            {
                msgtitle = msgtext.Substring(0, 20);
            }
            else
            {
                msgtitle = msgtext;
            }
        }
        // The message is addressed to msgto from the current user, with MsgType 0 and IsBrowsered
        // starting false.
        User_Msg msg = new User_Msg();
        msg.Content = msgtext;
        msg.CreateTime = DateTime.Now;
        msg.IsBrowsered = false;
        msg.IsDelete = (byte)0;
        msg.MsgType = 0;
        msg.Title = msgtitle;
        msg.Username = msgto;
        msg.UsernameFrom = username;
        if (new User_MsgRul().InsertEntity(msg))
        {
            HttpCookie hc = new HttpCookie("sendmsg", "true");
            hc.Expires = DateTime.Now.AddMinutes(2);
            Response.Cookies.Add(hc);
            Showerror(45);
        }

    }


}
