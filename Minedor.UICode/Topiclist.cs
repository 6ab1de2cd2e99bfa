/*
 * Shows topics one page at a time. binddata runs on the first load and again whenever the pager
 * raises PageIndexChanged. It asks IAsk_TopicFac.GetList for the page matching the pager's size
 * and index, passes the total count back to the pager and rebinds the DataList. The DataList calls
 * bindrow for each item to render a link to topicview.aspx, followed by the manager and creation
 * time.
 */
using System;
using System.Text;
using System.Web;
using Minedor.Common;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Builder;
using Minedor.ClassLibrary;
using Minedor.WebCtrlLib;
using System.Data;
namespace Minedor.UICode
{
    /// <summary>
    /// 专题列表
    /// </summary>
    public class Topiclist : UIBase
    {
        protected WebPPager WebPPager1;
        protected System.Web.UI.WebControls.DataList dllist;
        protected string catName;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Postbacks skip binding here; page changes rebind through the pager's event handler
            // instead.
            if (!IsPostBack)
            {

                binddata();

            }
        }

        protected string bindnav()
        {
            return bindnav("主题知识");
        }

        protected string head()
        {
            return head("主题知识", "", "", "");
        }

        protected void binddata()
        {
            #region 用Datatable绑定DataList

            int allcount = 0;
            // GetList returns only the current page's rows and reports the overall row count
            // through allcount. That count becomes the pager's RecordCount.
            dllist.DataSource = IAsk_TopicFac.GetList(WebPPager1.PageSize , WebPPager1.PageIndex, "", out allcount);
            WebPPager1.RecordCount = allcount;


            dllist.DataBind();
            #endregion
        }

        protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
        {
            // The index is set before rebinding so that binddata fetches the requested page.
            WebPPager1.PageIndex = e.NewPageIndex;
            this.binddata();
        }

        protected string bindrow(object drow)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Any failure here is caught, such as an item that is not a DataRowView or a
                // missing column. The method then returns what was appended so far, which is empty
                // because the row is built in one append.
                DataRowView dr = (DataRowView)drow;

                // TopicID is URL-encoded, while title and manager are HTML-encoded. CreateTime is
                // appended through its default string conversion.
                sb.Append("<span class='topic_title'><a href='/" + setuppath + "topicview.aspx?tid=" + HttpUtility.UrlEncode(Convert.ToString(dr["TopicID"]))+ "'>" + HttpUtility.HtmlEncode(Convert.ToString(dr["TopicTitle"])) + "</a></span><span class='topic_manager'>"+HttpUtility.HtmlEncode(Convert.ToString(dr["TopicManager"]))+"</span><span class='topic_time'>" + dr["CreateTime"] + "</span>");

                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
            
        }
    }
}
