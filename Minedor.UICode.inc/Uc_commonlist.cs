/*
 * Runs the SQL text held in the public sql field when the control first loads, numbers the
 * returned rows in a new RowID column and binds them to the dlist DataList. If anything in that
 * step throws, the list footer is shown instead, and the data access connection is closed either
 * way. Because the query runs during Load, sql has to be set before then. subtitle lets
 * data-binding expressions in the markup shorten a title through commRul.subtitle.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Websharp.Data;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.Common;

namespace Minedor.UICode.inc
{
    /// <summary>
    /// UC。通用列表
    /// </summary>
    public class Uc_commonlist : UIBase
    {
        //列表控件
        protected System.Web.UI.WebControls.DataList dlist;
        //数据源sql
        public string sql = "";
        public Uc_commonlist()
            : base()
        {
            this.Load += new EventHandler(Uc_articlelist_Load);
        }

        private void Uc_articlelist_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                DatabaseProperty prop = Access.Access.GetDatabaseProperty();
                DataAccess da = DataAccessFactory.CreateDataAccess(prop);
                da.Open();
                try
                {
                    // Only the first table of the result is bound; a result with no table makes
                    // Tables[0] throw and ends in the catch below.
                    DataSet ds = da.ExecuteDataset(CommandType.Text,sql);
                    DataTable list= ds.Tables[0];
                    // RowID is a 1-based running counter, so the third row gets 3.
                    list.Columns.Add("RowID");
                    int i = 0;
                    foreach (DataRow list_class in list.Rows)
                    {

                        i++;
                        list_class["RowID"] = i;
                    }
                    this.dlist.DataSource = list;
                    this.dlist.DataBind();
                }
                catch (Exception)
                {
                    this.dlist.ShowFooter = true;
                }
                finally
                {
                    da.Close();
                }

            }


        }

        #region 只有前台页面绑定自定义绑定函数
        protected string subtitle(object title, int length)
        {
            return commRul.subtitle(title, length);
        } 
        #endregion

    }
}
