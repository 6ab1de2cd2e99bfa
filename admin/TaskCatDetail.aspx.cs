/*
 * Creates or edits a question category. The form covers its parent, priority, meta text, the user
 * roles allowed to ask and to answer, a power-user flag and three ad slots. Page_Load checks the
 * "classcat_add" right and reads "id" on every request, and InitData fills the controls on first
 * load. Post loads the entity by that id and refuses to go too deep, judged by the parent's
 * CatPath. It then copies the form into the entity and inserts or updates it depending on IsEmpty.
 * Button2_Click copies the chosen parent's role, power-user and ad settings into the form.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Minedor.Common;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.UICode;
using Minedor.Entity;
using Minedor.ClassLibrary;


public partial class admin_TaskCatDetail : AdminPage
{
    /// <summary>
    /// An empty id means a new category. It is read again on each request so that Post sees the
    /// same value as InitData.
    /// </summary>
    private string id = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("classcat_add");
        if (Request.QueryString["id"] != null)
            id = Request.QueryString["id"].ToString();
        if (!IsPostBack)
            InitData();
    }

    private void InitData()
    {
        BindOther();
        // The category ID is never typed in.
        txtTaskCatID.Enabled = false;
        // The three ad lists get the same areas. Each list gets a first item with value "",
        // meaning no ad is placed.
        RBind.BindDropDownList(drpaskad, AdverAreaFac.GetList(), "AdverAreaTitle", "AdverAreaID");
        drpaskad.Items.Insert(0, new ListItem("-选择要投放的广告位-", ""));
        RBind.BindDropDownList(drpcartad, AdverAreaFac.GetList(), "AdverAreaTitle", "AdverAreaID");
        drpcartad.Items.Insert(0, new ListItem("-选择要投放的广告位-", ""));
        RBind.BindDropDownList(drpsharead, AdverAreaFac.GetList(), "AdverAreaTitle", "AdverAreaID");
        drpsharead.Items.Insert(0, new ListItem("-选择要投放的广告位-", ""));   
        if (id != "")
        {
            Minedor.Entity.Iask_Cat model = Iask_CatFac.GetEntity(id);
            txtTaskCatName.Text = model.IaskCatName;
            txtTaskCatID.Text = model.IaskCatID;
            txtPri.Text = model.Pri.ToString ();
            txtMetaKeyword.Text = model.MetaKeyword;
            txtMetaDes.Text = model.MetaDes;
            
            drpParid.SelectedValue = model.ParentID;
            txtRemark.Text = model.Remark;
            // The role lists are bound before the stored selections below are applied, because
            // FindByValue can match only items that are already bound.
            lstUserGroupCanAnswer.DataTextField = "Name";
            lstUserGroupCanAnswer.DataValueField = "RoleID";
            lstUserGroupCanAnswer.DataSource = User_RoleFac.GetList();
            lstUserGroupCanAnswer.DataBind();
            lstUserGroupCanAsk.DataTextField = "Name";
            lstUserGroupCanAsk.DataValueField = "RoleID";
            lstUserGroupCanAsk.DataSource = User_RoleFac.GetList();
            lstUserGroupCanAsk.DataBind();
            // A stored value is selected only if that item exists; otherwise the list keeps its
            // default.
            if (DrponlyPoweruser.Items.FindByValue(model.OnlyPowerUser.ToString()) != null)
                DrponlyPoweruser.Items.FindByValue(model.OnlyPowerUser.ToString()).Selected = true;
            if (drpaskad.Items.FindByValue(model.AskAd) != null )
                drpaskad.Items.FindByValue(model.AskAd).Selected = true;
            if (drpcartad.Items.FindByValue(model.CartAd) != null )
                drpcartad.Items.FindByValue(model.CartAd).Selected = true;  
            if(drpsharead.Items.FindByValue(model.ShareAd) !=null )
                drpsharead.Items.FindByValue(model.ShareAd).Selected = true;
            // Stored roles are comma-separated RoleIDs ending in a comma, as Post writes them. For
            // example, "2,5," splits into "2", "5" and "", and the empty piece matches no item.
            if (model.UserGroupCanAnswer != null && model.UserGroupCanAnswer.Trim() != "")
            {
                string[] Users = model.UserGroupCanAnswer.Split(',');
                foreach (string user in Users)
                {
                    if (lstUserGroupCanAnswer.Items.FindByValue(user) != null)
                    {
                        lstUserGroupCanAnswer.Items.FindByValue(user).Selected = true;                    }
                }
            }
            if (model.UserGroupCanAsk != null && model.UserGroupCanAsk.Trim() != "")
            {
                string[] Users = model.UserGroupCanAsk.Split(',');
                foreach (string user in Users)
                {
                    if (lstUserGroupCanAsk.Items.FindByValue(user) != null)
                    {
                        lstUserGroupCanAsk.Items.FindByValue(user).Selected = true;
                    }
                }
            }
            lblInfo.Text = "编辑分类："+model.IaskCatName ;
            btnPost.Text = "编辑";
        }
        else
        {
            txtTaskCatID.Text = "系统自动生成";
            lblInfo.Text = "新增分类";
        }
    }




    private void BindOther()
    {

        // The parent list comes from the category tree. "000000" is added on top to mean a
        // top-level category.
        drpParid.DataSource = Iask_CatFac.GetTreeListForDrpList();
        drpParid.DataBind();
        drpParid.Items.Insert(0, new ListItem("作为顶级分类", "000000"));

    }

    protected void btnPost_Click(object sender,EventArgs e)
    {
        Post();
    }

    private void Post()
    {
        Minedor.Entity.Iask_Cat parentModel = Iask_CatFac.GetEntity(drpParid.SelectedValue);
        if (!parentModel.IsEmpty)
        {
            // Depth limit: the parent's CatPath, with its commas removed, is divided by 6. For
            // example, a path of four 6-character IDs gives 24/6 = 4, which is more than 3, so the
            // save is refused. A path of three gives 3, which is allowed.
            if ((parentModel.CatPath).Replace(",", "").Length / 6 > 3)//为多少级分类
            {
                lblMsg.Text = "已经到最底层分类";
                return;
            }
        } 
        // With id "" the loaded model's IsEmpty flag later selects insert; otherwise the stored
        // category is updated.
        Minedor.Entity.Iask_Cat model = Iask_CatFac.GetEntity(id);
        model.MetaDes = txtMetaDes.Text;
        model.MetaKeyword = txtMetaKeyword.Text;
        model.ParentID = drpParid.SelectedValue;
        // The priority must be an integer; int.Parse throws on text such as "abc".
        model.Pri = int.Parse(txtPri.Text);
        model.IaskCatName = txtTaskCatName.Text;
        model.Remark = txtRemark.Text;
        model.OnlyPowerUser = int.Parse(DrponlyPoweruser.SelectedValue);
        // The role list is cleared and rebuilt from the selected items, so roles left unselected
        // are dropped. Each value gets a trailing comma; roles 2 and 5 give "2,5,".
        model.UserGroupCanAnswer = "";
        model.ShareAd = drpsharead.SelectedValue;
        model.AskAd = drpaskad.SelectedValue;
        model.CartAd = drpcartad.SelectedValue;
        foreach (ListItem li in lstUserGroupCanAnswer.Items)
        {
            if (li.Selected)
                model.UserGroupCanAnswer = model.UserGroupCanAnswer + li.Value + ",";
        }
        model.UserGroupCanAsk = "";
        foreach (ListItem li in lstUserGroupCanAsk.Items)
        {
            if (li.Selected)
                model.UserGroupCanAsk = model.UserGroupCanAsk + li.Value + ",";
        }
        Iask_CatRul  rul = new Iask_CatRul();
        string result = "";
        // A new category starts with IaskNum 0, IsShow true and the current time.
        if (model.IsEmpty)//添加分类
        {
            model.IaskNum = 0;
            model.IsShow = true;
            model.CreateTime = DateTime.Now;
            if (rul.InsertEntity(model))
                result = "添加成功";
            else
                result = "添加失败";
        }
        else
        {
            if (rul.UpdateEntity(model))
                result = "编辑成功";
            else
                result = "编辑失败";
        }
       
        lblMsg.Text = result;
        // The confirm box sends the browser to taskcatlist.aspx on OK; Cancel stays on this page.
        RegClientScript("result", "<script language='javascript'>if(confirm('" + result + "，点击“确认”返回列表；点击“取消”，继续操作！')){window.location='taskcatlist.aspx';}</script>");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        //获取上级的权限       
        if (drpParid.SelectedValue == "000000")
        {
            RegClientAlert("请选择子类");
        }
        else
        {
            Minedor.Entity.Iask_Cat parentModel = Iask_CatFac.GetEntity(drpParid.SelectedValue);
            if (parentModel.UserGroupCanAnswer != null && parentModel.UserGroupCanAnswer.Trim() != "")
            {
                string[] Users = parentModel.UserGroupCanAnswer.Split(',');
                // Parent roles are added to the current selections; roles already selected stay
                // selected.
                foreach (string user in Users)
                {
                    if (lstUserGroupCanAnswer.Items.FindByValue(user) != null)
                    {
                        lstUserGroupCanAnswer.Items.FindByValue(user).Selected = true;
                    }
                }
            }
            if (parentModel.UserGroupCanAsk != null && parentModel.UserGroupCanAsk.Trim() != "")
            {
                string[] Users = parentModel.UserGroupCanAsk.Split(',');
                foreach (string user in Users)
                {
                    if (lstUserGroupCanAsk.Items.FindByValue(user) != null)
                    {
                        lstUserGroupCanAsk.Items.FindByValue(user).Selected = true;
                    }
                }
            }
            // Each setting is copied only if the parent's value exists in the matching list, so
            // SelectedValue gets only values that exist.
            if (DrponlyPoweruser.Items.FindByValue(parentModel.OnlyPowerUser.ToString()) != null)
                DrponlyPoweruser.SelectedValue = parentModel.OnlyPowerUser.ToString();
            if (drpaskad.Items.FindByValue(parentModel.AskAd) != null)
                drpaskad.SelectedValue = parentModel.AskAd;
            if (drpcartad.Items.FindByValue(parentModel.CartAd) != null)
                drpcartad.SelectedValue = parentModel.CartAd;
            if (drpsharead.Items.FindByValue(parentModel.ShareAd) != null)
                drpsharead.SelectedValue = parentModel.ShareAd;
        }
    }
}
