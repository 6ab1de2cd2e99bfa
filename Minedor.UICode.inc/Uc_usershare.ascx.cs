/*
 * Shows a short list of member shares. On the first request it asks UsershareFac for page 1 of num
 * shares, filtered by istitle and uname, and binds them to dllist. getCatName is a helper that
 * turns a question category ID into a display name.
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
    using Minedor.Builder;
    using Minedor.UICode;

    #region 类注释
    /// <summary>
    /// 会员分享列表展示控件
    /// </summary>
    #endregion

    public class Uc_usershare : UIBase
    {
        protected System.Web.UI.WebControls.DataList dllist;

        #region define fields

        public int num = 10;
        public int namelength = 0;
        public string orderColumn="EPoint";
        public bool isDesc = true;
        public bool istitle = false;
        public string uname = "";
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) BindList1();
        }
        #endregion

        #region 载入分享列表
        private void BindList1()
        {
            if (dllist != null )
            {
                int totalCount = 0;
                // Page size is num and page index is 1. The returned total is not needed because
                // only this first page is shown.
                DataTable dt = UsershareFac.GetList("", num, 1, 1, istitle, uname, "",out totalCount);
                dllist.DataSource = dt.DefaultView;
                dllist.DataBind();
            }

        }
        #endregion


        protected string getCatName(string catid)
        {
            // An empty ID and "000000" both map to the same fixed label without a lookup. Any
            // other ID is looked up through Iask_CatFac, and a null name becomes an empty string.
            if (catid == "" || catid == "000000") return "所有提问";
            else
            {
                string iaskcatname = Iask_CatFac.GetEntity(catid).IaskCatName;
                if (iaskcatname != null)
                    return iaskcatname;
                else
                    return "";
            }
        }

    }
}
