/*
 * Creates or edits an article; the presence of the "aid" request value chooses the mode. initdata
 * binds the category list, preselects "cid" if one is given, then either fills in a default author
 * and time or loads the stored article. Button1 requires a title, copies the form into a new or
 * reloaded entity, and inserts or updates it. The result message is prefixed with the lb_title
 * text. Button2 uploads a title picture through AdminUpload into txt_imgtitle.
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
using Minedor.WebCtrlLib;
using Minedor.Common;
using Minedor.Entity;


public partial class admin_articledetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("ArtList_mng");
        txt_content.BasePath = "/" + setuppath + "FckEditorv2/";
        if (!IsPostBack)
        {
            initdata();
        }
    }
    void initdata()
    {
        // Categories must be bound before any SelectedValue assignment, both the one from cid and
        // the one from the stored article.
        drp_artcatList.DataSource = Article_CatFac.GetList(); drp_artcatList.DataBind();
        if (Request["cid"] != null)
        {
            drp_artcatList.SelectedValue = Request["cid"];
        }
        if (Request["aid"] == null)
        {
            lb_title.Text = "添加内容信息";
            txtauthor.Text = username;
            txt_datetime.Text = System.DateTime.Now.ToString();
        }
        else
        {

            // In edit mode the stored category set below replaces any cid preselection;
            // Int32.Parse throws if aid is not an integer.
            Article_Mst art = Article_MstFac.GetEntity(Int32.Parse(Request["aid"]));
            lb_title.Text = "修改内容信息";
            drp_artcatList.SelectedValue = art.ArtCatID;
            txt_content.Value = art.Content;
            txt_datetime.Text = art.CreateTime.ToString();
            txt_url.Text = art.OutUrl;
            txt_title.Text = art.Title;
            txtauthor.Text = art.Username;
            txt_imgtitle.Text = art.ArtTitleImg;
            txt_ArtSummery.Text = art.ArtSummery;
            Button1.Text = "修改内容";

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Titles that are empty or only whitespace are rejected before any entity is loaded.
        if (txt_title.Text.Trim() == "")
        {
            lblMsg.Text = "请填写标题"; return;
        }

        Article_Mst art;
        if (Request["aid"] == null)
        {
            art = new Article_Mst();
        }
        else
        {
            art = Article_MstFac.GetEntity(Int32.Parse(Request["aid"]));
        }

        art.ArtCatID = drp_artcatList.SelectedValue;
        art.Content = txt_content.Value;
        // Text that does not convert to a date falls back to the current time, so the save still
        // goes through.
        try
        {
            art.CreateTime = Convert.ToDateTime(txt_datetime.Text);
        }
        catch
        {
            art.CreateTime = DateTime.Now;
        }
        // IsDelete is set to 0 on every save, so an edit also resets it.
        art.IsDelete = 0;
        art.OutUrl = txt_url.Text;
        art.Title = txt_title.Text;
        art.Username = txtauthor.Text;
        art.ArtTitleImg = txt_imgtitle.Text;
        art.ArtSummery = txt_ArtSummery.Text;
        // The message prefix is lb_title's text, which initdata set to the add or edit wording.
        if (Request["aid"] == null)
        {   if (new Article_MstRul().InsertEntity(art))
            { lblMsg.Text = lb_title.Text + "成功"; }
            else
            {
                lblMsg.Text = lb_title.Text + "失败";
            }
        }
        else
        {   if (new Article_MstRul().UpdateEntity(art))
            { lblMsg.Text = lb_title.Text + "成功"; }
            else
            {
                lblMsg.Text = lb_title.Text + "失败";
            }
        }

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // AdminUpload receives the file control, the text box that receives the result and the
        // label for its message.
        AdminUpload(file_titlepic, txt_imgtitle, upload_msg);
    }
}
