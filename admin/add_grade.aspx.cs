/*
 * Admin page for adding or editing a user grade. When a gradeid query value is given, it loads
 * that grade into the text boxes and locks the ID box; otherwise the form starts blank. On submit
 * it copies the form onto the fetched User_Grade, saves it through User_GradeRul.InsertEntity and
 * redirects to grade_manage.aspx. Page_Load checks the "usergradelist" right and reads gradeid on
 * every request, so the click handler still sees it on postback.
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

public partial class admin_add_grade : AdminPage
{
    /// <summary>
    /// An empty value means create mode. The field is filled again from the query string on each
    /// request, because field values are not kept between postbacks.
    /// </summary>
    string gradeid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("usergradelist");
        if (Request.QueryString["gradeid"]!=null)
        {
            gradeid = Request.QueryString["gradeid"].ToString();
        }
        if (!IsPostBack)  //判断页面是否是第一次打开
        {
            InitData();
        }
    }     
    //数据初始化
    private void InitData()
    {
        if (gradeid == "")
        {
            btnAdd.Text = "新增";
        }
        else
        {   
            User_Grade entity = User_MstFac.GetEntitya(int.Parse(gradeid));
            txtID.Text = entity.GradeID.ToString();
            txtname.Text = entity.Name;
            txtPoint.Text = entity.Point.ToString();
            txtSignPic.Text = entity.SignPic;
            txtID.Enabled = false;
            btnAdd.Text = "更新" + entity.Name ;
          
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // In edit mode the query-string ID wins, since txtID is disabled. In create mode the typed
        // ID is used, and int.Parse throws on non-numeric text, as it does for the point value.
        int gradeID = gradeid != "" ? int.Parse(gradeid) : int.Parse(txtID.Text.Trim().ToString());
        string gradeName=txtname.Text.Trim().ToString();
        int point = int.Parse(txtPoint.Text.Trim().ToString());
        string signPic = txtSignPic.Text.Trim().ToString();
        
        // The existing grade is fetched and its fields are overwritten. Both modes then save
        // through InsertEntity.
        User_Grade entity = User_MstFac.GetEntitya(gradeID);
        entity.GradeID = gradeID ;
        entity.Name = gradeName ;
        entity.Point = point;
        entity.SignPic = signPic;
        User_GradeRul rul = new User_GradeRul();
        rul.InsertEntity(entity);
        Response.Redirect("grade_manage.aspx",true);
    }
}
