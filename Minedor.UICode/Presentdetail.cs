/*
 * Shows one item that can be exchanged for points. The constructor hooks the load handler. When
 * config.OpenPresent is off it reports error 53. On first requests it takes goodsid from the
 * request or redirects to presentlist.aspx. binddata then loads the item, turns away empty,
 * deleted or out-of-stock items with a script redirect, binds pricelist and saves an incremented
 * view count.
 */
using System; 
using System.Web;
using System.Data;
using System.Web.UI;
using Minedor.Entity;
using Minedor.Common;
using Minedor.BusFacade;
using Minedor.BusRule;
namespace Minedor.UICode
{
public class Presentdetail : UIBase
{
	protected Shop_pgoods goods;
	protected System.Web.UI.WebControls.DataList pricelist;
	string goodsid = "";

	public Presentdetail()
	{
		this.Load += new EventHandler(Member_userinfo_Load);
		
	}
    protected string bindnav()
    {
        return bindnav("<a href='poweruserlist.aspx'>积分换礼品</a>");
    }
	protected string head()
	{
		return head("积分换礼品", "", "", "");
	}
	
	void Member_userinfo_Load(object sender, EventArgs e)
	{
		if (!config.OpenPresent)
		{
			this.Showerror(53);
		}
		if (!IsPostBack)
		{
			if (Request["goodsid"] == null || Request["goodsid"] == "")
			{
				Response.Redirect("presentlist.aspx");
			}
			else
			{
				goodsid = Request["goodsid"];
			}
			binddata();
		}
	}

	void binddata()
	{
		goods = Shop_pgoodsFac.GetEntity(goodsid);
		// A Num of 0 or below counts as exchanged out.
		if (goods.IsEmpty || goods.Num <= 0 || goods.Delflag)
		{
			Response.Write("<script>alert('该物品不存在或者已兑换结束');window.location='Presentlist.aspx';</script>");
			return;
		}
		this.pricelist.DataSource =Shop_ppriceFac.GetListByGoods(this.goodsid,"");
		this.pricelist.DataBind();
		goods.ViewCount += 1;
		new Shop_pgoodsRul().UpdateEntity(goods);
	}

	protected DataTable getPriceList()
	{
		return Shop_ppriceFac.GetListByGoods(goodsid, "");
	}
}
}
