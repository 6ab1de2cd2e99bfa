/*
 * Admin page that adds a new subtopic under a topic or edits an existing one. A query-string "id"
 * selects edit mode; without it, "tid" names the parent topic for a new subtopic. Page_Load checks
 * the admin right and fills the form only on the first request. Button1_Click then builds or
 * reloads the entity, copies the form into it, inserts or updates it through the rule object, and
 * returns to the parent topic page. Button2 uploads a title image into the text box that the save
 * step stores.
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
using Minedor.BusRule;
using Minedor.ClassLibrary;

public class admin_subtopic_detail : AdminPage, System.Web.SessionState.IRequiresSessionState
{
    protected  System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected  System.Web.UI.WebControls.Label lb_title;

    protected  System.Web.UI.WebControls.Label lblMsg;
    protected  System.Web.UI.WebControls.TextBox txt_title;

    protected  System.Web.UI.WebControls.RequiredFieldValidator rfdTitle;
    protected  System.Web.UI.WebControls.TextBox txtkeyword;
    protected  System.Web.UI.WebControls.TextBox txtSortID;
    protected  System.Web.UI.WebControls.TextBox txt_imgtitle;
    protected  System.Web.UI.WebControls.FileUpload file_titlepic;
    protected  System.Web.UI.WebControls.Button Button2;
    protected  System.Web.UI.WebControls.Label upload_msg;

    protected  System.Web.UI.WebControls.TextBox txtTopicSummary;

    protected  System.Web.UI.WebControls.Button Button1;
    protected  System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {

        // The right check runs on every request, postbacks included, before any form filling or
        // saving.
        checkadminRight("ArtList_mng");
        if (!IsPostBack)
        {
            // Filling only on the first request keeps the user's edits on postback, and
            // Button1_Click reads those edits.
            initdata();
        }
    }
    private void initdata()
    {
        
        // Whether "id" is present decides add mode or edit mode, here and again in Button1_Click.
        if (Request["id"] == null)
        {
            lb_title.Text = "添加子主题:" + IAsk_TopicFac.GetEntity(Request["tid"]).TopicTitle;
            // A default of "0" gives the int.Parse in Button1_Click a number when the user leaves
            // the sort field alone.
            txtSortID.Text = "0";
         
        }
        else
        {
            Minedor.Entity.IAsk_SubTopic  subTopic = Minedor.BusFacade.IAsk_SubTopicFac.GetEntity(Request["id"]);
            // In edit mode the parent title comes from the stored subtopic's TopicID, not from
            // "tid".
            lb_title.Text = "修改子主题:" + IAsk_TopicFac.GetEntity(subTopic.TopicID).TopicTitle;
            txt_imgtitle.Text = subTopic.SubTopicImg;
            txt_title.Text = subTopic.SubTopicTitle;
            txtTopicSummary.Text = subTopic.SubTopicSummary;
            txtkeyword.Text = subTopic.SubTopicKeyWord;
            txtSortID.Text  = subTopic.SortID.ToString();   
            Button1.Text = "修改内容";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        IAsk_SubTopic  subTopic;
        if (Request["id"] == null)
        {
            subTopic = new IAsk_SubTopic();
            // Only a new subtopic takes its parent from "tid"; an edited one keeps the TopicID it
            // was loaded with.
            subTopic.TopicID = Request["tid"];

        }
        else
        {
            subTopic = Minedor.BusFacade.IAsk_SubTopicFac.GetEntity(Request["id"]);

        }

        subTopic.SubTopicImg = txt_imgtitle.Text;
        subTopic.SubTopicTitle = txt_title.Text;
        subTopic.SubTopicSummary = txtTopicSummary.Text;
        subTopic.SubTopicKeyWord = txtkeyword.Text;
        // int.Parse throws on empty or non-numeric text, so the click ends before anything is
        // inserted or updated.
        subTopic.SortID =int.Parse(txtSortID.Text );
        IAsk_SubTopicRul del = new IAsk_SubTopicRul();
        if (Request["id"]  == null)
        {
            del.InsertEntity(subTopic);
        }
        else
        {
            del.UpdateEntity(subTopic);
        }
        // In both modes this returns to the parent topic's detail page through TopicID.
        Response.Redirect("topicdetail.aspx?id="+subTopic.TopicID );
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // The upload is given txt_imgtitle, whose text Button1_Click later saves as SubTopicImg.
        AdminUpload(file_titlepic,txt_imgtitle,upload_msg);
    }
}
