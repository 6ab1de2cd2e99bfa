/*
 * Creates or edits a topic; the presence of the "id" request value chooses the mode, and saving
 * returns to topiclist.aspx. The colour list is bound before initdata so that a stored colour can
 * be selected. Button2 and Button3 upload the topic picture and the manager picture into their
 * text boxes. Button4 copies a user's remark and head into the manager fields. drpcolor_PreRender
 * tints each colour option.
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
using Minedor.ClassLibrary;
using Minedor.Common;
using Minedor.Entity;



public partial class admin_topic_add : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        checkadminRight("ArtList_mng");
        if (!IsPostBack)
        {
            RBind.BindDropDownList(drpcolor, IAsk_TopicFac.GetColorList(), "ColorCode", "ColorName");
            initdata();
        }
    }
    void initdata()
    {
        if (Request["id"] == null)
        {
            lb_title.Text = "添加主题";
            txt_datetime.Text = System.DateTime.Now.ToString();
        }
        else
        {

            IAsk_Topic t = IAsk_TopicFac.GetEntity( Request["id"] );
            lb_title.Text = "修改主题";
            txt_imgtitle.Text = t.TopicPic;
            txt_title.Text = t.TopicTitle;
            txtTopicManager.Text = t.TopicManager;
            txtTopicManagerIntro.Text = t.TopicManagerIntro;
            txtTopicManagerPic.Text = t.TopicManagerPic;
            txtTopicSummary.Text = t.TopicSummary;
            
            txt_datetime.Text = t.CreateTime.ToString();
            // The stored colour is selected only if it is among the options; otherwise the default
            // selection stays.
            if (drpcolor.Items.FindByValue(t.TopicColor) != null)
                drpcolor.SelectedValue = t.TopicColor;
            Button1.Text = "修改内容";

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
       
        IAsk_Topic t;
        if (Request["id"] == null)
        {
             t = new IAsk_Topic();
        }
        else
        {
            t = IAsk_TopicFac.GetEntity( Request["id"]);
        }

        t.TopicPic=txt_imgtitle.Text;
        t.TopicTitle=txt_title.Text;
        t.TopicManager=txtTopicManager.Text;
        t.TopicManagerIntro=txtTopicManagerIntro.Text;
        t.TopicManagerPic=txtTopicManagerPic.Text;
        t.TopicSummary=txtTopicSummary.Text;

        // DateTime.Parse throws if the date box does not hold a parseable date.
        t.CreateTime=System.DateTime.Parse(txt_datetime.Text);
        t.TopicColor=drpcolor.SelectedValue;

        IAsk_TopicRul topicrul = new IAsk_TopicRul();
        if (Request["id"] == null)
        {
            topicrul.InsertEntity(t);
             
        }
        else
        {
            topicrul.UpdateEntity(t);
            
        }
        // The browser goes to the topic list after either branch.
        Response.Redirect("topiclist.aspx");

    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        AdminUpload(file_titlepic, txt_imgtitle,upload_msg);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        AdminUpload(FileUpload1, txtTopicManagerPic, upload_msg2);
    }
    protected void drpcolor_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in drpcolor.Items)
        {
            // Each option is painted with its own value as a CSS colour, for example "#ff0000"
            // gives "background-color:#ff0000". ListItem attributes are not kept in view state, so
            // this runs on every render.
            li.Attributes["style"] = "background-color:"+li.Value;
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Looks up the user by the name typed in the manager box, then fills the intro from Remark
        // and the picture from Head.
        User_Mst user = User_MstFac.GetEntity(txtTopicManager.Text);
        txtTopicManagerIntro.Text = user.Remark;
        txtTopicManagerPic.Text = user.Head;

    }

}
