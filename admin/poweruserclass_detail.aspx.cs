/*
 * Edits or creates one power-user class record in the admin area, and the presence of the "id"
 * request value selects the mode. On first load BindData fills the three text boxes from the
 * stored entity. On submit Button1_Click copies the boxes back, inserts or updates, and redirects
 * to the list page on success. Button2_Click uploads an image through the base page and puts the
 * result in the picture box.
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
using Minedor.BusRule;
using Minedor.UICode;

public partial class admin_poweruserclass_detail :AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right check runs before any data is read, so binding only follows it.
        checkadminRight("powerusermng");
        if (!IsPostBack)
            BindData();
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void BindData()
    {
        if (Request["id"] != null)
        {
            lb_title.Text = "编辑类别";
            // int.Parse throws on a non-numeric id.
            IAskPowerUserClass entity = IAskPowerUserClassFac.GetEntity(int.Parse(Request["id"])); 
            txtComment.Text = entity.PowerClassSummary;
            txtPowerClassName.Text = entity.PowerClassName;
            txtPowerUserPic.Text = entity.PowerClassPic;
            Button1.Text = "编辑内容";
        }
        else
        {
            lb_title.Text = "添加类别";

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        IAskPowerUserClass entity;
        if (Request["id"] == null)
        {
            entity = new IAskPowerUserClass();
            
        }
        else
        {
            // Loads the stored entity so that its properties not shown on this form come from the
            // saved record rather than defaults.
            entity = IAskPowerUserClassFac.GetEntity(int.Parse(Request["id"]));   
           
        }
        entity.PowerClassName = txtPowerClassName.Text;
        entity.PowerClassPic = txtPowerUserPic.Text;
        entity.PowerClassSummary = txtComment.Text;

        if (Request["id"] == null)
        {
            // On a false result there is no redirect and no message, so the page shows again with
            // the entered text.
            if (new IAskPowerUserClassRul().InsertEntity(entity))
            {
                Response.Redirect("poweruserclass.aspx");
            }
        }
        else
        {
            if (new IAskPowerUserClassRul().UpdateEntity(entity))
            {   
                Response.Redirect("poweruserclass.aspx");
            }  
        }
      
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        AdminUpload(fileupload, txtPowerUserPic, upload_msg);
    }
}
