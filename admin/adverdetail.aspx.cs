/*
 * Edits one advertisement in the admin area. On first load it fills the category list box and the
 * ad-area dropdown, then either fills the form from the stored record named by the id query value
 * or sets defaults for a new one. On submit, Post builds an Adver from the form, inserts or
 * updates it through AdverRul and shows the outcome in lblMsg. A separate upload handler saves a
 * file under the upload folder and appends a reference to it to the remark text, so a file
 * uploaded before submitting is saved with the ad.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.ClassLibrary;
using Minedor.WebCtrlLib;
using Minedor.BusFacade;

public partial class admin_adverdetail : AdminPage
{
    /// <summary>
    /// Zero means a new advertisement; any other value is the AdverID being edited.
    /// </summary>
    private int id = 0;

    /// <summary>
    /// 广告添加，修改
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("advmng");

        // int.Parse throws on a non-numeric id, so only numeric ids reach InitData.
        if (Request.QueryString["id"] != null) id = int.Parse(Request.QueryString["id"].ToString());

        // Binding only on the first request keeps the user's selections when the page posts back.
        if (!IsPostBack) InitData();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void InitData()
    {
        listCatList.DataSource = Iask_CatFac.GetTreeListForDrpListIask();
        listCatList.DataBind();
        RBind.BindDropDownList(drpadverareaid, AdverAreaFac.GetList(), "AdverAreaTitle", "AdverAreaID");
        // The empty value lets "请选择" stand for no area chosen.
        this.drpadverareaid.Items.Insert(0, new ListItem("请选择", ""));

        // The ID box is display only; Post takes the ID from the request, not from this box.
        txtAdverID.Enabled = false;
        if (id != 0)
        {
            Adver th = AdverFac.GetEntity(id);
            txtAdverID.Text = th.AdverID.ToString();
            txtAdverText.Text = th.AdverText;
            txtRemark.Text = th.Remark;
            txtUrl.Text = th.AdverTitle;
            lblInfo.Text = "编辑广告：" + th.AdverText;
            btnPost.Text = "编辑";
            txtOrderID.Text = th.OrderID.ToString();
            if (th.CatIdList != null && th.CatIdList.Trim() != "")
            {
                // CatIdList is stored as values each followed by a comma, for example "3,7,";
                // values with no matching list item are skipped.
                string[] catlist = th.CatIdList.Split(',');
                for (int i = 0; i < catlist.Length; i++)
                {
                    string _rowlist = catlist[i];
                    if (this.listCatList.Items.FindByValue(_rowlist) != null)
                    {
                        this.listCatList.Items.FindByValue(_rowlist).Selected = true;
                    }
                }
            }
            if (this.drpadverareaid.Items.FindByValue(th.AdverAreaID) != null)
            {
                this.drpadverareaid.Items.FindByValue(th.AdverAreaID).Selected = true;
            }
            if (this.drpadvertype.Items.FindByValue(th.AdverType.ToString()) != null)
            {
                this.drpadvertype.Items.FindByValue(th.AdverType.ToString()).Selected = true;
            }



        }
        else
        {
            txtAdverID.Text = "系统自动生成";
            lblInfo.Text = "新增广告";
            this.txtOrderID.Text = "0";

        }
    }
    protected void btnPost_Click(object sender, EventArgs e)
    {
        Post();
    }
    /// <summary>
    /// 新增数据
    /// </summary>
    private void Post()
    {
        Adver th = new Adver();
        th.IsEmpty = true;
        // Request["id"] looks across the query string, form, cookies and server variables, so edit
        // mode follows the same id that Page_Load read.
        if (Request["id"] != null)
        {
            th.IsEmpty = false;
            th.AdverID = int.Parse(Request["id"]);
        }
        th.AdverText = txtAdverText.Text.Trim();
        th.Remark = txtRemark.Text.Trim();
        th.AdverTitle = txtUrl.Text;
        // A blank or non-numeric order box makes int.Parse throw and nothing is saved.
        th.OrderID = int.Parse(txtOrderID.Text);
        th.AdverType = int.Parse(this.drpadvertype.SelectedValue);
        th.AdverAreaID = this.drpadverareaid.SelectedValue;
        // Each selected value gets a trailing comma, so categories 3 and 7 give "3,7,", the form
        // that InitData splits.
        foreach (ListItem item in this.listCatList.Items)
        {
            if (item.Selected)
                th.CatIdList += item.Value + ",";
        }
        AdverRul th2 = new AdverRul();

        string msg = "";
        if (th.IsEmpty)
        {
            // AddTime is set only on insert, so editing keeps the original time.
            th.AddTime = DateTime.Now;
            if (th2.InsertEntity(th))
                msg = "添加成功";
            else msg = "添加失败";
        }
        else
        {
            if (th2.UpdateEntity(th))
                msg = "编辑成功";
            else msg = "编辑失败";
        }
        lblMsg.Text = msg;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (upload.FileName != "")
        {
            // The extension is the text after the last dot, lowercased: "Banner.PNG" gives "png".
            // With no dot, LastIndexOf returns -1 and the whole name is used.
            string filetype = upload.FileName.Substring(upload.FileName.LastIndexOf(".") + 1).ToLower();
            if (!IsSafeUploadExtension(filetype))
            {
                this.lblMsg.Text = "不支持的文件类型";
                return;
            }
            // A timestamp string names the file, so the user's own file name is not used on the
            // server.
            string path = "/" + setuppath + "upload/" + Minedor.ClassLibrary.RData.RString.GetDateTimeLongString() + "." + filetype;
            try
            {
                upload.SaveAs(Server.MapPath(path));
                // Image types are inserted as an img tag so the remark shows the picture; other
                // files are added as a bare path.
                if (filetype == "jpg" || filetype == "gif" || filetype == "bmp" || filetype == "png")
                {
                    txtRemark.Text += "<img src='" + path + "'/>";
                }
                else
                {
                    txtRemark.Text += path;
                }
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = ex.Message;
            }
        }
    }
}
