/*
 * Admin page for adding or editing a gift goods record and the per-role exchange prices attached
 * to it. Page_Load checks the "Present_mng" right, points the rich-text editor at its folder, and
 * on first load fills the lists and the form through initdata, showing either the edit panel or
 * the price panel depending on the "act" query value. Throughout the page, the "aid" query value
 * decides whether the form inserts a new record or loads and updates an existing one, and it is
 * the goods id that price rows are attached to. After a successful insert, the browser returns to
 * this page with the new id and act=price so that prices can be set. The upload button saves a
 * title picture and writes its relative path into the picture field, which is stored when the form
 * is submitted.
 */
using System;
using System.Web.UI.WebControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.UICode;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using Minedor.ClassLibrary;
using Minedor.Common;

public partial class admin_pgoodsdetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs on every request, postbacks included, because it sits outside the
        // IsPostBack test.
        base.checkadminRight("Present_mng");
        // For example, a setuppath of "site/" gives "/site/FckEditorv2/".
        this.txt_content.BasePath = "/" + this.setuppath + "FckEditorv2/" ;
        // Binding only on first load keeps what the user typed on postback; rebinding here would
        // overwrite the fields with stored values.
        if (!Page.IsPostBack)
        {
            this.initdata();
            // Any act value other than "price", including none, shows the edit panel.
            if (Request["act"] != "price")
            {
                this.pricepanel.Visible = false;
                this.editpanl.Visible = true;
            }
            else
            {
                this.pricepanel.Visible = true;
                this.editpanl.Visible = false;
            }
         }

    }
    private void initdata()
    {

        // The lists are bound before any SelectedValue is set, so that the values set below match
        // bound items.
        drp_ptype.DataSource = Shop_ptypeFac.GetList();
        drp_ptype.DataBind();
        drpgoodsstate.DataSource = DictionaryRul.GetGoodsStateDictionaryList();
        drpgoodsstate.DataBind();

        drpuserrolelist.DataSource = User_RoleFac.GetList();
        drpuserrolelist.DataBind();

        
        // cid only preselects a type; when aid is also present, the stored type set below replaces
        // it.
        if (Request["cid"] != null)
        {
            drp_ptype.SelectedValue = Request["cid"];
        }
        if (Request["aid"] == null)
        {
            lb_title.Text = "添加内容信息";
            this.txt_datetime.Text = System.DateTime.Now.ToString();
        }
        else
        {
            //载指修改内容
            Shop_pgoods model= Shop_pgoodsFac.GetEntity(Request["aid"]);
            lb_title.Text = "修改内容信息";
            drp_ptype.SelectedValue = model.Ptype;
            this.txt_title.Text = model.GoodsName;
            this.txt_content.Value = model.Detail;
            this.txt_datetime.Text = model.Addtime.ToString();
            this.txt_comment.Text = model.Comment;

            this.txt_num.Text = model.Num.ToString();
            this.txt_price.Text = model.Price.ToString();
            this.txt_imgtitle.Text = model.Pic;
            this.txt_tel.Text = model.Tel;
            this.txt_viewCount.Text = model.ViewCount.ToString();
          
            this.drpgoodsstate.SelectedValue = model.Goodsstate.ToString();
            this.txtproducer.Text = model.Producer;
            Button1.Text = "修改内容";
            // The price grid is filled only in edit mode, because prices need an existing goods
            // id.
            this.GridView1.DataSource = Shop_ppriceFac.GetListByGoods(model.Pid, "");
            this.GridView1.DataBind();

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The name is the only field checked before saving.
        if (this.txt_title.Text.Trim() == "")
        {
            lblMsg.Text = "请填写礼品名称";
            return;
        }

        if (Request["aid"] == null)
        {
            //插入新内容
            Shop_pgoods model = new  Shop_pgoods();

            model.Ptype = drp_ptype.SelectedValue;
            model.Comment = this.txt_comment.Text;
            try
            {
                // An unparseable date falls back to the current time instead of failing the save.
                model.Addtime = DateTime.Parse(this.txt_datetime.Text);
            }
            catch
            {
                model.Addtime = System.DateTime.Now;
            }
            model.Delflag = false;
            
            model.Detail = this.txt_content.Value;
            model.GoodsName = this.txt_title.Text;
            model.Producer = txtproducer.Text;
            model.Pic = txt_imgtitle.Text;
            model.Comment = txt_comment.Text;
           
            model.Tel = txt_tel.Text;
            model.Goodsstate =int.Parse(drpgoodsstate.SelectedValue);
     
            // An empty box leaves the model's value as it is; non-numeric text makes Parse throw.
            if (txt_num.Text != "") model.Num = int.Parse(txt_num.Text);
            if (txt_price.Text != "") model.Price = double.Parse(txt_price.Text);
            if (txt_viewCount.Text != "") model.ViewCount =int.Parse(txt_viewCount.Text);
            

            if (new Shop_pgoodsRul().InsertEntity(model))
            {
                lblMsg.Text = lb_title.Text + "成功";
                // GetLeftPart(Path) drops the current query, so the new URL carries only aid and
                // act, e.g. "...?aid=12&act=price"; the id is the model.Pid read after the insert.
                this.RegClientScript("<script>alert('已添加新物品。但是并没有设置其兑换的价格.将转向设置价格页面');window.location='" + Request.Url.GetLeftPart(UriPartial.Path) + "?aid=" + model.Pid + "&act=price';</script>");
                
            }
            else
            {
                lblMsg.Text = lb_title.Text + "失败";
            }


        }
        else
        {
            //更新内容
            Shop_pgoods model = Shop_pgoodsFac.GetEntity(Request["aid"]);
        
            // The update starts from the stored entity, so fields not on the form keep their
            // stored values.
            model.Ptype = drp_ptype.SelectedValue;
            model.Comment = this.txt_comment.Text;
            try
            {
                model.Addtime = DateTime.Parse(this.txt_datetime.Text);
            }
            catch
            {
                model.Addtime = System.DateTime.Now;
            }
            // Saving through this form always clears the delete flag.
            model.Delflag = false;

            model.Detail = this.txt_content.Value;
            model.GoodsName = this.txt_title.Text;
            model.Producer = txtproducer.Text;
            model.Pic = txt_imgtitle.Text;
            model.Comment = txt_comment.Text;

            model.Tel = txt_tel.Text;
            model.Goodsstate = int.Parse(drpgoodsstate.SelectedValue);

            if (txt_num.Text != "") model.Num = int.Parse(txt_num.Text);
            if (txt_price.Text != "") model.Price = double.Parse(txt_price.Text);
            if (txt_viewCount.Text != "") model.ViewCount = int.Parse(txt_viewCount.Text);


            if (new Shop_pgoodsRul().UpdateEntity(model))
            {
                lblMsg.Text = lb_title.Text + "成功";
            }
            else
            {
                lblMsg.Text =  lb_title.Text + "失败"; 
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        //上传文件
        try
        {
            DateTime now = DateTime.Now;
            // The file name comes only from the current time to the second; only the extension of
            // the original name is kept.
            string fileid = now.ToString("yyyyMMddHHmmss");
            // The extension is lowercased without its dot, so "Photo.JPG" gives "jpg".
            string fn = System.IO.Path.GetExtension(file_titlepic.PostedFile.FileName).TrimStart('.').ToLower();
            string path = "~/upload/" + fileid + "." + fn;

            if (fn != "jpg" && fn != "gif" && fn != "png")
            {
                upload_msg.Text = "只持格式:jpg,gif,png";
                return;
            }
            // Integer division in KB: 512,999 bytes gives 500 and passes, while 513,024 bytes
            // gives 501 and is rejected.
            if (file_titlepic.PostedFile.ContentLength / 1024 > 500)
            {
                upload_msg.Text = "上传文件超过大小限制最大500k";
                return;
            }


            //保存上传文件
            file_titlepic.PostedFile.SaveAs(Server.MapPath(path));
            upload_msg.Text = "上传成功";
            // The stored path has no "~/" prefix, and it is saved only when Button1 submits the
            // form.
            this.txt_imgtitle.Text = "upload/" + fileid + "." + fn;
        }
        catch (Exception ex)
        {
            upload_msg.Text = "上传失败" + ex.ToString();
            return;
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        //添加价格
        Shop_pprice model = new Shop_pprice();
        // An empty point or money box leaves the model's default value.
        if(txtpoint.Text !="")model.Point = int.Parse(txtpoint.Text );
        if(txt_money.Text !="")model.Price = double.Parse(txt_money.Text);
        // The price row is tied to the goods named by the aid query value.
        model.Ppid = Request["aid"];
        model.Userroleid = int.Parse(drpuserrolelist.SelectedValue);
        if (new Shop_ppriceRul().InsertEntity(model))
        {

            // Reloading the same URL reruns initdata with act still in the query, so the price
            // panel stays open and the grid shows the new row.
            Response.Redirect(Request.Url.ToString());
        }
        else
        {
            lblMsg.Text = "添加价格失败";
        }
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {

        // The grid keeps no data source across postbacks, so editing and cancelling both rebind it
        // from the price list for aid.
        this.GridView1.EditIndex = e.NewEditIndex;
        this.GridView1.DataSource = Shop_ppriceFac.GetListByGoods(Request["aid"], "");
        this.GridView1.DataBind();
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        this.GridView1.EditIndex = -1;
        this.GridView1.DataSource = Shop_ppriceFac.GetListByGoods(Request["aid"], "");
        this.GridView1.DataBind();

    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

        // The row key comes from DataKeys, the point from the textbox in cell 2 and the role from
        // the dropdown in cell 1; Price is not changed here.
        Shop_pprice model = Shop_ppriceFac.GetEntity(int.Parse(this.GridView1.DataKeys[e.RowIndex].Value.ToString()));
        model.Point = int.Parse(((TextBox)this.GridView1.Rows[e.RowIndex].Cells[2].Controls[0]).Text);
        model.Userroleid = int.Parse(((DropDownList)GridView1.Rows[e.RowIndex].Cells[1].FindControl("drpuserrolelist")).SelectedValue);
        if (new Shop_ppriceRul().UpdateEntity(model))
        {
            this.GridView1.EditIndex = -1;
            // initdata rebinds the grid out of edit mode, and it also reloads the form fields from
            // the stored goods record.
            initdata();
        }

    }
}
