/*
 * Shows an error message on first load, taking the text from the msg query-string value or a fixed
 * default, and HTML-encodes it before it reaches the label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Minedor.ClassLibrary;
using Minedor.BusFacade;
using Minedor.Entity.PPage;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;
using Minedor.UICode;


public partial class admin_Error : Minedor.UICode.PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            InitData();
    }

    #region 初始化数据

    private void InitData()
    {
        string msg = "出错啦！";
        if (Request.QueryString["msg"] != null)
            msg = Request.QueryString["msg"].ToString();
        // Encoding keeps any markup in the query string from rendering as HTML.
        lblMsg.Text = HttpUtility.HtmlEncode(msg);
    }

    #endregion


}
