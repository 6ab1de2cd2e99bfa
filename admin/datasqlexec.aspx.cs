/*
 * Runs the SQL typed into txt_sql against the database described by Access.GetDatabaseProperty,
 * once Page_Load has checked the datasqlexec admin right. When rad_type is "0", the query's result
 * fills GridView2 and the row count is shown. Any other choice runs the SQL as a non-query and
 * reports the affected rows. Each path opens its own connection and closes it in finally, and any
 * error only shows a fixed message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.Access;
using Websharp.Data;


public partial class admin_datasqlexec : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        checkadminRight("datasqlexec");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (rad_type.SelectedValue == "0")
        {
            exectable();
        }
        else {
            execsql();
        }

    }
    void exectable() {
        DatabaseProperty data = Access.GetDatabaseProperty();
        Websharp.Data.DataAccess da = Websharp.Data.DataAccessFactory.CreateDataAccess(data);
        da.Open();
        try
        {
            DataSet rstSet = da.ExecuteDataset(CommandType.Text, txt_sql.Text);
            // Only the first result table is bound; if the SQL returns no result set, Tables[0]
            // throws and the catch message is shown instead.
            GridView2.DataSource = rstSet.Tables[0];
            GridView2.DataBind();
            label_msg.Text = "共" + rstSet.Tables[0].Rows.Count.ToString() + "条记录";
        }
        catch
        {
            label_msg.Text = "查询语句错误,请更正后使用";
        }
        finally
        {
            da.Close();
        }
    
    
    }
    void execsql() {
        DatabaseProperty data = Access.GetDatabaseProperty();
        Websharp.Data.DataAccess da = Websharp.Data.DataAccessFactory.CreateDataAccess(data);
        da.Open();
        try
        {
            int rstSet = da.ExecuteNonQuery(CommandType.Text, txt_sql.Text);
            label_msg.Text = "执行成功.影响行数：" + rstSet.ToString();
        }
        catch
        {
            label_msg.Text = "查询语句错误,请更正后使用";
        }
        finally
        {
            da.Close();
        }
    
    }
}
