/*
 * Renders one article page chosen by the artid query value. The first non-postback load fetches
 * the article and fills whichever labels the markup supplies. A missing or empty artid sends the
 * visitor back to the referrer, or to the application root when there is no referrer. binddata and
 * bindnav each load the article by id into amst, and head reads amst, so one of them has to run
 * before head.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.ClassLibrary;

namespace Minedor.UICode {
    public class Articleview : UIBase {
        protected Label label_catname;
        protected Label label_content;
        protected Label label_title;
        protected Label label_auther;
        protected Label label_createtime;
        /// <summary>
        /// Article loaded from artid and shared by head, bindnav and binddata.
        /// </summary>
        protected Article_Mst amst;
      
        /// <summary>
        /// 绑定Meta。
        /// </summary>
        /// <returns></returns>
        protected string head() {
            return head(amst.Title, amst.ArtSummery, "", "");
        }
        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                if (Request["artid"] == null || Request["artid"] == "") {
                    if (Request.UrlReferrer != null)
                        Response.Redirect(Request.UrlReferrer.ToString());
                    else
                        Response.Redirect(Minedor.WebCtrlLib.FileClass.GetApplicationPath());
                } else {
                    binddata();
                }
            }
        }

        protected string bindnav() {
            // int.Parse throws FormatException when artid is not a number, so a non-numeric id
            // fails here rather than redirecting.
            amst = Article_MstFac.GetEntity(int.Parse(Request["artid"]));
            string classname = Article_CatFac.GetEntity(amst.ArtCatID).ArtCatName;
            return bindnav(classname + "&nbsp;&gt&gt;&nbsp;文章正文");
        }

        private void binddata() {
            string appUrl = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
            amst = Article_MstFac.GetEntity(int.Parse(Request["artid"]));
            // lblCatNav is found by id instead of being a declared field, so markup without that
            // control simply gets no breadcrumb.
            System.Web.UI.WebControls.Label catnav = (Label)FindControl("lblCatNav");
            if (catnav != null) {
                string catname = Article_CatFac.GetEntity(amst.ArtCatID).ArtCatName;
                catnav.Text = "您的位置：<a href='"+appUrl+"'>首页</a>&nbsp;>>&nbsp;" + catname + "&nbsp;&lt;&lt;&nbsp;文章正文";
            }
            // An article with an external URL redirects there. Response.Redirect with one argument
            // ends the response, so the label filling below never reaches that visitor.
            if (amst.OutUrl != null && amst.OutUrl != "")
                Response.Redirect(amst.OutUrl);

            // Each label is optional in the markup and is filled only when the page declares it.
            if (label_auther != null)
                label_auther.Text = amst.Username;//用户名
            if (label_catname != null)
                label_catname.Text = string.Format("<a href='articlelist.aspx?catid={0}'>{1}</a>", amst.ArtCatID, Article_CatFac.GetEntity(amst.ArtCatID).ArtCatName);
            if (label_content != null)
                label_content.Text = amst.Content;//文章内容
            if (label_createtime != null)
                label_createtime.Text = amst.CreateTime.ToString();//发表时间
            if (label_title != null)
                label_title.Text = HttpUtility.HtmlEncode(amst.Title);
            if (label_catname != null)
                label_catname.Text = Article_CatFac.GetEntity(amst.ArtCatID).ArtCatName;
        }
    }
}
