/*
 * Shows a paged ranking of users. On first load it fills the navigation and title labels and binds
 * one page from User_MstFac.PortalSearch, filtered by the username and key request values. The
 * total count goes to the WebPPager1 pager, and changing the page stores the new index and binds
 * again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Websharp.Data;
using Minedor.WebCtrlLib;
using Minedor.BusRule;

namespace Minedor.UICode
{
	public class Users : UIBase
	{
		protected System.Web.UI.WebControls.Label lblNav;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.GridView dvList;
		protected WebPPager WebPPager1;
		private string name="";
		private string key="";
		public Users() : base()
		{
			
		}



		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["username"]!=null)
				name=Request.QueryString["username"].ToString();
			if(Request.QueryString["key"]!=null)
				key=Request.QueryString["key"].ToString();
			if(!IsPostBack)InitData();	

		}

		private void InitData()
		{
			BindOther();
			BindNav();
			BindList();
		}

		private void BindNav()
		{
			string appPath = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
			if(lblNav != null)
				lblNav.Text =  "您的位置：<a href='"+appPath+"'>首页</a>&nbsp;>>&nbsp;用户排行榜";	
		}
		protected string head()
		{
			return head("用户榜","","","");
		}
		protected string bindnav()
		{
			return bindnav("用户榜");
		}
		private void BindOther()
		{		
			if(lblName != null)
				lblName.Text = ("用户积分榜");
		}

	

		protected void BindList()
		{
			int count=0;//记录总数
			// count is filled through the out parameter with the total number of matches, not just
			// this page's rows.
			DataTable dt =User_MstFac.PortalSearch(Request["username"],Request["key"],this.WebPPager1.PageSize,this.WebPPager1.PageIndex,out count);						

			dt.Columns.Add("rowID");
			for(int i = 1;i<=dt.Rows.Count;i++)
			{
				// Numbering runs on across pages: with PageSize 20 on page 3 the first row gets
				// (3-1)*20+1 = 41, which matches a PageIndex that starts at 1.
				dt.Rows[i-1]["rowID"] =(WebPPager1.PageIndex-1)*WebPPager1.PageSize+i;
			}
			// Binding and the pager's RecordCount are set only when both the grid and the pager
			// exist.
			dvList=(System.Web.UI.WebControls.GridView)this.FindControl("dvList");//只有在重载后才起作用
			if(dvList!=null&&WebPPager1!=null)
			{
				this.dvList.DataSource=dt;
				this.dvList.DataBind();

				this.WebPPager1.RecordCount = count;
			}

		}

		protected void WebPPager1_PageIndexChanged(Object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
		{
			this.WebPPager1.PageIndex = e.NewPageIndex;
			this.BindList();
		}
	}
}
