/*
 * Searches questions by keyword and shows paged results with the matched terms highlighted.
 * Page_Load unescapes word with JScript unescape and reads the state filter, which defaults to 2.
 * BindList runs only for states 1 and 2 and asks the facade for one page of matches plus the terms
 * to highlight. It then rewrites the title and content columns before binding. BindLink rebuilds
 * the search URL for switching between state tabs.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.UICode;
using Minedor.WebCtrlLib;
using Minedor.Entity;

namespace Minedor.UICode {
    public class Iasksearch : UIBase {
        protected System.Web.UI.WebControls.DataList dvList;
        protected WebPPager taskPager;

        protected string word = "";
        protected int state = 2;
       
        protected void Page_Load(object sender, EventArgs e) {
            if (Request["word"] != null&&Request["word"].Trim()!="")
            {
                word = Microsoft.JScript.GlobalObject.unescape(Request["word"].ToString());
            }
            if (Request["state"] != null)
            {
                // int.Parse throws for a non-numeric state. Numeric states other than 1 or 2 load
                // the page but bind no results.
                state = int.Parse(Request["state"]);
            }
            if (!IsPostBack)
                BindList();
        }
        /// <summary>
        /// 设置搜索首部导航条
        /// </summary>
        /// <returns></returns>
        protected string BindNav() {
            return "您的位置：<a href='" + appUrl + "'>首页</a>&nbsp;>>&nbsp;搜索结果";
        }
        /// <summary>
        /// 内容页部导航条
        /// </summary>
        /// <returns></returns>
        protected string bindnav() {
            // State 2 is labelled as solved; every other value is labelled as unsolved.
            if(state==2)
                return bindnav("搜索结果 &nbsp;&gt;&gt;&nbsp已解决的问题");             
            else
                return bindnav("搜索结果 &nbsp;&gt;&gt;&nbsp未解决的问题");
        }
       
        protected string head() {
            // The title uses the raw word query value, not the unescaped word field.
            return head("搜索"+Request["word"],"","","");
        }

        protected string BindLink(int state) {
            // UrlEncode leaves apostrophes unencoded, so they become %27 to keep the link intact
            // inside single-quoted attributes.
            return "iasksearch.aspx?word=" + Server.UrlEncode(word).Replace("'", "%27") + "&state=" + state;
        }
       

        private void BindList() {
            if (state == 1 || state == 2) {
                int recordcount = 0;
                System.Collections.ArrayList ary = new System.Collections.ArrayList();
                // ary is an out argument: the facade supplies the terms to highlight, replacing
                // the list created above.
                DataTable dt = IAskContentFac.GetPortalList(word, taskPager.PageSize, taskPager.PageIndex, state, out ary, config.UseCharSplit, out recordcount);

                // With no matches, the list and pager keep whatever they held before.
                if (recordcount > 0) {

                    bindtext(dt, ary);
                    dvList.DataSource = dt;
                    dvList.DataBind();
                    taskPager.RecordCount = recordcount;
                }
            }
        }

        protected void taskPager_PageIndexChanged(Object src, PageIndexChangedEventArgs e) {
            taskPager.PageIndex = e.NewPageIndex;
            BindList();
        }

        //替换标题
        private void bindtext(DataTable dt, System.Collections.ArrayList ary) {
            // Cuts each title to 100 and each content to 200 through commRul.subtitle, then wraps
            // every term in a coloured font tag. The rows are changed in place, before binding.
            StringBuilder sb;
            foreach (DataRow dr in dt.Rows) {
                sb = new StringBuilder(commRul.subtitle(dr["AskTitle"], 100));
                replaceText(ary,sb);
                dr["AskTitle"] = sb.ToString();

                sb = new StringBuilder(commRul.subtitle(dr["AskContent"], 200));
                replaceText(ary,sb);
                dr["AskContent"] = sb.ToString();
            }
        }

        /// <summary>
        /// Replacement is case-sensitive and covers every occurrence, term by term in the order the
        /// facade returned them.
        /// </summary>
        private void replaceText(System.Collections.ArrayList ary, StringBuilder tempchar)
        {
            foreach (string txt in ary)
            {
                tempchar.Replace(txt, "<font color='#c60a00'>" + txt + "</font>");
            }
        }

        /// <summary>
        /// Renders one result: the linked title, the content formatted and cut to 300, then the
        /// asker, the time, the best answerer when AnswerUserName is non-empty, and the category
        /// path. Any error returns an empty string.
        /// </summary>
        protected string bindlist(Object drow) {
            try {
                System.Data.DataRowView rv = (System.Data.DataRowView)drow;
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("<div class='tab01'><b>" + getAskLink(rv["AskContentID"].ToString(), rv["AskTitle"].ToString(), 100) + "</b><br/>\n");
                builder.Append(commRul.subtitle(commRul.formathtml(rv["AskContent"].ToString()),300));
                builder.Append("<br/>");
                builder.Append(" <div style='font-size:12px;'><span class=\"green\">" + getUserLink(rv["username"].ToString(), 20) + " -" + rv["AskTime"] + " - " + (rv["AnswerUserName"].ToString()==""?"":("最佳回答者:"+getUserLink(rv["AnswerUserName"].ToString(),20))) + "</span> - " + Iask_CatFac.GetCatPath(rv["AskClass"].ToString()) + "</div></div> ");
                return builder.ToString();
            } catch {
                return "";
            }
        }

      
    }
}
