/*
 * Template file manager that browses folders below the application root, which the label curpath
 * holds as a virtual path. bindfileList maps curpath to a disk path and lists its entries in
 * GridView1. The row commands move up or into a folder, open a file in the editor page, or delete
 * an entry. Renaming uses the grid's edit mode, where hid_filename keeps the old name and
 * hid_isdoc keeps the folder flag. Three buttons create a folder, create an empty file or upload a
 * file into the current folder; each one logs its result and rebinds the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusRule;
using System.IO;


public partial class admin_templatefilemng : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("template_filemng");
        if (!IsPostBack)
        {
            if (!IsPostBack)
            {
                // All paths are built as curpath + "/" + name; for example "~" and "skin" give
                // "~/skin".
                curpath.Text = "~";
                bindfileList();
            }
        }
    }
    private void bindfileList()
    {
        GridView1.DataSource = filemngRule.getUpPathFiles(Server.MapPath(curpath.Text));
        GridView1.DataBind();
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // For the edit commands the row's argument, which is "1" for a folder, is stored in
        // hid_isdoc so that RowUpdating can later choose between Directory.Move and File.Move.
        if (e.CommandName == "Edit" || e.CommandName == "Update" || e.CommandName == "Cancel")
        {
            hid_isdoc.Value = e.CommandArgument.ToString();
        }
        else
        {
            // The command source sits in a cell, so its Parent is the cell and Parent.Parent is
            // the row.
            GridViewRow row =
            (GridViewRow)((WebControl)e.CommandSource).Parent.Parent;
            if (e.CommandName == "upview")
            {
                //上一级
                curpath.Text = upfloar(curpath.Text);
                bindfileList();
            }
            else if (e.CommandName == "view")
            {
                //查看目录或者编辑文件
                if (e.CommandArgument.ToString() == "1")
                {
                    // An argument of "1" means a folder, so its name from LinkButton1 is appended
                    // to curpath and the list is rebound one level deeper.
                    curpath.Text = curpath.Text + "/" + ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text;
                    bindfileList();
                }
                else
                {
                    Response.Redirect("template_fileedit.aspx?path=" + curpath.Text + "/" + ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text);
                }
            }
            else if (e.CommandName == "del")
            {
                //删除文件或目录
                try
                {
                    // "0" means a file; any other argument is treated as a folder.
                    // Directory.Delete without the recursive flag fails on a folder that is not
                    // empty, and that failure reaches the catch.
                    if (e.CommandArgument.ToString().Trim() == "0")
                    {
                        if (File.Exists(Server.MapPath(curpath.Text + "/" + ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text)))
                            File.Delete(Server.MapPath(curpath.Text + "/" + ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text));
                    }
                    else
                    {
                        if (Directory.Exists(Server.MapPath(curpath.Text + "/" + ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text)))
                            Directory.Delete(Server.MapPath(curpath.Text + "/" + ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text));
                    }

                    bindfileList();
                    lblMsg.Text = "删除成功";
                }
                catch (Exception ex)
                {
                    // After a failure the grid is not rebound and only the exception message is
                    // shown.
                    lblMsg.Text = "失败:" + ex.Message;
                }

            }
        }
    }
    protected string dicPic(object obj)
    {
        if (obj.ToString() == "1")
        {
            return "<img src='images/admin_tree_folder.gif' border='0'>";
        }
        else
        {
            return "<img src='images/admin_img.gif' border='0'>";
        }
    }
    /// <summary>
    /// The last "/segment" is removed, so "~/skin/css" becomes "~/skin" and "~/skin" becomes "~";
    /// "~" itself stays the same.
    /// </summary>
    private string upfloar(string curfloar)
    {
        if (curfloar == "~")
        {
            return "~";
        }
        return curfloar.Substring(0, curfloar.LastIndexOf("/"));
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridViewRow row = GridView1.Rows[e.NewEditIndex];
        // The old name is saved before edit mode starts, because the edited row then shows
        // TextBox1 in place of LinkButton1.
        hid_filename.Value = ((LinkButton)row.Cells[1].FindControl("LinkButton1")).Text;
        GridView1.EditIndex = e.NewEditIndex;
        bindfileList();
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        hid_filename.Value = "";
        GridView1.EditIndex = -1;
        bindfileList();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        string re = "";
        try
        {
            // The new name is read from TextBox1 in the row being edited, and both paths stay
            // inside curpath.
            if (hid_isdoc.Value == "1")
                System.IO.Directory.Move(Server.MapPath(curpath.Text + "/" + hid_filename.Value), Server.MapPath(curpath.Text + "/" + ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text));
            else
                System.IO.File.Move(Server.MapPath(curpath.Text + "/" + hid_filename.Value), Server.MapPath(curpath.Text + "/" + ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text));
            re = "修改成功";
        }
        catch (Exception)
        {
            re = "修改失败";
        }
        finally
        {
            lblMsg.Text = re;
            // The log is written in finally, so both success and failure are recorded at level 7,
            // and the grid then leaves edit mode.
            LogRul.WriteLog("修改模板内文件" + hid_filename.Value + "->" + ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text + "处理结果:" + re, 7);
            GridView1.EditIndex = -1;
            bindfileList();
        }
    }

    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // LinkButton2 shows the upload panel and LinkButton3 shows the create panel; only one of
        // the two is visible at a time.
        panel_upload.Visible = true;
        panel_create.Visible = false;
    }

    protected void LinkButton3_Click(object sender, EventArgs e)
    {
        panel_upload.Visible = false;
        panel_create.Visible = true;
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string re = "";
        // The early returns skip both the log and the rebind. The folder messages go to
        // label_msg_dic, while the file buttons use lblMsg.
        if (txt_dictionaryname.Text == "")
        {
            label_msg_dic.Text = "文件夹名称不能为空";
            return;
        }
        if (Directory.Exists(Server.MapPath(curpath.Text + "/" + txt_dictionaryname.Text)))
        {
            label_msg_dic.Text = "文件夹已存在";
            return;
        }

        try
        {
            Directory.CreateDirectory(Server.MapPath(curpath.Text + "/" + txt_dictionaryname.Text));
            re = "添加成功";

        }
        catch
        {

            re = "添加失败";
        }
        finally
        {
            label_msg_dic.Text = re;
            LogRul.WriteLog("创建模板内目录" + txt_dictionaryname.Text + "处理结果:" + re, 7);
            bindfileList();
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        string re = "";
        if (txt_filename.Text == "")
        {
            lblMsg.Text = "文件名称不能为空";
            return;
        }
        if (File.Exists(Server.MapPath(curpath.Text + "/" + txt_filename.Text)))
        {
            lblMsg.Text = "文件已存在";
            return;
        }

        try
        {
            // File.Create returns an open stream; closing it at once leaves an empty file that is
            // not held open.
            File.Create(Server.MapPath(curpath.Text + "/" + txt_filename.Text)).Close();
            re = "添加成功";

        }
        catch
        {

            re = "添加失败";
        }
        finally
        {
            lblMsg.Text = re;
            LogRul.WriteLog("创建模板内文件" + txt_filename.Text + "处理结果:" + re, 7);
            bindfileList();
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        string re = "";
        // FileName is empty when no file was chosen.
        if (fileupload.FileName == "")
        {
            lblMsg.Text = "文件名称不能为空";
            return;
        }
        if (File.Exists(Server.MapPath(curpath.Text + "/" + fileupload.FileName)))
        {
            lblMsg.Text = "文件已存在";
            return;
        }

        try
        {
            // The upload is saved under the client's file name in the current folder; an existing
            // file with that name was rejected just above.
            fileupload.SaveAs(Server.MapPath(curpath.Text + "/" + fileupload.FileName));
            re = "添加成功";

        }
        catch
        {

            re = "添加失败";
        }
        finally
        {
            lblMsg.Text = re;
            LogRul.WriteLog("上传模板内文件" + fileupload.FileName + "处理结果:" + re, 7);
            bindfileList();
        }
    }
}
