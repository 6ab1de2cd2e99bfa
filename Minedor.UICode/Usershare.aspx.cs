/*
 * Searches shared knowledge entries by keyword and shows paged results with the matched terms
 * highlighted. Page_Load unescapes word and binds on first load. BindList gets one page of matches
 * and the terms to highlight from the facade, then rewrites ShareTitle and ShareComment before
 * binding. There is no state filter on this page; BindLink builds links into the question search
 * instead.
 */
using System;
using System.Data;
using System.Text;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.UICode;
using Minedor.WebCtrlLib;
using Minedor.Entity;

namespace Minedor.UICode {
    public class Usershare : UIBase {
        protected System.Web.UI.WebControls.DataList dvList;
        protected WebPPager taskPager;

        protected string word = "";
        protected int state = 2;

         
        protected void Page_Load(object sender, EventArgs e) {
            // Any supplied word is used, even a blank one.
            if (Request["word"] != null)
                word = Microsoft.JScript.GlobalObject.unescape(Request["word"].ToString());

            if (!IsPostBack)
                BindList();
        }

        protected string BindNav() {
            return "您的位置：<a href='" + appUrl + "'>首页</a>&nbsp;>>&nbsp;搜索结果&nbsp;>>&nbsp;用户分享";
        }

        protected string bindnav() {
            return bindnav("知识分享");
        }
        /// <summary>
        /// 绑定meta信息。
        /// </summary>
        /// <returns></returns>
        protected string head() {
            return head("知识分享", "", "", "");
        }

        protected string BindLink(int state){
            // JScript escape mirrors the unescape applied when word is read, so the term
            // round-trips into the question search along with the requested state.
            return "iasksearch.aspx?word=" + Microsoft.JScript.GlobalObject.escape(word) + "&state=" + state;
        }
       

        private void BindList() {
            int recordcount = 0;
            System.Collections.ArrayList tem=new System.Collections.ArrayList();
            // tem is an out argument that receives the terms to highlight; the list created above
            // is replaced.
            DataTable dt = IAskContentFac.GetPortalShareList(word, taskPager.PageSize, taskPager.PageIndex,out tem, config.UseCharSplit, out recordcount);
            // With no matches, the list and pager are left unbound.
            if (recordcount > 0) {
                bindtext(dt,tem);
                dvList.DataSource = dt;
                dvList.DataBind();
                taskPager.RecordCount = recordcount;
            }
        }

        protected void taskPager_PageIndexChanged(Object src, PageIndexChangedEventArgs e) {
            taskPager.PageIndex = e.NewPageIndex;
            BindList();
        }

        //替换标题
        private void bindtext(DataTable dt,System.Collections.ArrayList ary) {
            // Cuts each title to 100 and each comment to 200, wraps every term in a coloured font
            // tag, and writes the result back into the row.
            StringBuilder sb;
            foreach (DataRow dr in dt.Rows) {
                sb = new StringBuilder(commRul.subtitle(dr["ShareTitle"], 100));
                replaceText(ary, sb);
                dr["ShareTitle"] = sb.ToString();

                sb = new StringBuilder(commRul.subtitle(dr["ShareComment"], 200));
                replaceText(ary, sb);
                dr["ShareComment"] = sb.ToString();
            }
        }

        /// <summary>
        /// Case-sensitive replacement of every occurrence, applied term by term in list order.
        /// </summary>
        private void replaceText(System.Collections.ArrayList ary, StringBuilder tempchar) {
            foreach (string txt in ary) {
                tempchar.Replace(txt, "<font color='#c60a00'>" + txt + "</font>");
            }
        }

        /// <summary>
        /// Renders one share entry: the share link, the comment formatted and cut to 300, then the
        /// author, time and category path from IaskCat. Any error returns an empty string, which
        /// drops that entry.
        /// </summary>
        protected string bindlist(object drow) {
            try {
                System.Data.DataRowView rv = (System.Data.DataRowView)drow;
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("<div class=\"tab01\"><b> " + getUsershareLink(rv["shareid"].ToString(), rv["ShareTitle"].ToString(),200) + "</b> <br/>\n");
                builder.Append(commRul.subtitle(commRul.formathtml(rv["ShareComment"].ToString()),300));
                builder.Append("<br/>");
                builder.Append(" <div style='font-size:12px;'><span class=\"green\">"+getUserLink(rv["username"].ToString(),20)+" -" + rv["ShareTime"] + "- " + Iask_CatFac.GetCatPath(rv["IaskCat"].ToString()) + "</div></div> ");
                return builder.ToString();
            } catch {
                return "";
            }
        }

    }
}
