/*
 * Builds a two-level map of question categories. On first load it sets the name label, binds the
 * categories under parent ID "000000" to dlCatList, and then fills each row's nested dlCatListNode
 * with that row's child categories. The order matters: BindCatNode walks dlCatList.Items and
 * DataKeys, which exist only after BindCatList has bound. The item-bound handler repeats the same
 * child binding over every row present so far.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Minedor.UICode
{
	/// <summary>
	/// Summary description for Catmap.
	/// </summary>
	public class Catmap : UIBase
	{
		protected System.Web.UI.WebControls.Label lblCatNav;
		protected System.Web.UI.WebControls.Label lblCatName;
		protected System.Web.UI.WebControls.DataList dlCatList;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack) InitData();
		}

		private void InitData()
		{
			BindOther();
			BindCatList();
			BindCatNode();
		}

		protected string head()
		{

			// Supplies a fixed label and three empty strings to the four-argument head overload.
			return  head("所有分类","","","");
		}

		protected string bindnav()
		{
			
			return bindnav("所有分类");
		}
		protected void BindOther()
		{
			if(lblCatName!=null) lblCatName.Text="所有分类";
		}


		/// <summary>
		/// 绑定分类列表
		/// </summary>
		protected void BindCatList()
		{
			DataTable dt=Minedor.BusFacade.Iask_CatFac.GetListByParID("000000");
			// Looking the list up by ID keeps dlCatList set for BindCatNode even when the field
			// was not assigned from markup.
			dlCatList=(DataList)FindControl("dlCatList");
			if(dlCatList!=null)
			{
				dlCatList.DataSource=dt.DefaultView;
				dlCatList.DataBind();
			}
		}
		protected void BindCatNode()
		{
			for(int i=0;i<dlCatList.Items.Count;i++)
			{
				// Each row's data key serves as the parent ID for its children, so the categories
				// fetched for row i are those filed under that row's key.
				string catid=dlCatList.DataKeys[i].ToString();
				DataTable dt=Minedor.BusFacade.Iask_CatFac.GetListByParID(catid);
				DataList dlCatListNode=(DataList)dlCatList.Items[i].FindControl("dlCatListNode");
				if(dlCatListNode!=null)
				{
					dlCatListNode.DataSource=dt.DefaultView;
					dlCatListNode.DataBind();
				}
			}

		}

		protected void dlCatList_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			for(int i=0;i<dlCatList.Items.Count;i++)
			{
				string catid=dlCatList.DataKeys[i].ToString();
				DataTable dt=Minedor.BusFacade.Iask_CatFac.GetListByParID(catid);
				DataList dlCatListNode=(DataList)dlCatList.Items[i].FindControl("dlCatListNode");
				if(dlCatListNode!=null)
				{
					dlCatListNode.DataSource=dt.DefaultView;
					dlCatListNode.DataBind();
				}
			}
		}


	}
}
