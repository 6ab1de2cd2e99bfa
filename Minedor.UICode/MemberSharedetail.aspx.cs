/*
 * Lets a logged-in member create a share entry or edit one of their own. Page_Load loads the entry
 * named by the "id" query value and checks ownership, or else starts a new empty entity. On the
 * first request it fills the form from that entity. After an upload, the uploaded file's URL is
 * copied into the file box. The button runs sharepost, which collects and checks each field,
 * reloads the entity, sets every field and then inserts or updates it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.ClassLibrary;
using Minedor.ClassLibrary.RData;
using Minedor.Entity;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
    public class Membersharedetail : PageBase
    {
        protected WebUploadFile upload;
        protected WebTextBox txtsharefile;
        protected WebTextBox txttitle;
        protected FreeTextBoxControls.FreeTextBox txtcontent;
        protected DropDownList downloadpoint;
        protected Minedor.Entity.Usershare ushare;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!isLogin)
            {
                // Stores the requested URL in Session["url"] before reporting error 2.
                Session["url"] = Request.Url.ToString();
                Showerror(2);
            }

            if (Request["id"] != null)
            {
                // In edit mode the button caption changes, and the entry's UserName must match the
                // current username; otherwise error 49 is reported.
                ushare = UsershareFac.GetEntity(int.Parse(Request["id"]));
                Button1.Text = "编辑分享信息";

                if (ushare.UserName != username)
                {
                    Showerror(49);
                    return;
                }
            }
            else
            {
                // A fresh entity gives BindOther blank defaults to show.
                ushare = new Minedor.Entity.Usershare();
            }

            if (!IsPostBack)
            {
                // Upload types are applied only when the upload control is present in the markup.
                if (upload != null)
                    upload.FileType = config.UploadType;

                BindOther();
            }
        }

        protected void upload_Uploaded(object sender, EventArgs e)
        {
            if (upload != null && txtsharefile != null)
                txtsharefile.Text = upload.FileFullUrl;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            sharepost();
        }

        /// <summary>
        /// Fills the form from ushare. The category list comes from the tree list, and both
        /// drop-downs are only given a selected value that already exists among their items, so an
        /// unknown stored value leaves the default selection.
        /// </summary>
        protected void BindOther()
        {
            DataTable dt = Iask_CatFac.GetTreeListForDrpList();

            DropDownList drpIaskCatID = (DropDownList)FindControl("drpIaskCatID");
            if (drpIaskCatID != null)
            {
                RBind.BindDropDownList(drpIaskCatID, dt, "IaskCatName", "IaskCatID");
                if (drpIaskCatID.Items.FindByValue(ushare.IaskCat) != null)
                    drpIaskCatID.SelectedValue = ushare.IaskCat;
            }

            txtcontent.Text = ushare.ShareComment;
            txttitle.Text = ushare.ShareTitle;
            if (downloadpoint.Items.FindByValue(ushare.Downloadpoint.ToString()) != null)
                downloadpoint.SelectedValue = ushare.Downloadpoint.ToString();
            txtsharefile.Text = ushare.ShareFile;
        }

        protected void sharepost()
        {
            if (!isLogin)
            {
                Showerror(2);
            }
            else
            {
                #region 接收参数并验证
                // Each field follows one rule: a non-empty raw form field wins, otherwise the
                // server control's value is used. A posted sharetitle "A" therefore overrides
                // whatever txttitle holds.
                string title = "";
                if (Request.Form["sharetitle"] != null && Request.Form["sharetitle"] != "")
                    title = Request.Form["sharetitle"];
                else
                {
                    if (txttitle != null)
                    {
                        title = txttitle.Text;
                    }
                }

                string content = "";
                if (Request.Form["sharecontent"] != null && Request.Form["sharecontent"] != "")
                    content = Request.Form["sharecontent"];
                else
                {
                    if (txtcontent != null)
                    {
                        content = txtcontent.Text;
                    }
                }

                string file = "";
                if (Request.Form["sharefile"] != null && Request.Form["sharefile"] != "")
                    file = Request.Form["sharefile"];
                else
                {
                    if (txtsharefile != null)
                    {
                        file = txtsharefile.Text;
                    }
                }

                // Both sources go through int.Parse, so a non-numeric posted downloadpoint or
                // drop-down value throws FormatException.
                int point = 0;
                if (Request.Form["downloadpoint"] != null && Request.Form["downloadpoint"] != "")
                    point = int.Parse(Request.Form["downloadpoint"]);
                else
                {
                    point = int.Parse(downloadpoint.SelectedValue);
                }

                string select = "";
                if (Request.Form["AskClass"] != null && Request.Form["AskClass"] != "")
                    select = Request.Form["AskClass"];
                else
                {
                    DropDownList drpIaskCatID = (DropDownList)FindControl("drpIaskCatID");
                    if (drpIaskCatID != null)
                    {
                        select = drpIaskCatID.SelectedValue;
                    }
                }

                // Required fields are checked in this order: category (34), title (28), content
                // (29). The first empty one is reported and the method returns.
                if (select == "")
                {
                    Showerror(34); return;
                }

                if (title == null || title == "")
                {
                    Showerror(28); return;
                }

                if (content == null || content == "")
                {
                    Showerror(29); return;
                }

                // CheckUserInput reports a pass when element 0 is "true". A failure reports 31 for
                // content and 32 for the title.
                string[] reVal = SystemConfig.CheckUserInput(content);
                if (reVal[0] != "true")
                {
                    Showerror(31);
                }

                reVal = SystemConfig.CheckUserInput(title);
                if (reVal[0] != "true")
                {
                    Showerror(32);
                }
                #endregion

                // Fetches the entity again instead of reusing the one from Page_Load, and repeats
                // the ownership check before writing.
                if (Request["id"] == null)
                {
                    ushare = new Minedor.Entity.Usershare();
                }
                else
                {
                    ushare = UsershareFac.GetEntity(int.Parse(Request["id"]));
                    if (ushare.UserName != username)
                    {
                        Showerror(49);
                        return;
                    }
                }
                // All fields are overwritten on both insert and update: the owner, the time set to
                // now, and IsAudit reset to false.
                ushare.IaskCat = select;
                ushare.ShareComment = content;
                ushare.ShareFile = file;
                ushare.ShareTime = DateTime.Now;
                // Only the title has angle brackets replaced, so "a<b>" is stored as "a&lt;b&gt;";
                // content is stored as received.
                ushare.ShareTitle = title.Replace("<", "&lt;").Replace(">", "&gt;");
                ushare.UserName = username;
                ushare.Downloadpoint = point;
                ushare.IsAudit = false;
                // IsEmpty separates the new entity from a loaded one, which picks insert or
                // update.
                if (ushare.IsEmpty)
                {
                    new UsershareRul().InsertEntity(ushare);
                }
                else
                {
                    new UsershareRul().UpdateEntity(ushare);
                }

                // Result code 50 is reported together with the entry's ShareID.
                Showerror(50, ushare.ShareID.ToString());
            }
        }
    }
}
