/*
 * Adds or edits one answer record; the presence of the "id" request value chooses the mode. On
 * first load, initdata either fills defaults (the current admin name and the current time, with
 * the best-answer button hidden) or copies the stored answer into the form. Button1 creates a new
 * entity or reloads the stored one, copies the form into it, then inserts or updates. Button2
 * marks the answer as best.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;
public partial class admin_answerdetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("usersharemng");
        // The editor path is set on every request, not only the first, so it is also in place on
        // postbacks.
        txtAnswerContent.BasePath = "/" + setuppath + "FckEditorv2/";
        if (!IsPostBack)
        {
            initdata();
        }
    }
    void initdata()
    {
        if (Request["id"] == null)
        {
            lb_title.Text = "添加答案";
            txtUserName.Text = username;
            txtAnswerTime.Text = System.DateTime.Now.ToString();
            // In add mode there is no stored answer yet to mark as best.
            Button2.Visible = false;
        }
        else
        {

            IAskAnswer ias = IAskAnswerFac.GetEntity(Request.QueryString["id"]);
            lb_title.Text = "修改用户答案";
            txtAnswerContent.Value = ias.AnswerContent;
            txtAnswerTime.Text = ias.AnswerTime.ToString();
            txtRefURL.Text = ias.RefURL;
            txtUserName.Text = ias.UserName;
            chkDelFlag.Checked = ias.DelFlag;
            chkIsBest.Checked = ias.IsBest;
            txtAskid.Text = ias.IAskContentID.ToString();
            Button1.Text = "修改内容";

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        IAskAnswer ias;
        if (Request["id"] == null)
        {
            ias = new IAskAnswer();
        }
        else
        {
            // Reloading the stored entity keeps any fields the form does not show.
            ias = IAskAnswerFac.GetEntity(Request.QueryString["id"]);
        }

        ias.AnswerContent = txtAnswerContent.Value;
        // DateTime.Parse throws if the time box does not hold a parseable date.
        ias.AnswerTime = DateTime.Parse(txtAnswerTime.Text);
        ias.RefURL = txtRefURL.Text;
        ias.UserName = txtUserName.Text;
        ias.DelFlag = chkDelFlag.Checked;
        ias.IsBest = chkIsBest.Checked;
        ias.IAskContentID = txtAskid.Text;
        if (Request["id"] == null)
        {
            new IAskAnswerRul().InsertEntity(ias);
            // The message is a script: if the user confirms, the browser goes to the answer list
            // for the question id entered in txtAskid.
            lblMsg.Text = "<script>if(confirm('添加成功,是否返回提问列表')){window.location='iaskanswerlist.aspx?id=" + ias.IAskContentID + "';}</script>";
        } 
        else
        {
            new IAskAnswerRul().UpdateEntity(ias);
            lblMsg.Text = "<script>if(confirm('修改成功,是否返回提问列表')){window.location='iaskanswerlist.aspx?id=" + ias.IAskContentID + "';}</script>";
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // The id comes from the request and the second argument is an empty string; on success the
        // button is disabled so it cannot be clicked again.
        if (new IAskAnswerRul().SetBestAnswer(Request["id"],""))
        {
            lblMsg.Text = "已经设置为最佳答案并将转让积分";
            Button2.Enabled =false;
        }
        else
        {
            lblMsg.Text = "未设置成功";
        }
    }
}
