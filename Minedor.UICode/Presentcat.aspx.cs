/*
 * Manages the member's cart of gifts bought with points. The constructor wires the load handler.
 * On first load, the handler shows error 53 when presents are disabled, and sends anonymous
 * visitors to login after saving the current URL in Session["url"]. Otherwise it adds the goodsid
 * item when one is given and binds the cart with its totals. Row commands change or delete items
 * and then redirect back, so each change is displayed by a fresh first load. PreRender reselects
 * each row's price option.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;

namespace Minedor.UICode {
    public class Presentcat : UIBase {
        protected GridView goodslist;

        public Presentcat() {
            this.Load += new EventHandler(Member_userinfo_Load);
        }

        /// <summary>
        /// Total price and points, filled as out values by GetCatList during binddata for use in
        /// the markup.
        /// </summary>
        protected float allprice = 0;
        protected int allpoint = 0;

       
        protected string bindnav() {
            return bindnav("<a href='poweruserlist.aspx'>积分换礼品</a>");
        }
       
        protected string head() {
            return head("积分换礼品", "", "", "");
        }
        private void Member_userinfo_Load(object sender, EventArgs e) {
            if (!config.OpenPresent) {
                Showerror(53);
            }

            if (!isLogin) {
                Session["url"] = Request.Url.ToString();
                // The true argument ends the response here, so nothing below runs for anonymous
                // visitors.
                Response.Redirect("login.aspx?msg=请先登录本系统", true);
            } else if (!IsPostBack) {
                if (Request["goodsid"] != null) {
                    // Adding comes before binding, so the new item appears in the same render.
                    addgoods();
                }
                binddata();
            }
        }

        private void addgoods() {
            new Shop_pordertailRul().addgoods(Request["goodsid"], user);
        }

        private void binddata() {
            goodslist.DataSource = Shop_pordertailFac.GetCatList(username, out allprice, out allpoint);
            goodslist.DataBind();
        }
        /// <summary>
        /// delgoods removes the item whose id is the command argument. modifynum reads txtNum from
        /// the button's container and drpprice from one level higher. A non-numeric quantity
        /// changes nothing, and zero or less deletes the item. A positive quantity stores the new
        /// number and copies price and points from the chosen price entry.
        /// </summary>
        protected void goodslist_RowCommand(object sender, GridViewCommandEventArgs e) {
            switch (e.CommandName) {
                case "delgoods":
                    new Shop_pordertailRul().DeleteEntity(int.Parse(e.CommandArgument.ToString()));
                    break;
                case "modifynum":
                    int num;
                    if (!int.TryParse(((TextBox)((Button)e.CommandSource).Parent.FindControl("txtNum")).Text, out num)) {
                        break;
                    }
                    DropDownList drp = (DropDownList)((Button)e.CommandSource).Parent.Parent.FindControl("drpprice");
                    Shop_pprice price = Shop_ppriceFac.GetEntity(int.Parse(drp.SelectedValue));
                    if (num <= 0) {
                        new Shop_pordertailRul().DeleteEntity(int.Parse(e.CommandArgument.ToString()));
                    } else {
                        Shop_pordertail entity = Shop_pordertailFac.GetEntity(int.Parse(e.CommandArgument.ToString()));
                        entity.Num = num;
                        entity.Money = price.Price;
                        entity.Point = price.Point;
                        new Shop_pordertailRul().UpdateEntity(entity);
                    }
                    break;
            }
            // Reached after every command, including an unparsed quantity, so the page reloads
            // without postback and binddata runs again.
            Response.Redirect("Presentcat.aspx");
        }

        /// <summary>
        /// Selects the option whose text is the row's second data key followed by the points
        /// suffix; for example, a key of 50 selects "50积分". Rows with no such option keep their
        /// default selection.
        /// </summary>
        protected void goodslist_PreRender(object sender, EventArgs e) {
            foreach (GridViewRow gr in goodslist.Rows) {
                DropDownList drp = (DropDownList)gr.FindControl("drpprice");
                if (drp.Items.FindByText(goodslist.DataKeys[gr.RowIndex].Values[1].ToString() + "积分") != null) {
                    drp.Items.FindByText(goodslist.DataKeys[gr.RowIndex].Values[1].ToString() + "积分").Selected = true;
                }
            }
        }
    }
}
