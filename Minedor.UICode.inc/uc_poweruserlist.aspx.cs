/*
 * Fills a DataList with power-user rows from IAskPowerUserFac.GetList on the first load only, so
 * postbacks do not query again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.UICode;

namespace Minedor.UICode.inc
{
    public class Uc_poweruserlist : UIBase
    {
        protected DataList dllist;
        public int num=10;
        public bool adminintro=true;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                BindList();
        }

        private void BindList()
        {
            // Binding is skipped when no dllist control is present, so the control then shows
            // nothing.
            if(dllist!=null){

            int t;
            DataTable dt = IAskPowerUserFac.GetList("",num,1,1, adminintro,"","",out t);
            dllist.DataSource = dt.DefaultView;
            dllist.DataBind();
            }
        }
    }
}
