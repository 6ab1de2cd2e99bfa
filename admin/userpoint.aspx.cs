/*
 * Manages user point entries in the admin area. It lists them, optionally filtered by user name,
 * deletes checked rows, adds an entry for a named user and triggers a recalculation. binddata
 * pulls one page from User_PointFac using the name box and the pager, and each action that changes
 * data or the filter calls it again. A "username" query value pre-fills the filter on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using System.Text;

public partial class admin_userpoint:Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("userpoint_mng");
        if (!IsPostBack)
        {
            // Runs only on the first request, so on postbacks the box keeps what the user typed.
            txtusername.Text = Request["username"]==null?"":Request["username"];
            binddata();
        }
    }

    private void binddata()
    {
        int count;
        GridView1.DataSource = User_PointFac.GetList(txtusername.Text,WebPPager1.PageSize, WebPPager1.PageIndex, out count);
        WebPPager1.RecordCount = count;
        GridView1.DataBind();
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        binddata();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search restarts at page 1, since the old index may exceed the filtered page count.
        WebPPager1.PageIndex = 1;
        binddata();
    }

    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        User_PointRul rul = new User_PointRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow gv = GridView1.Rows[i];
            CheckBox cbx = (CheckBox)gv.FindControl("ChkSel");
            if (cbx.Checked)
            {
                string id = GridView1.DataKeys[i].Value.ToString();
                // Loads the entity by its key and then deletes by the entity's ID.
                User_Point entity = User_PointFac.GetEntity(int.Parse(id));
                // A failure stops the loop. Rows already deleted stay deleted, and the list
                // returns to page 1 with the failing id in the message.
                if (!rul.DeleteEntity(entity.ID))
                {
                    lblMsg.Text = "删除用户积分" + id + "失败";
                    WebPPager1.PageIndex = 1;
                    binddata();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        binddata();
        lblMsg.Text = "删除用户积分成功";
    } 
    protected void Button2_Click(object sender, EventArgs e)
    {
       // The lookup is by the typed name, and a missing user is detected through IsEmpty.
       User_Mst entity=User_MstFac.GetEntity(txtUserName2.Text);
       User_Point point = new User_Point();
       if (entity.IsEmpty)
       {
           lblMsg.Text = "用户不存在";
           return;
       }
       else
       {
           try
           {
               // Any parse failure is caught and reported. For example, "abc", an empty box and
               // "99999999999" (outside Int32) all give the format message.
               point.Point = int.Parse(txtpoint.Text);
           }
           catch
           {
               lblMsg.Text = "积分格式不正确";
               return;
           }          
           // Only zero is rejected. A negative value such as -5 passes and is stored as an entry
           // of -5.
           if (point.Point == 0)
           {
               lblMsg.Text = "积分不能为0.该积分无意义";
           }
           else
           {
               // Stores the user name from the looked-up record, not the raw text box.
               point.Username = entity.Username;
               point.Remark = drpresult.SelectedValue;
               // ChangeLeavl is set to 1 only when the box is checked. Otherwise it keeps the
               // value a new User_Point starts with.
               if(chkchenageleval.Checked)
                  point.ChangeLeavl=1;

               if (new User_PointRul().InsertEntity(point))
               {
                   lblMsg.Text = "添加成功";
                   // Rebinds with the current filter and page index, which are not reset.
                   binddata();
               }
               else
               {
                   lblMsg.Text = "添加失败";
               }
           }
       }
    }
    

    /// <summary>
    /// Builds the same select-all script as the grade list. It emits one assignment per row on the
    /// current page and hooks it to the header box's click.
    /// </summary>
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count == 0)
            return;
        foreach (GridViewRow gvr in GridView1.Controls[0].Controls)
        {
            if (gvr.RowType == DataControlRowType.Header)
            {
                CheckBox cbxAll = (CheckBox)gvr.FindControl("chkAll");
                StringBuilder sb = new StringBuilder();
                sb.Append("<script language='javascript'> \n");
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                sb.Append("        bAll = document.all('" + cbxAll.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    sb.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                
                sb.Append("</script> \n");
                RegClientScript("checkStatus", sb.ToString());
                cbxAll.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }
    protected void WebButton1_Click(object sender, EventArgs e)
    {
        // Calls UpdateUserPoint with no arguments and reports only success or failure. The grid is
        // not rebound here.
        if (new User_PointRul().UpdateUserPoint())
        {
            lblMsg.Text = "处理成功.用户积分已重新匹配";
        }
        else
        {
            lblMsg.Text = "处理失败.发生错误";
        }
    }
}
