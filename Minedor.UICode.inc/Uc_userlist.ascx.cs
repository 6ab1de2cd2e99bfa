/*
 * Shows a member list. On the first request it fetches num members from User_MstFac, sorted by
 * orderColumn (descending when isDesc is true), and binds them to dllist. The public fields must
 * be set before Load. By default it lists ten members ordered by EPoint, highest first.
 */
namespace Minedor.UICode.inc
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Minedor.BusFacade;
    using Minedor.UICode;

    #region 类注释
    /// <summary>
    /// 会员列表展示控件
    /// </summary>
    #endregion

    public class Uc_userlist : UIBase
    {
        protected System.Web.UI.WebControls.DataList dllist;

        #region define fields

        public int num = 10;
        public int namelength = 0;
        public string orderColumn="EPoint";
        public bool isDesc = true;
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) BindList1();
        }
        #endregion

        #region 载入会员列表
        private void BindList1()
        {
            // When the markup lacks dllist, the bind is skipped and the control renders empty
            // instead of throwing.
            if (dllist != null )
            {
                DataTable dt = User_MstFac.GetList(num,orderColumn,isDesc);
                dllist.DataSource = dt.DefaultView;
                dllist.DataBind();
            }

        }

        #endregion
    }
}
