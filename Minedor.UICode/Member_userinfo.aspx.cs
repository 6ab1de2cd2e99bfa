/*
 * Lets a logged-in member edit their own profile and upload an avatar. Both tasks work on the
 * shared user object that PageBase supplies. On the first request, Page_Load copies the stored
 * fields into the form and fills the province list, plus the city list for the saved province.
 * btn_submitinfo_Click copies the form back into user and saves the whole entity with
 * User_MstRul.UpdateEntity. Button1_Click checks and stores an image file, sets Head and saves
 * user the same way. Both handlers report through an alert script and move to
 * member_userindex.aspx on success.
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
using Minedor.BusFacade ;

namespace Minedor.UICode
{
    public partial class Member_userinfo : PageBase
    {

            protected void Page_Load(object sender, EventArgs e)
            {
                // Anonymous visitors are sent to PageBase's Showerror with code 2.
                if (isLogin == false || username == null)
                {
                    this.Showerror(2);
                }
                // Filling runs only on the first request, because on a postback it would overwrite
                // what the member typed before the click handlers read the controls.
                if (!IsPostBack)
                {
                    txt_homepage.Text = user.HomePage;
                    txt_msn.Text = user.MSN;
                    txt_qq.Text = user.QQ;
                    txt_sign.Text = user.Remark;
                    if(txtMobel!=null)
                    txtMobel.Text = user.Mobel;
                    usertimes = user.LoginTimes.ToString();
                    // Sex 0 means unset. Once a value is stored, the radio list shows it disabled,
                    // so sex can be chosen only once; the submit handler also writes it only while
                    // it is 0.
                    if (user.Sex != 0)
                    {
                        Rad_sex.SelectedValue = user.Sex.ToString();
                        Rad_sex.Enabled = false;
                    }
                    if (user.IsKeepSecret == 1 && chk_hiddeninfo != null)
                    {
                        chk_hiddeninfo.Checked = true;
                    }

                    file_head.Attributes["onchange"] = "alterhead(this.value);";
                    if (drpprovince != null)
                    {
                        drpprovince.DataSource = commRul.getProvinceTB();
                        drpprovince.DataValueField = "province_ID";
                        drpprovince.DataTextField = "provincechineseName";
                        drpprovince.DataBind();
                        // The inserted first item has an empty value, which the submit handler
                        // stores as an empty province.
                        drpprovince.Items.Insert(0, new ListItem("未设定", ""));
                        drpprovince.Attributes["onchange"] = "selectchange(this.value)";
                        if (user.Province != null)
                        {
                            // Setting SelectedValue throws when the stored value is not among the
                            // bound items. The empty catch leaves the first item selected instead.
                            try
                            {
                                drpprovince.SelectedValue = user.Province;
                            }
                            catch { }

                            if (drpcity != null)
                            {
                                // The city list is built only for the saved province, so a member
                                // with no saved province gets no city options from the server.
                                drpcity.DataSource = commRul.getCityTB(user.Province);
                                drpcity.DataValueField = "city_ID";
                                drpcity.DataTextField = "citychineseName";
                                drpcity.DataBind();
                                drpcity.Items.Insert(0, new ListItem("未设定", ""));
                                if (user.City != null)
                                {
                                    try
                                    {
                                        drpcity.SelectedValue = user.City;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }

        protected void btn_submitinfo_Click(object sender, EventArgs e)
        {
            // Angle brackets become entities before storage, so these four fields show as literal
            // characters wherever the profile is printed.
            user.HomePage = txt_homepage.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            user.MSN =txt_msn.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            user.QQ = txt_qq.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            user.Remark = txt_sign.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            // Sex is written only while it is still unset, matching the disabled radio list. An
            // empty selection leaves it 0.
            if (user.Sex == 0 )
            {
                if (Rad_sex.SelectedValue != null && Rad_sex.SelectedValue != "")
                {
                    user.Sex = short.Parse(Rad_sex.SelectedValue);
                }
            }
            // When the checkbox control is absent, IsKeepSecret keeps its stored value.
            if (chk_hiddeninfo != null && chk_hiddeninfo.Checked)
            {
                user.IsKeepSecret = 1;
            }
            else if (chk_hiddeninfo != null)
            {
                user.IsKeepSecret = 0;
            }

            user.Mobel = txtMobel.Text;

            // Province and city are read from the raw posted form rather than the controls'
            // SelectedValue, so a value is accepted even if the server did not bind it. A missing
            // or empty value clears the field to "".
            if (Request.Form["drpprovince"] != null && Request.Form["drpprovince"] != "")
            {
                user.Province = Request.Form["drpprovince"];
            }
            else
            {
                user.Province = "";
            }
            if (Request.Form["drpcity"] != null && Request.Form["drpcity"] != "")
            {
                user.City = Request.Form["drpcity"];
            }
            else
            {
                user.City = "";
            }
            User_MstRul umrul = new User_MstRul();
            if (umrul.UpdateEntity(user))
            {
                this.Page.RegisterClientScriptBlock("", "<script>alert('个人信息已修改');window.location='member_userindex.aspx';</script>");
            }
            else
            {
                this.Page.RegisterClientScriptBlock("", "<script>alert('个人信息修改失败.请与管理员联系');</script>");
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (file_head == null || file_head.FileName == null || file_head.FileName == "")
                {
                    errmsg.Text = "请选择要上传的头像图片";
                    return;
                }

                // The extension is lowercased without its dot, so "Photo.JPG" gives "jpg" and the
                // target ~/headpic/<username>.jpg. A later upload with the same extension replaces
                // that file.
                string kzm = System.IO.Path.GetExtension(file_head.PostedFile.FileName).TrimStart('.').ToLower();

                string path = "~/headpic/" + username + "." + kzm;
                if (kzm != "jpg" && kzm != "gif" && kzm != "png")
                {
                    errmsg.Text = "仅支持jpg,gif,png类型的图片";
                    return;
                }
                // This is integer division into kilobytes: 205,823 bytes gives 200 and passes,
                // while 205,824 bytes gives 201 and is rejected.
                if ((file_head.PostedFile.ContentLength / 1024) > 200)
                {
                    errmsg.Text = "上传文件最大为200k";
                    return;
                }

                Uri uri = HttpContext.Current.Request.Url;

                // The upload is saved first and then handed in place to ImgReduceOut with 110.
                // Head keeps only the file name relative to headpic.
                file_head.PostedFile.SaveAs(this.Server.MapPath(path));
                ImageResize imresize = new ImageResize();
                imresize.ImgReduceOut(110, this.Server.MapPath(path));

                user.Head =username  + "." + kzm;
                User_MstRul umrul = new User_MstRul();
                if (umrul.UpdateEntity(user))
                {
                    this.Page.RegisterClientScriptBlock("", "<script>alert('个人头像已修改');window.location='member_userindex.aspx';</script>");
                }
            }
            catch (Exception ex)
            {
                // Any exception from saving, resizing or updating is shown in errmsg with its
                // message.
                errmsg.Text = "自定义头像上传失败" + ex.Message;
                return;
            }
        }
    }
}
