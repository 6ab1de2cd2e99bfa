/*
 * Adds or edits an expert-team entry. With no "id" request value the form starts empty; otherwise
 * InitData loads the entry, fills the controls and locks the name. Button1_Click copies the
 * controls onto a new or reloaded entity, joins the selected categories into one comma-separated
 * string, inserts or updates, and shows a confirm script that can return to the list. Both list
 * controls are bound before any saved values are selected in them, so that matching by value can
 * work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
public partial class admin_iaskpoweruserdetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("powerusermng");
       
        // The editor's base path is root-relative, built from setuppath followed by the editor
        // folder.
        this.txtPowerUserIntro.BasePath = "/" + setuppath + "FckEditorv2/";
        if (!IsPostBack)
        {
            InitData();
        }
    }

    void InitData()
    {
        // The category name is shown and the category ID is the value, and these IDs are what
        // BestClass stores.
        Minedor.ClassLibrary.RBind.BindListBox(drpiaskcatlist, Iask_CatFac.GetTreeListForDrpListIask(), "IaskCatName","IaskCatID");

        // Text and value are both the class name, so PowerUserClass holds the name itself. The
        // empty-valued placeholder is inserted after binding so it comes first.
        Minedor.ClassLibrary.RBind.BindDropDownList(drptype, IAskPowerUserClassFac.GetList(), "PowerClassName","PowerClassName");
        drptype.Items.Insert(0,new ListItem("-选择分类-",""));
        if (Request["id"] == null)
        {
            lb_title.Text = "添加专家团";
        }
        else
        {
            IAskPowerUser mst = IAskPowerUserFac.GetEntity(Request.QueryString["id"]);

            lb_title.Text = "修改专家团信息";
            // BestClass is split on commas, and empty pieces and IDs not in the list are skipped.
            // For example, "3,,7" selects 3 and 7 if both are present.
            if (mst.BestClass != "" && mst.BestClass != null)
            {
                string[] tmpstr = mst.BestClass.Split(',');
                foreach (string tmp in tmpstr)
                {

                    if (tmp != "" && tmp != null)
                    {
                        if (drpiaskcatlist.Items.FindByValue(tmp) != null) drpiaskcatlist.Items.FindByValue(tmp).Selected = true;
                    }
                }
            }
            txtPowerUserIntro.Value = mst.PowerUserIntro;
            txtPowerUserName.Text = mst.PowerUserName;
            txtPowerUserName.Enabled = false;
            
            // The saved class is selected only if it still exists in the list; otherwise the
            // placeholder stays selected.
            if (drptype.Items.FindByValue(mst.PowerUserClass)!=null) drptype.SelectedValue = mst.PowerUserClass;
            txtPowerUserPic.Text = mst.PowerUserPic;
            chkAdminIntro.Checked = mst.AdminIntro;
            chkIsAudit.Checked = mst.IsAudit;
            txtComment.Text = mst.Comment;

            Button1.Text = "修改内容";
        }

    }
    protected void Button2_Click(object sender, EventArgs e)
    {

        AdminUpload(fileupload, txtPowerUserPic, upload_msg);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        IAskPowerUser mst;
        // In edit mode the stored entity is reloaded, so any fields not on this form keep their
        // saved values.
        if (Request["id"] == null)
        {
             mst = new IAskPowerUser();
            
        }
        else
        {
            mst = IAskPowerUserFac.GetEntity(Request.QueryString["id"]);
        }
        mst.PowerUserIntro = this.txtPowerUserIntro.Value;
        mst.PowerUserName =  txtPowerUserName.Text;
        mst.PowerUserPic = txtPowerUserPic.Text;
        mst.AdminIntro = chkAdminIntro.Checked;
        mst.IsAudit = chkIsAudit.Checked;
        mst.PowerUserClass = drptype.SelectedValue;
        mst.Comment = txtComment.Text;


        // Selecting items 3 and 7 builds "3,7,", and the trailing comma is then removed to give
        // "3,7", the format InitData splits. With no selection the string stays empty.
        string ids = "";
        foreach (ListItem li in drpiaskcatlist.Items) {
            if (li.Selected) ids += li.Value + ",";
        }

        if (ids != "") ids = ids.Remove(ids.Length - 1, 1);//去除最后一个“，”
        mst.BestClass = ids;

        if (Request["id"] == null)
        {
            new IAskPowerUserRul().InsertEntity(mst);
            // The script is written into the label text, so the browser runs it on render and asks
            // before going back to the list.
            this.lblMsg.Text = "<script>if(confirm('添加成功,是否返回列表')){window.location='iaskpoweruser.aspx';}</script>";
        }
        else
        {
            new IAskPowerUserRul().UpdateEntity(mst);
            this.lblMsg.Text = "<script>if(confirm('修改成功,是否返回列表')){window.location='iaskpoweruser.aspx';}</script>";
        }
    }
}
