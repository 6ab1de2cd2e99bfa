/*
 * Shows one audited user share, chosen by the numeric "id" query parameter, and carries out the
 * action named by the "act" parameter. The actions are a yes or no vote, a posted comment, a paid
 * download, or (by default) counting a view. Each action that changes data writes a cookie that
 * expires after three minutes, then redirects back to the plain detail URL. A browser reload
 * therefore does not repeat the action. The Can* helpers read those same cookies to decide what
 * the current visitor may still do. The ushare entity loaded in Page_Load is shared by every other
 * method here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.ClassLibrary.RData;
using Minedor.Entity;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
    public class Usersharedetail : UIBase
    {
        protected DataList dllistbyType;
        /// <summary>
        /// Share id parsed from the query string; it stays 0 when no "id" parameter is given.
        /// </summary>
        protected int cid = 0;
        protected WebPPager taskPager;
        /// <summary>
        /// Share loaded in Page_Load and later read by bindnav, head, bindata and the Can* helpers.
        /// </summary>
        protected Minedor.Entity.Usershare ushare;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                // int.Parse throws FormatException for a non-numeric id such as "id=abc".
                cid = int.Parse(Request.QueryString["id"].ToString());
                ushare = UsershareFac.GetEntity(cid);
            }
            else
            {
                Showerror(404);
            }

            // Runs before the action switch, so the share must exist and be audited before any
            // vote, comment, download or view count is attempted.
            if (ushare.IsEmpty || !ushare.IsAudit) { Showerror(48); }

            // A request without "act" gives a null switch value, which falls through to the
            // default view-counting branch.
            switch (Request.QueryString["act"])
            {
                case "voteyes":
                    // CanVote is true only while no "sharevote" cookie exists, so a browser gets
                    // one vote per three minutes.
                    if (CanVote())
                    {
                        ushare.VoteYes += 1;
                        new UsershareRul().UpdateEntity(ushare);
                        HttpCookie cookie = new HttpCookie("sharevote", "yes");
                        cookie.Expires = System.DateTime.Now.AddMinutes(3);
                        Response.Cookies.Add(cookie);
                        // Redirecting to the URL without "act" means a refresh reloads the page
                        // instead of casting a second vote.
                        Response.Redirect("usersharedetail.aspx?id=" + ushare.ShareID);
                    }
                    break;
                case "voteno":
                    if (CanVote())
                    {
                        ushare.VoteNo += 1;
                        new UsershareRul().UpdateEntity(ushare);
                        // This uses the same cookie name and value as voteyes, so yes and no votes
                        // share one three-minute limit.
                        HttpCookie cookie = new HttpCookie("sharevote", "yes");
                        cookie.Expires = System.DateTime.Now.AddMinutes(3);
                        Response.Cookies.Add(cookie);
                        Response.Redirect("usersharedetail.aspx?id=" + ushare.ShareID);
                    }
                    break;
                case "app":
                    #region 评论
                    // Angle brackets become entities before validation and storage, e.g. "<b>" is
                    // stored as "&lt;b&gt;". Request[...] searches the query string, form, cookies
                    // and server variables in turn.
                    string appcontent = Request["appcontent"].Replace("<", "&lt;").Replace(">", "&gt;"); ;

                    string[] reVal = SystemConfig.CheckUserInput(appcontent);
                    // The code treats the literal string "false" in the first element as a
                    // rejected input and stops before anything is saved.
                    if (reVal[0] == "false")
                    {
                        Showerror(31);
                        return;
                    }

                    // The comment is tied to this share by storing the share id as a string in
                    // IAskContentID, with AppType 0.
                    IAskApp e1 = new IAskApp();
                    e1.AppContent = appcontent;
                    e1.AppTime = DateTime.Now;
                    e1.AppType = 0;
                    e1.IAskContentID = ushare.ShareID.ToString();
                    e1.UserName = username;
                    new IAskAppRul().InsertEntity(e1);

                    // This is the cookie that CanApp checks.
                    HttpCookie _cookie = new HttpCookie("shareapp", "shareapp");
                    _cookie.Expires = System.DateTime.Now.AddMinutes(3);
                    Response.Cookies.Add(_cookie);

                    Response.Redirect("usersharedetail.aspx?id=" + ushare.ShareID);

                    #endregion
                    break;
                case "download":
                    #region 下载
                    // An anonymous visitor gets no point transfer; the requested URL, including
                    // act=download, is remembered in Session["url"].
                    if (!isLogin)
                    {
                        Session["url"] = Request.RawUrl;
                        Showerror(2);
                        return;
                    }

                    //下载支付
                    user.EPoint = user.EPoint - ushare.Downloadpoint;
                    // Points move from downloader to owner, and each side gets its own User_Point
                    // ledger row. For example, with Downloadpoint 5 the downloader gets a -5 row
                    // and the owner a +5 row.
                    User_Point up = new User_Point();
                    up.CreateTime = System.DateTime.Now;
                    up.Point = -ushare.Downloadpoint;
                    up.Remark = "下载支付";
                    up.Username = username;
                    new User_PointRul().InsertEntity(up);
                    new User_MstRul().UpdateEntity(user);

                    // The owner is looked up by the share's UserName and credited the same amount
                    // that was debited above.
                    User_Mst u = User_MstFac.GetEntity(ushare.UserName);
                    u.EPoint = u.EPoint + ushare.Downloadpoint;
                    up = new User_Point();
                    up.CreateTime = System.DateTime.Now;
                    up.Point = ushare.Downloadpoint;
                    up.Remark = "分享获取";
                    up.Username = u.Username;
                    new User_PointRul().InsertEntity(up);
                    new User_MstRul().UpdateEntity(u);

                    // The cookie value is the share id, which CanDownload compares against the
                    // share being viewed.
                    HttpCookie cookie1 = new HttpCookie("download", ushare.ShareID.ToString());
                    cookie1.Expires = System.DateTime.Now.AddMinutes(3);
                    Response.Cookies.Add(cookie1);

                    Response.Redirect("usersharedetail.aspx?id=" + ushare.ShareID);

                    #endregion
                    break;
                // Only the presence of a "view" cookie is checked, not its value. So within three
                // minutes of one counted view, no share's count is raised again from that browser.
                default:
                    #region 统计阅读次数
                    // 如果用户没查看过则统计阅读次数
                    if (Request.Cookies["view"] == null)
                    {
                        ushare.ViewCount += 1;
                        new UsershareRul().UpdateEntity(ushare);
                        HttpCookie cookie = new HttpCookie("view", ushare.ShareID.ToString());
                        cookie.Expires = System.DateTime.Now.AddMinutes(3);
                        Response.Cookies.Add(cookie);
                    }
                    #endregion
                    break;
            }

            // The related-content list is bound only on the first load, not on postbacks.
            if (!IsPostBack)
                bindata();

        }

        /// <summary>
        /// Breadcrumb whose first link points to the share owner's Userinfo page.
        /// </summary>
        protected string bindnav()
        {
            return bindnav("<a href='Userinfo.aspx?u=" + ushare.UserName + "'>" + ushare.UserName + "</a>&nbsp;&nbsp;&gt;&gt;用户分享");
        }
        /// <summary>
        /// Page head built from the share title and its comment after commRul.formathtml.
        /// </summary>
        protected string head()
        {
            return head(ushare.ShareTitle, commRul.formathtml(ushare.ShareComment), "", "");
        }

        private void bindata()
        {
            if (dllistbyType != null)
            {
                int RecordCount = 0;
                // Requests a content list filtered by the share's IaskCat category, with
                // "LastUpdate" passed as the sort field.
                dllistbyType.DataSource = IAskContentFac.GetList("", 5, 1, "", "2", 0, ushare.IaskCat, "LastUpdate", 0, "", "", false, out RecordCount);
                dllistbyType.DataBind();
            }
        }

        /// <summary>
        /// The author never qualifies. Anyone else qualifies only while a "download" cookie holds
        /// this share's id. For example, cookie "12" gives true on share 12 and false on share 13.
        /// </summary>
        protected bool CanDownload()
        {
            //如果是作者则不能下载
            if (username == ushare.UserName)
            {
                return false;
            }
            else if (Request.Cookies["download"] != null && Request.Cookies["download"].Value == ushare.ShareID.ToString())
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// True until the "sharevote" cookie set by a vote expires three minutes later.
        /// </summary>
        protected bool CanVote()
        {
            if (Request.Cookies["sharevote"] == null)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// True until the "shareapp" cookie written after a comment expires.
        /// </summary>
        protected bool CanApp()
        {
            if (Request.Cookies["shareapp"] == null)
            {
                return true;
            }
            else
                return false;
        }
    }
}
