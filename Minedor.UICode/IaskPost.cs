/*
 * Builds and posts a new question. Each field is read from Request.Form first and falls back to a
 * server control found by ID. An optional uploaded attachment is saved and appended to the content
 * as an image or a link, and the offered reward is checked against the poster's points. After the
 * question is inserted, a negative point record is written, the category count and the user entity
 * are updated and, when configured, the chosen expert is emailed. Page_Load binds the category
 * list, restores saved content from a cookie and adds a browser-side file-type check to the upload
 * control.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using Websharp.Data;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.Common;
using Minedor.BusRule;
using Minedor.ClassLibrary;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using System.Web.UI.WebControls;

namespace Minedor.UICode
{
    public class IaskPost : PageBase
    {
        protected FreeTextBoxControls.FreeTextBox txtContent;
        protected FileUpload upload;

        /// <summary>
        /// Fills drpIaskCatID with category names as text and IDs as values, but only when the page
        /// contains that control.
        /// </summary>
        protected void BindOther()
        {

            DataTable dt = Iask_CatFac.GetTreeListForDrpList();
            DropDownList drpIaskCatID = (DropDownList)this.FindControl("drpIaskCatID");
            if (drpIaskCatID != null)
            {
                RBind.BindDropDownList(drpIaskCatID, dt, "IaskCatName", "IaskCatID");
            }
        }
        #region 发表模型内容
        //处理文件
        protected void iaskpost()
        {
            string AskTitle = "";
            // A non-empty form value wins; otherwise txtTitle, if present, supplies the title, and
            // the title stays "" when neither exists. Content, reward and category below follow
            // the same pattern.
            if (Request.Form["AskTitle"] != null && Request.Form["AskTitle"] != "")
                AskTitle = Request.Form["AskTitle"];
            else
            {
                WebTextBox txtTitle = (WebTextBox)this.FindControl("txtTitle");
                if (txtTitle != null)
                {
                    AskTitle = txtTitle.Text;
                }
            }

            string AskContent = "";
            if (Request.Form["AskContent"] != null && Request.Form["AskContent"] != "")
                AskContent = Request.Form["AskContent"];
            else
            {
                // This local variable hides the txtContent field, so the value comes from
                // FindControl here and not from the field.
                FreeTextBoxControls.FreeTextBox txtContent = (FreeTextBoxControls.FreeTextBox)this.FindControl("txtContent");
                if (txtContent != null)
                {
                    AskContent = txtContent.Text;
                }
            }


    


            #region 附件处理
            //附件
            string filefoloder;
            string expendname;
            int filel;

            string fileurl;

            if (config.OpenUploadFile&&upload!=null)
            {

                if (upload.FileName != "")
                {
                    // The extension is the text after the last dot, lowercased, so "Photo.JPG"
                    // gives "jpg"; a name with no dot makes LastIndexOf return -1, and the whole
                    // name becomes the extension.
                    expendname = upload.FileName.Substring(upload.FileName.LastIndexOf(".") + 1).ToLower();
                    //只允许数组内的类型上传
                    int r = 0;

                    // r becomes 1 only when the extension equals one of the comma-separated
                    // UploadType entries; the entries are compared as stored, without trimming or
                    // lowercasing.
                    foreach (string gp in config.UploadType.Split(','))
                    {
                        filefoloder = gp;
                        if (filefoloder == expendname)
                        {
                            r = 1;//可以上传
                            break;
                        }
                    }
                    // The size is counted in whole kilobytes by integer division, so 2,600 bytes
                    // gives 2, and that number is compared with config.UploadSize.
                    filel = upload.FileBytes.Length / 1024;

                    if (filel > config.UploadSize)
                    {

                        // An oversized file only adds a gray note to the content; r is reset so
                        // the file is not saved.
                        AskContent += "<br/><span style='color:gray'>附件超过上传大小</span>";

                        r = 0;
                    }

                    if (r == 1)//扩展隋允许
                    {
                        // The saved name is the date-time string from
                        // RString.GetDateTimeLongString plus the extension, placed under "/" +
                        // setuppath + "upload/".
                        fileurl = "/"+setuppath+"upload/" + Minedor.ClassLibrary.RData.RString.GetDateTimeLongString()+"."+expendname;

                        // If SaveAs throws, the exception is swallowed and the question is posted
                        // without any attachment markup.
                        try
                        {
                            upload.SaveAs(Server.MapPath(fileurl));
                            // Only jpg, gif, bmp and png are embedded as an img tag; every other
                            // allowed type is appended as a link that shows its URL.
                            if (expendname == "jpg" || expendname == "gif" || expendname == "bmp" || expendname == "png")
                            {
                                AskContent = AskContent + "<img src='" + fileurl + "'/>";
                            }
                            else
                            {
                                AskContent = AskContent + "附件地址:<a href='" + fileurl + "'>" + fileurl + "</a>";
                            }
                            AskContent += "<br/><span style='color:gray'>附件大小:" + filel + " k</span>";
                        }
                        catch
                        {
                        }
                    }
                }
            }
            #endregion

            int AskIntegral=0;

            // A non-numeric reward from either source makes int.Parse throw a FormatException,
            // which this method does not catch.
            if (Request.Form["AskIntegral"]!=null&&Request.Form["AskIntegral"] != "") 
                AskIntegral=int.Parse(Request.Form["AskIntegral"]);
            else
            {
                WebTextBox txtAskIntegral = (WebTextBox)this.FindControl("txtAskIntegral");
                if(txtAskIntegral!=null&&txtAskIntegral.Text!="")
                { 
                    AskIntegral = int.Parse(txtAskIntegral.Text);
                }
            }

            string AskClass="";

            if (Request.Form["AskClass"]!=null && Request.Form["AskClass"] != "") 
                AskClass=Request.Form["AskClass"];
            else 
            {
                DropDownList drpIaskCatID = (DropDownList)this.FindControl("drpIaskCatID");
                if (drpIaskCatID != null)
                {
                    AskClass = drpIaskCatID.SelectedValue;
                }
            }

            // Only the exact form value "1" sets IsOverClose, and then config.Pointanonymous is
            // added to the reward: 10 offered plus 5 makes 15 to be deducted later.
            bool IsOverClose = Request.Form["IsOverClose"]=="1";         
            
            if (IsOverClose)
                AskIntegral = AskIntegral + config.Pointanonymous;


			string PowerUserName;
			PowerUserName= Request.Form["PowerUserName"];


            // A visitor who is not logged in has the title and content kept in cookies and is sent
            // to the login page; Page_Load later puts the AskContent cookie back into txtContent.
            if (!isLogin)
            {
                if(AskTitle!="")
                     Response.Cookies.Add(new HttpCookie("AskTitle",AskTitle));
                if(AskContent!="")
                     Response.Cookies.Add(new HttpCookie("AskContent",AskContent));
                this.Response.Redirect("../login.aspx");
                return;
            }

            // An empty category, or one the user may not post in, stops with error 34; because of
            // the short-circuit, GetEntity is called only for a non-empty AskClass.
            if (AskClass == "" || !Iask_CatFac.CanAddAsk(Iask_CatFac.GetEntity(AskClass), this.user))
            {
                this.Showerror(34);//不能提交问题到该栏目
                return;
            }

           

            // A null or whitespace-only title stops with error 28.
            if (AskTitle == null || AskTitle.Trim() == "")
            {
                this.Showerror(28);
                return;
            }
            else
            {
                //恶意文本判断
                if (AskContent == null)
                {
                    AskContent = "";
                }

                // CheckUserInput passes an input when the first element of its result is "true";
                // content that fails gives error 31, and a title that fails or is longer than 100
                // characters gives error 32.
                string[] _ERR=SystemConfig.CheckUserInput(AskContent);

                if (_ERR[0] != "true")
                {
                    this.Showerror(31);
                }

                _ERR = SystemConfig.CheckUserInput(AskTitle);

                if (_ERR[0] != "true")
                {
                    this.Showerror(32);
                }

                if (AskTitle.Length > 100)
                {
                    this.Showerror(32);
                }
            }
  

            // A negative reward, or one above the user's total from SumuserEpoint, stops with
            // error 30; asking 20 with 15 available fails.
            if (AskIntegral < 0 || User_PointFac.SumuserEpoint(this.username) < AskIntegral)
            {
                this.Showerror(30);
                return;
            }


            IAskContent iask = new IAskContent();


            iask.AskClass = AskClass;
            iask.AskContent = AskContent;
            iask.AskIntegral = AskIntegral;
            iask.AskState = 0;

            iask.AskTime = DateTime.Now;
            // Only the title has < and > turned into entities; the content is stored as built,
            // attachment HTML included.
            iask.AskTitle = AskTitle.Replace("<", "&lt;").Replace(">", "&gt;");
            iask.DelFlag = false;
            // This overwrites the earlier AskState of 0: it is 1 when IAskAutoPost is on and 0
            // otherwise, and later steps branch on that value.
            if (config.IAskAutoPost)
                iask.AskState = 1;
            else
                iask.AskState = 0;
            iask.IsOverClose = IsOverClose;
            iask.LastUpdate = DateTime.Now;
            iask.PowerUserName = PowerUserName;

            iask.UserName = username;
            iask.ViewCount = 0;
            // Points, counts and mail are handled only after the question row is inserted.
            if (new IAskContentRul().InsertEntity(iask))
            {

                User_Point epoint = new User_Point();

                epoint.Username = username;
                epoint.Remark = "提问扣分";

                // The point record stores minus the reward, so a reward of 15 stores -15, and the
                // in-memory user's EPoint is lowered by the same amount.
                epoint.Point = -AskIntegral;
                epoint.CreateTime = DateTime.Now;


                user.EPoint -= AskIntegral;//ipoint需要更新
                
                // The category count and the user save run only if the point record is inserted;
                // UpdateEntity is what stores the lowered EPoint.
                if (new User_PointRul().InsertEntity(epoint))
                {
                    new Iask_CatRul().UpdateNum(iask.AskClass);
                    new User_MstRul().UpdateEntity(user);


                    #region 发送邮件通知能者回答问题
                    // An EmailSendPowerUser value of 0 turns mail off. Mail goes only for a
                    // question with AskState 1 and a non-blank PowerUserName whose user exists and
                    // has a mail address.
                    if (config.EmailSendPowerUser != 0)
                    {
                        if (iask.AskState == 1 && iask.PowerUserName != null && iask.PowerUserName.Trim() != "")
                        {
                            User_Mst powerUSER = User_MstFac.GetEntity(iask.PowerUserName.Trim());

                            if (!powerUSER.IsEmpty && powerUSER.Mail != "")
                            {
                                MailTemplate template;
                                string mailbody, mailtitle;
                                
                                try
                                {
                                   // Template "M00003" is filled with the expert's user name and a
                                   // link to iaskdetail.aspx carrying AskContentID, read from the
                                   // entity after the insert.
                                   template = MailTemplateFac.BulidmailContent("M00003", powerUSER.Username, "", config.WebSiteURL + "/iaskdetail.aspx?id=" + iask.AskContentID);
                                   mailbody = template.MailContent;
                                    mailtitle = template.MailTitle;

                                    // A value of 2 also appends the question's title, content and
                                    // time to the template body.
                                    if (config.EmailSendPowerUser == 2)
                                        mailbody += "<b>提问信息</b><br><p style='font-size:14px'>" + iask.AskTitle + "</p><p>" + iask.AskContent + "</p><p>提问时间：" + iask.AskTime.ToString() + "</p>";

                                    // Host, port, credentials and sender all come from config; SSL
                                    // is off, the body is HTML, and subject and body use GB2312.
                                    SmtpClient MySmtpClient = new SmtpClient();
                                    MySmtpClient.EnableSsl = false;
                                    MySmtpClient.Host = config.EmailSmtp;
                                    MySmtpClient.Port = config.EmailSmtpPort;
                                    //163邮箱服务器验证时需要使用authenticate的用户名,密码
                                    MySmtpClient.Credentials = new System.Net.NetworkCredential(config.EmailUserName, config.EmailPassword);
                                    MailMessage mailmessage = new MailMessage();
                                    mailmessage.From = new MailAddress( config.EmailFrom);
                                    mailmessage.To.Add(powerUSER.Mail);
                                    mailmessage.Subject = mailtitle;
                                    mailmessage.IsBodyHtml = true;
                                    mailmessage.BodyEncoding = Encoding.GetEncoding("GB2312");
                                    mailmessage.SubjectEncoding = Encoding.GetEncoding("GB2312");
                                    mailmessage.Sender = new MailAddress( config.EmailFrom);

                                    mailmessage.Body  = mailbody;

                                    // Any exception while building or sending the mail is
                                    // swallowed, so a mail failure does not change the posting
                                    // result.
                                    MySmtpClient.Send(mailmessage);

                                }
                                catch { }
                            }
                        }
                    }
                    #endregion
                }
                //仅仅当自动发表时

                if (iask.AskState == 1)
                {
                    // Response.Redirect with only a URL ends the response, so error 33 below is
                    // reached only for a question that awaits approval.
                    Response.Redirect("/"+setuppath+"iaskdetail.aspx?id=" + iask.AskContentID );
                    
                }

                this.Showerror(33);
            }


        }

        /// <summary>
        /// A request without a "word" value is sent to iasktitle.aspx; a visitor who is not logged
        /// in has the current URL saved in Session["url"] and gets error 2.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request["word"] == null)
            {
                this.Response.Redirect("iasktitle.aspx");
            }
            if (!isLogin)
            {
                this.Session["url"]= Request.Url.ToString();
                Showerror(2);

            }
            if (!IsPostBack)
            {


                BindOther();
                if (txtContent != null)
                {
                    if (Request.Cookies["AskContent"] != null)
                        txtContent.Text = Request.Cookies["AskContent"].Value;
                }

                if (upload != null)
                {
                    // Builds a JavaScript array of the configured extensions; UploadType "jpg,gif"
                    // yields var ary= new Array( 'jpg','gif') once the trailing comma is cut.
                    string attrstr="var ary= new Array( ";
                    
                    foreach (string gp in config.UploadType.Split(','))
                    {
                        string filefoloder = gp;
                       
                        attrstr=attrstr+"'"+filefoloder.ToLower()+"',";
                    }
                    attrstr=attrstr.Substring(0,attrstr.Length-1);
                    attrstr=attrstr+")";

                    // On blur the browser repeats the extension check and puts the message in an
                    // errMsg element when one exists, otherwise in an alert; it only warns and
                    // leaves the chosen file in place.
                    upload.Attributes["onblur"] = attrstr+" ; if(this.value==''){return;} var exname=this.value.substring(this.value.lastIndexOf('.')+1).toLowerCase(); var r=0; for(i=0;i<ary.length;i++){if(exname==ary[i]){r=1;}} if(r==0){if($('errMsg')){$('errMsg').innerHTML='上传文件格式不正确,将无法上传此文件'}else{alert('上传文件格式不正确,将无法上传此文件');}}else{if($('errMsg')){$('errMsg').innerHTML='';}}";

                }
            }
        }
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            this.iaskpost();
        }

        #endregion


    }
}
