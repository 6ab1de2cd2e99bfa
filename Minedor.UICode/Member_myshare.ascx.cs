/*
 * Lets the logged-in member page through their own shares and delete selected ones. Load is wired
 * in the constructor to a handler that checks login and binds the first page. binddata fetches the
 * current WebPPager1 page of shares for username and passes the total to the pager. btn_del_Click
 * deletes each checked row's share by its data key and then rebinds.
 */
namespace Minedor.UICode
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Minedor.Access;
    using Minedor.BusFacade;
    using Minedor.BusRule;
    using Minedor.Entity;
    using Minedor.Common;
    using Minedor.Common.Validator;

    /// <summary>
    /// Summary description for Member_myshare.
    /// </summary>
    public class Member_myshare : PageBase
    {
        #region Web-control

        protected System.Web.UI.WebControls.GridView gridview_myshare;
        protected Minedor.WebCtrlLib.WebPPager WebPPager1;
        protected System.Web.UI.WebControls.Label label_msg;
        #endregion;


        #region constructor
        public Member_myshare()
        {
            Load += new EventHandler(Member_msgsend_Load);

        }
        #endregion

        #region Events handler
        private void Member_msgsend_Load(object sender, EventArgs e)
        {
            if (isLogin == false || username == null)
            {
                Showerror(2);
            }
            if (!IsPostBack)
            {
                binddata();
            }
        }

        protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
        {
            WebPPager1.PageIndex = e.NewPageIndex;
            binddata();
        }

        #endregion


        #region inner methods

        private void binddata()
        {
            int totalCount = 0;
            // The pager supplies page size and index. The fixed -1 and false sit where
            // Uc_usershare passes 1 and istitle.
            gridview_myshare.DataSource = UsershareFac.GetList("", WebPPager1.PageSize, WebPPager1.PageIndex, -1, false, username, "", out totalCount);
            gridview_myshare.DataBind();
            WebPPager1.RecordCount = totalCount;
        }


        #endregion



        protected void btn_del_Click(object sender, EventArgs e)
        {
            int count = 0;
            // Rows holds only the page now displayed, so only shares shown on that page can be
            // selected for deletion.
            for (int i = 0; i < gridview_myshare.Rows.Count; i++)
            {
                GridViewRow aRow = gridview_myshare.Rows[i];
                // Each row is expected to hold a CheckBox with ID chksell in its second cell.
                CheckBox selectflg = ((CheckBox)aRow.Cells[1].FindControl("chksell"));
                if (selectflg.Checked == true)
                {
                    count++;
					UsershareRul rul=new UsershareRul();
                    // The data key at RowIndex is parsed as an int share ID. Each deletion is a
                    // separate call, so shares deleted before a failure stay deleted.
                    rul.DeleteEntity(int.Parse(gridview_myshare.DataKeys[aRow.RowIndex].Value.ToString()));
                }
            }
            // count drives the feedback message. For example, three ticked rows report 3
            // deletions, and none ticked reports that nothing was selected.
            if (count == 0)
                label_msg.Text = "没有选中要删除的项";
            else
                label_msg.Text = "删除" + count + "条信息成功";
            // Rebinding reloads the grid and RecordCount from the data that remains after the
            // deletions.
            binddata();
        }
    }
}
