/*
 * Admin page for creating or editing a question category. It fills the parent drop-down and two
 * role lists, and when catid is given it loads that category into the form. The save handler first
 * rejects a parent that sits too deep in the tree. It then builds an Iask_Cat from the form,
 * joining the selected role IDs into comma-terminated strings. It inserts when the ID box holds
 * "系统创建" and updates otherwise. Button2 copies the chosen parent's role selections and power-user
 * setting onto the form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.UICode;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;
public partial class admin_classcat_add :AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("classcat_add");

        if (!IsPostBack)
        {
            // The lists must be bound before any value in them can be selected, so initdata runs
            // before the category is loaded.
            initdata();
            if (Request["catid"] != null && Request["catid"] != "")
            {
                Iask_Cat cat = Iask_CatFac.GetEntity(Request["catid"]);
                txt_TaskCatName.Text = cat.IaskCatName;
                txt_TaskCatID.Text = cat.IaskCatID;
                txt_Pri.Text = cat.Pri.ToString();
                txt_MetaKeyword.Text = cat.MetaKeyword;
                txt_MetaDes.Text = cat.MetaDes;

                drp_parid.SelectedValue = cat.ParentID;
                if (DrponlyPoweruser.Items.FindByValue(cat.OnlyPowerUser.ToString()) != null) DrponlyPoweruser.Items.FindByValue(cat.OnlyPowerUser.ToString()).Selected = true;
                // Values saved by Button1_Click end with a comma, so Split also yields an empty
                // last piece. Only pieces found in the list are selected.
                if (cat.UserGroupCanAnswer != null && cat.UserGroupCanAnswer.Trim() != "")
                {
                    string[] sales = cat.UserGroupCanAnswer.Split(',');
                    foreach (string sale in sales)
                    {
                        if (lstUserGroupCanAnswer.Items.FindByValue(sale) != null)
                        {
                            lstUserGroupCanAnswer.Items.FindByValue(sale).Selected = true;
                        }
                    }
                }
                if (cat.UserGroupCanAsk != null && cat.UserGroupCanAsk.Trim() != "")
                {
                    string[] sales = cat.UserGroupCanAsk.Split(',');
                    foreach (string sale in sales)
                    {
                        if (lstUserGroupCanAsk.Items.FindByValue(sale) != null)
                        {
                            lstUserGroupCanAsk.Items.FindByValue(sale).Selected = true;
                        }
                    }
                }


                txt_Remark.Text = cat.Remark;
                Button1.Text = "修改";
            }
        }
    }

    /// <summary>
    /// Binds the parent drop-down and both role lists. It is also called after a successful update,
    /// and rebinding drops any current selections.
    /// </summary>
    private void initdata()
    {
        drp_parid.DataSource = Iask_CatFac.GetTreeListForDrpList();
        drp_parid.DataBind();

        // Both role lists come from User_RoleFac.GetList, showing Name and using RoleID as the
        // stored value.
        lstUserGroupCanAnswer.DataTextField = "Name";
        lstUserGroupCanAnswer.DataValueField = "RoleID";
        lstUserGroupCanAnswer.DataSource = User_RoleFac.GetList();
        lstUserGroupCanAnswer.DataBind();
        lstUserGroupCanAsk.DataTextField = "Name";
        lstUserGroupCanAsk.DataValueField = "RoleID";
        lstUserGroupCanAsk.DataSource = User_RoleFac.GetList();
        lstUserGroupCanAsk.DataBind();
        drp_parid.DataBind();
        // The top-level choice is inserted after binding so that DataBind does not remove it. Its
        // value "000000" is the one Button2_Click tests for.
        drp_parid.Items.Insert(0, new ListItem("作为顶级分类", "000000"));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
       
        int pri = 0;
        // The depth check runs only when the chosen parent resolves to a real category, meaning
        // IsEmpty is false.
        Iask_Cat cat = Iask_CatFac.GetEntity(drp_parid.SelectedValue);
        if (!cat.IsEmpty)
        {
            // Each 6 characters of the comma-free path count as one level, using integer division.
            // A four-ID path "000001,000002,000003,000004" gives 24/6 = 4, which is over 3, so it
            // is rejected. A three-ID path gives 18/6 = 3 and is allowed.
            if (cat.CatPath.Replace(",", "").Length / 6 > 3)
            {
                label_msg.Text = "已经到最底层分类";
                return;
            }
        }

        Iask_Cat iaskcat;
        // The ID box holding "系统创建" marks a new category. Any other text is treated as an existing
        // ID and loaded for editing.
        if (txt_TaskCatID.Text == "系统创建")
        {
            iaskcat = new Iask_Cat();
            // The count starts at 0 only for new categories. Edits keep the stored count.
            iaskcat.IaskNum = 0;            
        }
        else
        {
            iaskcat = Iask_CatFac.GetEntity(txt_TaskCatID.Text);
        }
        // CreateTime is set to now on both insert and update.
        iaskcat.CreateTime = System.DateTime.Now;

        iaskcat.IsEmpty = false;
        iaskcat.IsShow = true;
        iaskcat.MetaDes = txt_MetaDes.Text;
        iaskcat.MetaKeyword = txt_MetaKeyword.Text;
        iaskcat.ParentID = drp_parid.SelectedValue;
        // int.Parse throws if the priority box is not a number.
        iaskcat.Pri = int.Parse(txt_Pri.Text);
        iaskcat.IaskCatName = txt_TaskCatName.Text;
        // Both role strings are rebuilt from scratch, with each selected RoleID followed by a
        // comma. Roles 2 and 5 give "2,5,".
        iaskcat.UserGroupCanAnswer = "";

        iaskcat.OnlyPowerUser = int.Parse(DrponlyPoweruser.SelectedValue); 
            
       
        foreach (ListItem li in lstUserGroupCanAnswer.Items)
        {
            if (li.Selected) iaskcat.UserGroupCanAnswer = iaskcat.UserGroupCanAnswer + li.Value + ",";
        }

        iaskcat.UserGroupCanAsk = "";
        foreach (ListItem li in lstUserGroupCanAsk.Items)
        {
            if (li.Selected) iaskcat.UserGroupCanAsk = iaskcat.UserGroupCanAsk + li.Value + ",";
        }
       
        iaskcat.Remark = txt_Remark.Text;

        Iask_CatRul rul = new Iask_CatRul();

        if (txt_TaskCatID.Text == "系统创建")
        {
            if (rul.InsertEntity(iaskcat))
            {
                label_msg.Text = "添加成功";
                RegClientScript( "<script>if(confirm('添加成功,是否返回')){window.location='TaskCatList.aspx';}</script>");
            }
            else
            {
                label_msg.Text = "添加失败";
            }
        }
        else
        {
            if (rul.UpdateEntity(iaskcat))
            {
                label_msg.Text = "修改成功";
                // Rebinding clears the selections, so the parent and both role lists are selected
                // again from the saved entity. Each value is checked with FindByValue first.
                initdata();  
                if (drp_parid.Items.FindByValue(iaskcat.ParentID) != null) drp_parid.SelectedValue = iaskcat.ParentID;
                foreach (string sale in iaskcat.UserGroupCanAnswer.Split(','))
                {
                    if (lstUserGroupCanAnswer.Items.FindByValue(sale) != null) lstUserGroupCanAnswer.Items.FindByValue(sale).Selected = true;
                }
                foreach (string sale in iaskcat.UserGroupCanAsk.Split(','))
                {
                    if (lstUserGroupCanAsk.Items.FindByValue(sale) != null) lstUserGroupCanAsk.Items.FindByValue(sale).Selected = true;
                }
            }
            else
            {
                label_msg.Text = "修改失败"; 
            }
        }
    }
    /// <summary>
    /// Copies the chosen parent's answer and ask roles and its OnlyPowerUser value into the form.
    /// It only adds selections and never clears roles that were already selected.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The top-level entry has no category to copy from, so the user is asked to pick a real
        // one.
        if (drp_parid.SelectedValue == "000000")
        {
            RegClientAlert("请选择子类");
        }
        else
        {
            Iask_Cat cat = Iask_CatFac.GetEntity(drp_parid.SelectedValue);
           if (cat.UserGroupCanAnswer != null && cat.UserGroupCanAnswer.Trim() != "")
                {
                    string[] sales = cat.UserGroupCanAnswer.Split(',');
                    foreach (string sale in sales)
                    {
                        if (lstUserGroupCanAnswer.Items.FindByValue(sale) != null)
                        {
                            lstUserGroupCanAnswer.Items.FindByValue(sale).Selected = true;
                        }
                    }
                }
                if (cat.UserGroupCanAsk != null && cat.UserGroupCanAsk.Trim() != "")
                {
                    string[] sales = cat.UserGroupCanAsk.Split(',');
                    foreach (string sale in sales)
                    {
                        if (lstUserGroupCanAsk.Items.FindByValue(sale) != null)
                        {
                            lstUserGroupCanAsk.Items.FindByValue(sale).Selected = true;
                        }
                    }
                }
                if (DrponlyPoweruser.Items.FindByValue(cat.OnlyPowerUser.ToString()) != null) DrponlyPoweruser.SelectedValue = cat.OnlyPowerUser.ToString();
        }


    }
}
