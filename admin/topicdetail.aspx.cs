/*
 * Shows one topic, chosen by the id request value, read-only, with a link to its edit page and a
 * grid of its subtopics, for admins holding the ArtList_mng right.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.WebCtrlLib;

public partial class admin_topicdetail : AdminPage
{
    /// <summary>
    /// 主题详细信息
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("ArtList_mng");
        // Only the first request fills the controls; postbacks rely on view state.
        if (!IsPostBack)
        {
            initdata();
        }
    }

    private void initdata()
    {
        // Request["id"] searches the query string, form, cookies and server variables; the same id
        // feeds the edit link, the subtopic list and the redirect.
        IAsk_Topic th = IAsk_TopicFac.GetEntity(Request["id"]);
        lb_title.Text = "主题明细";
        txt_imgtitle.Text = th.TopicPic;
        txt_title.Text = th.TopicTitle;
        txtTopicManager.Text = th.TopicManager;
        txtTopicManagerIntro.Text = th.TopicManagerIntro;
        txtTopicManagerPic.Text = th.TopicManagerPic;
        txtTopicSummary.Text = th.TopicSummary;
        txt_datetime.Text =  th.CreateTime.ToString();
        this.HyperLink1.NavigateUrl = "topic_add.aspx?id=" + Request["id"];

        this.GridView1.DataSource = IAsk_SubTopicFac.GetList(Request["id"]);
        this.GridView1.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Goes to the subtopic page with this topic's id as tid.
        this.Response.Redirect("subtopic_detail.aspx?tid=" + Request["id"]);
    }
}
