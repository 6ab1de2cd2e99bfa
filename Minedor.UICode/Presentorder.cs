/*
 * Lets a logged-in member submit the gift cart for points. Load checks that presents are enabled,
 * that the user is logged in and allowed to order, and on first load binds the shipping types and
 * the cart. binddata fills the grid, takes the money and point totals through out parameters and
 * adds the selected shipping fee. Submitting binds again to refresh the totals, checks the user's
 * points and the shipping choice, and saves an order with state 0 through Shop_porderRul.add.
 */
using System;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Websharp.Data;
using Minedor.BusRule;
namespace Minedor.UICode
{
	public class Presentorder : UIBase
	{
		protected System.Web.UI.WebControls.GridView goodslist;
		protected System.Web.UI.WebControls.RadioButtonList radsendtype;
		protected System.Web.UI.WebControls.Label lblsendinfo;
		protected System.Web.UI.WebControls.TextBox txtrealname;
		protected System.Web.UI.WebControls.TextBox txttel;
		protected System.Web.UI.WebControls.TextBox txtaddress;
		protected System.Web.UI.WebControls.TextBox txtpostcode;
		/// <summary>
		/// These totals are set by binddata and read when the order is built, so binddata must run
		/// before they are used.
		/// </summary>
		protected float allprice=0;
		protected int allpoint=0;
		protected float sendmoney=0;
		public Presentorder()
		{
			this.Load += new System.EventHandler(Member_userinfo_Load);

		}
		protected string bindnav()
		{
			return this.bindnav("<a href='poweruserlist.aspx'>积分换礼品</a>&nbsp;&gt;&gt;购物车");
		}
		protected string head()
		{
			return this.head("我的购物车","","","");
		}

		private void Member_userinfo_Load(object sender, System.EventArgs e)
		{
			if(!config.OpenPresent)
			{
				this.Showerror(53);
			}
			if(!isLogin)
			{
				Session["url"]=Request.Url.ToString();
				Response.Redirect("login.aspx?msg=请先登录本系统",true);
				
			}
			else if(!Shop_porderFac.CanUserOrder(this.username))
			{
				this.Showerror(54);
			}
			else if(!IsPostBack)
			{
				radsendtype.DataSource=Shop_sendtypeFac.GetList();
				radsendtype.DataBind();
				this.binddata();
			}
		}
		
		private void binddata()
		{
			goodslist.DataSource=Shop_pordertailFac.GetCatList(this.username,out allprice,out allpoint);
			goodslist.DataBind();
			// The shipping fee is added only once a type is selected: a cart of 50 with a fee of 8
			// gives allprice 58, and with no selection sendmoney stays 0.
			if(radsendtype.SelectedValue!="")
			{
				sendmoney=(float)Shop_sendtypeFac.GetEntity(int.Parse(radsendtype.SelectedValue)).Psendmoney;		
				allprice=sendmoney+allprice;
			}
	

		}

		protected void radsendtype_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Shop_sendtype e1=Shop_sendtypeFac.GetEntity(int.Parse(radsendtype.SelectedValue));
			lblsendinfo.Text=e1.Psenddetail;
			binddata();
		}

		protected void ImageButton1_Click(object sender, System.EventArgs e)
		{
			//提交
			binddata();//先绑定一次以现有的物品清单
			// allpoint is fresh from the binddata call above; too few points, or no shipping type
			// chosen, writes an alert script and returns without saving.
			if(User_PointFac.countUserPoint(username)<allpoint)
			{
				Response.Write("<script>alert('您的积分不足.无法提交兑换.请修改您的物品列表保证积分足够')</script>");
				return;
			}
			else//可以兑换
			{
				if(radsendtype.SelectedItem==null)
				{
					Response.Write("<script>alert('请选择配送方式')</script>");
					return;
				}
				Shop_porder porder=new Shop_porder();
				porder.Address=txtaddress.Text;
				porder.Addtime=DateTime.Now;
				porder.Delflag=false;
				porder.Moneysum=allprice;
				porder.Orderstate=0;
				porder.Pointsum=allpoint;
				porder.Postcode=this.txtpostcode.Text;
				porder.Realname=txtrealname.Text;
				porder.Sendmoney=sendmoney;
				porder.Sendtype=radsendtype.SelectedItem.Text;
				porder.Tel=this.txttel.Text;
				porder.Username=username;
				if(new Shop_porderRul().add(porder))
				{
					Response.Write("<script>alert('您的兑换已提交，请等待管理员审核.将转到网站首页');window.location='default.aspx'</script>");
					return;
				}
				else
				{
					Response.Write("<script>alert('提交时出错,请与管理员联系')</script>");
					return;
				}
			}
		}
	}
}
