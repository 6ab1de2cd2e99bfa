/*
 * Shows the logged-in member's messages in a GridView, one pager page at a time. binddata asks
 * User_MsgFac for the page selected on WebPPager1 and returns the total to the pager. A login
 * check runs on every load, and page changes store the new index before rebinding.
 */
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

namespace Minedor.UICode
{
	/// <summary>
	/// Summary description for Member_msgsend.
	/// </summary>
	public class Member_msgsend : PageBase
	{
		#region Web-control

		protected System.Web.UI.WebControls.GridView gridview_msgsend;
		protected Minedor.WebCtrlLib.WebPPager WebPPager1;
		protected System.Web.UI.WebControls.Label label_msg;
		#endregion;
		

		#region Events handler
		protected void Page_Load(object sender, EventArgs e)
		{
			// Anonymous or nameless sessions are handed to Showerror with code 2.
			if(isLogin==false || username==null)
			{
				Showerror(2);
			}
			if(!IsPostBack)
			{
				binddata();
			}		
		}

		protected void WebPPager1_PageIndexChanged( object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e )
		{
			WebPPager1.PageIndex=e.NewPageIndex;
			binddata();
		}

		#endregion
		

		#region inner methods
		
		private void binddata()
		{


			int totalCount = 0;
			gridview_msgsend.DataSource=User_MsgFac.GetList(username,"",0,WebPPager1.PageSize,WebPPager1.PageIndex, out totalCount);
			gridview_msgsend.DataBind();
			// RecordCount can only be set after the query, because the total arrives through the
			// out parameter.
			WebPPager1.RecordCount=totalCount;


		}

		
		#endregion


	}
}
