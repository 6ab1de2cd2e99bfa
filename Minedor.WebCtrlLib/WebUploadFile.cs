/*
 * A composite upload control that draws a file box, an upload button and two labels inside a
 * panel, and saves the posted file when the button is clicked on the server. Settings live in
 * ViewState-backed properties: allowed extensions, size limit in K, the rename and overwrite
 * flags, and the target folder and URL. The password is the one setting kept in a plain field.
 * When ComputerDomain is set, the click handler impersonates through FileClass before writing and
 * undoes it on every exit from the try block. On success the handler stores FileFullUrl, fills the
 * labels and raises Uploaded. Validation failures register an alert script and return early, while
 * exceptions are shown in the red message label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;

namespace Minedor.WebCtrlLib {
    /// <summary>
    /// INamingContainer makes the children's fixed IDs unique within the page, so several instances
    /// can coexist.
    /// </summary>
    [ToolboxData("<{0}:WebUploadFile runat=server></{0}:WebUploadFile>"), DefaultProperty("Text")]
    public class WebUploadFile : WebControl, INamingContainer {

        /// <summary>
        /// All children are built as field initializers and added in the constructor, so they exist
        /// before postback data and the button's ServerClick are processed.
        /// </summary>
        private Label lblInfo = new Label();
        private Label lblMsg = new Label();
        private FileUpload fileUpload = new FileUpload();
        private HtmlButton btnUpload = new HtmlButton();
        private Panel pnlFrame = new Panel();

        public WebUploadFile() {
            fileUpload.ID = "fileUpload";
            lblInfo.ID = "lblInfo";
            // ViewState is still empty in the constructor, so this reads string.Empty; the real
            // text is set only after a successful upload.
            lblInfo.Text = FileFullUrl;
            lblInfo.Visible = false;
            lblMsg.ID = "lblMsg";
            lblMsg.Text = "";
            lblMsg.ForeColor = Color.Red;
            lblMsg.Visible = false;
            btnUpload.ID = "btnUpload";
            btnUpload.InnerText = "上传";
            // The handler is wired in the constructor so it is attached on every request, which
            // the postback needs to reach Upload_Click.
            btnUpload.ServerClick += new EventHandler(Upload_Click);
            pnlFrame.ForeColor = this.ForeColor;
            pnlFrame.BackColor = Color.Empty;

            // The order of these additions does not decide the layout, because Render places each
            // child explicitly inside the panel and table.
            Controls.Add(fileUpload);
            Controls.Add(lblInfo);
            Controls.Add(lblMsg);
            Controls.Add(btnUpload);
            Controls.Add(pnlFrame);
        }

        #region Properties
        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("图片存放目标计算机的IP或者机器名，只在跨计算机上传时候填写")]
        public string ComputerDomain {
            // The getters return string.Empty when no value was stored, so callers can compare
            // with "" without a null check.
            get { return ViewState["ComputerDomain"] == null ? string.Empty : (string)ViewState["ComputerDomain"]; }
            set { ViewState["ComputerDomain"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("图片存放目标计算机登陆用户，只在跨计算机上传时候填写")]
        public string ComputerUsername {
            get { return ViewState["ComputerUsername"] == null ? string.Empty : (string)ViewState["ComputerUsername"]; }
            set { ViewState["ComputerUsername"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("图片存放目标计算机登陆密码，只在跨计算机上传时候填写")]
        public string ComputerPassword {
            // Because this is a plain field on a fresh instance, the password is lost between
            // requests and must be assigned again before the click is handled on a postback.
            get { return computerPassword == null ? string.Empty : computerPassword; }
            set { computerPassword = value; }
        }
        //密码不放入ViewState,以免随页面发送给浏览器
        private string computerPassword;

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("文件存放的物理路径。如果跨计算机上传，则必须填写，且包含完整共享目录路径，且保证该目录Windows权限可写,如 \\\\192.168.3.1\\website\\upload\\；如果上传本地机器，则为图片存放物理目录全路径，如 D:\\website\\113\\ ，也可以不填写，自动采用 ComputerUrlPath 指定的目录")]
        public string ComputerFilePath {
            get {
                return ViewState["ComputerFilePath"] == null ? "" : (string)ViewState["ComputerFilePath"];
            }
            set {
                ViewState["ComputerFilePath"] = value;
            }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("文件的Web访问路径。跨计算机上传时，必须填写Url完全路径，如 http://192.168.3.1/website/upload/ ；如果上传本地机器，则填写站点根目录后的全路径,如upload/file/")]
        public string ComputerUrlPath
        {
            get
            {
                return ViewState["ComputerUrlPath"] == null ? string.Empty : (string)ViewState["ComputerUrlPath"];
            }
            set {
                // The stored value is always slash-terminated, so "upload/file" becomes
                // "upload/file/", and later URL building can append the file name directly.
                value = value.EndsWith("/") ? value : value + "/";
                ViewState["ComputerUrlPath"] = value;
            }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true),
        Description("上传成功后是否显示文件信息")]
        public bool IsShowFileInfo {
            get { return ViewState["IsShowFileInfo"] == null ? false : (bool)ViewState["IsShowFileInfo"]; }
            set { ViewState["IsShowFileInfo"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("文件大小上限，以K为单位，默认为100K，0表示不限制")]
        public Int64 FileMaxSize {
            // Unset means 100, which is a 100 K limit; 0 turns the size check off.
            get { return ViewState["FileMaxSize"] == null ? 100 : (Int64)ViewState["FileMaxSize"]; }
            set {
                // Every Int64 is at most Int64.MaxValue, so only negative values reach the
                // exception.
                if (value >= 0 && value <= Int64.MaxValue)
                    ViewState["FileMaxSize"] = value;
                else
                    throw (new ArgumentException("设置的值超过有效范围"));
            }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("是否覆盖服务器上已存在的同名文件")]
        public bool IsOverwrite {
            // Overwriting defaults to true when unset.
            get { return ViewState["IsOverwrite"] == null ? true : (bool)ViewState["IsOverwrite"]; }
            set { ViewState["IsOverwrite"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("是否重新命名上传文件")]
        public bool IsRename {
            // Renaming defaults to true when unset, so saved files get timestamp names unless this
            // is turned off.
            get { return ViewState["IsRename"] == null ? true : (bool)ViewState["IsRename"]; }
            set { ViewState["IsRename"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true),
        Description("文件类型，多种文件类型以(,)分割，默认为rar,zip,doc,txt,wma,mp3,pdf类型")]
        public string FileType {
            // Entries are lowercased and given a leading dot at check time, so "PDF" in this list
            // matches a ".pdf" upload.
            get { return ViewState["FileType"] == null ? "rar,zip,doc,txt,wma,mp3,pdf" : (string)ViewState["FileType"]; }
            set { ViewState["FileType"] = value; }
        }

        [Category("Data"), Browsable(false), DefaultValue(""), Bindable(true),
        Description("文件的完整Url路径,相对于根目录，如image/xxx.jpg")]
        public string FileFullUrl {
            // This is set only by a successful upload and then persists in ViewState across
            // postbacks; Browsable(false) hides it from the designer.
            get { return ViewState["FileFullUrl"] == null ? string.Empty : (string)ViewState["FileFullUrl"]; }
            set { ViewState["FileFullUrl"] = value; }
        }

        /// <summary>   设定整个控件的宽度
        /// Panel Width
        /// </summary>
        [Category("Layout"), DefaultValue(""), Bindable(true)]
        public override System.Web.UI.WebControls.Unit Width {
            // The layout and colour overrides below forward to pnlFrame, because Render never
            // emits this control's own tag and the panel's div is the outer element.
            get { return pnlFrame.Width; }
            set { pnlFrame.Width = value; }
        }

        /// <summary>   设定整个控件的高度
        /// Panel Height
        /// </summary>
        [Category("Layout"), DefaultValue(""), Bindable(true)]
        public override System.Web.UI.WebControls.Unit Height {
            get { return pnlFrame.Height; }
            set { pnlFrame.Height = value; }
        }

        /// <summary>   设定整个控件的前景色
        /// Panel ForeColor
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true)]
        public override Color ForeColor {
            get { return pnlFrame.ForeColor; }
            set { pnlFrame.ForeColor = value; }
        }

        /// <summary>   设定整个控件的背景色
        /// Panel BackColor
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true)]
        public override Color BackColor {
            get { return pnlFrame.BackColor; }
            set { pnlFrame.BackColor = value; }
        }

        /// <summary>   设定按钮样式属性
        /// Button CssClass
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("按钮样式")]
        public string CssButton {
            get { return ViewState["CssButton"] == null ? string.Empty : (string)ViewState["CssButton"]; }
            set { ViewState["CssButton"] = value; }
        }

        /// <summary>   设定浏览框样式属性
        /// FileUpload CssClass
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("浏览框样式属性")]
        public string CssInputFile {
            get { return ViewState["CssInputFile"] == null ? string.Empty : (string)ViewState["CssInputFile"]; }
            set { ViewState["CssInputFile"] = value; }
        }

        /// <summary>   设定文字样式属性
        /// Label CssClass
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("文字样式属性")]
        public override string CssClass {
            // This override keeps the class in ViewState instead of the base style, and Render
            // applies it only to the file-info cell.
            get { return ViewState["CssClass"] == null ? string.Empty : (string)ViewState["CssClass"]; }
            set { ViewState["CssClass"] = value; }
        }

        /// <summary>   设定整个控件边框颜色
        /// Panel Border
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true)]
        public override Color BorderColor {
            get { return pnlFrame.BorderColor; }
            set { pnlFrame.BorderColor = value; }
        }

        /// <summary>   设定整个控件边框样式
        /// Panel Border
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true)]
        public override BorderStyle BorderStyle {
            get { return pnlFrame.BorderStyle; }
            set { pnlFrame.BorderStyle = value; }
        }

        /// <summary>   设定整个控件边框宽度
        /// Panel Border
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Bindable(true)]
        public override Unit BorderWidth {
            get { return pnlFrame.BorderWidth; }
            set { pnlFrame.BorderWidth = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// This private delegate backs the public event, and Upload_Click invokes it directly.
        /// </summary>
        private event System.EventHandler uploaded;

        [Category("Action"), DefaultValue(""), Bindable(true),
        Description("处理上传成功后用户自定义事件")]
        public event System.EventHandler Uploaded {
            add { uploaded += value; }
            remove { uploaded -= value; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The children already exist from the constructor, so this does nothing and
        /// CreateChildControls is never reached through it.
        /// </summary>
        protected override void EnsureChildControls() { }

        protected override void Render(HtmlTextWriter output) {

            // A queued attribute goes onto the next opening tag, so the panel's element carries
            // this control's ID.
            output.AddAttribute(HtmlTextWriterAttribute.Id, this.ID);
            pnlFrame.RenderBeginTag(output);
            output.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            // A full-width, borderless table holds the controls; its first row contains the file
            // box, the button and the message label.
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.AddAttribute(HtmlTextWriterAttribute.Align, "Left");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            // The attributes are written on each render, so the current CssInputFile and CssButton
            // values always apply.
            fileUpload.Attributes.Add("Width", "70%");
            fileUpload.Attributes.Add("Class", this.CssInputFile);
            fileUpload.RenderControl(output);
            output.Write("&nbsp;");
            btnUpload.Attributes.Add("Class", this.CssButton);
            // Clicking upload does not trigger the page's validators.
            btnUpload.CausesValidation = false;
            btnUpload.RenderControl(output);
            output.Write("&nbsp;");
            // The message label renders nothing while invisible, so the row shows it only after an
            // upload attempt sets it visible.
            lblMsg.RenderControl(output);
            output.RenderEndTag();
            output.RenderEndTag();
            // The info row is optional; lblInfo is visible only after a success, so otherwise this
            // row holds an empty cell.
            if (IsShowFileInfo) {
                output.RenderBeginTag(HtmlTextWriterTag.Tr);
                output.AddAttribute(HtmlTextWriterAttribute.Valign, "Middle");
                output.AddAttribute(HtmlTextWriterAttribute.Height, "24px");
                output.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
                output.RenderBeginTag(HtmlTextWriterTag.Td);
                output.AddAttribute(HtmlTextWriterAttribute.Align, "left");
                output.AddAttribute(HtmlTextWriterAttribute.Valign, "absmiddle");
                lblInfo.RenderControl(output);
                output.RenderEndTag();
                output.RenderEndTag();
            }
            // This closes the table; the panel is closed next with its own end tag.
            output.RenderEndTag();
            pnlFrame.RenderEndTag(output);
        }
        #endregion

        #region "Functions"
        /// <summary>
        /// Server-side handler for the upload button; it validates the file, resolves the folder
        /// and URL, writes the bytes and reports the outcome.
        /// </summary>
        private void Upload_Click(object sender, System.EventArgs e) {
            // Both labels are reset first so text from an earlier postback is not shown with this
            // attempt's result.
            lblInfo.Visible = false;
            lblMsg.Visible = false;
            lblMsg.Text = "";
            ClientScriptManager objcs = Page.ClientScript;
            Type objtype = Page.GetType();
            //Get the base directory
            string sPath = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
            // This check runs before impersonation, so a missing file never reaches FileClass.
            if (null == (this.fileUpload.PostedFile) || this.fileUpload.PostedFile.ToString() == "") {
                objcs.RegisterStartupScript(objtype, "error", "<script language='javascript'>alert('未发现操作文件')</script>");
                return;
            }
            FileClass objfc = new FileClass();
            bool impersonated = false;
            // An empty domain means a local save with no impersonation.
            if (ComputerDomain != "")
            {
                bool validuser = false;
                validuser = objfc.ImpersonateValidUser(ComputerUsername, ComputerPassword, ComputerDomain);
                // A failed logon returns before the try block, so there is nothing to undo.
                if (!(validuser)) {
                    objcs.RegisterStartupScript(objtype, "error", "<script language='javascript'>alert('登陆远程服务器失败')</script>");
                    return;
                }
                // The flag tells the finally block that an undo is still owed.
                impersonated = true;
            }
            try {
                string fname = null;
                HttpPostedFile myFile = this.fileUpload.PostedFile;
                string clientFileName = null;
                //Get the filename only(Exclude path)
                clientFileName = Path.GetFileName(myFile.FileName);
                //Get the file extension
                string fileEx = Path.GetExtension(clientFileName).ToLower();
                //Only allow specific type of files.
                StringCollection tempFileTypeArr = new StringCollection();
                // With FileType "rar,Zip" the list becomes ".rar" and ".zip".
                string[] _fileTypeArr = this.FileType.Split(',');
                foreach (string tempFileType in _fileTypeArr)
                    tempFileTypeArr.Add("." + tempFileType.ToLower());
                if (!(tempFileTypeArr.Contains(fileEx))) {
                    objcs.RegisterStartupScript(objtype, "error", "<script language='javascript'>alert('文件格式不对')</script>");
                    return;
                }
                //Check the size of the file
                int upFileLength = myFile.ContentLength;
                if (FileMaxSize != 0) {
                    // The limit is in K, so 100 allows at most 102400 bytes; a 102401-byte file is
                    // rejected.
                    if (upFileLength < 0 || upFileLength > FileMaxSize * 1024) {
                        string msg1 = "文件大小不能超过" + FileMaxSize + "K";
                        objcs.RegisterStartupScript(objtype, "error", "<script language='javascript'>alert('" + msg1 + "')</script>");
                        return;
                    }
                }
                // The whole upload is buffered in memory before anything is written.
                byte[] fileBuffer = new byte[upFileLength];
                myFile.InputStream.Read(fileBuffer, 0, upFileLength);
                MemoryStream fileMemory = new MemoryStream(fileBuffer);
                if (IsRename) {
                    DateTime time = System.DateTime.Now;
                    // The name is fourteen digits from the time format, then three-digit
                    // milliseconds, then the extension. Two uploads in the same millisecond get
                    // the same name, and IsOverwrite then decides the outcome.
                    fname = time.ToString("yyyyMMddhhmmss") + System.DateTime.Now.Millisecond.ToString("000") + fileEx;
                } else
                    fname = clientFileName;
                string fileSavedPath = "";
                // With no physical path, the folder comes from the application path plus
                // ComputerUrlPath, mapped through MapPath.
                if ((ComputerFilePath == null) || ComputerFilePath == "") {
                    fileSavedPath = sPath + ComputerUrlPath;
                    fileSavedPath = fileSavedPath.EndsWith("/") ? fileSavedPath : fileSavedPath + "/";
                    // Collapsing "//" keeps the joined virtual path valid, so "/app//upload/"
                    // becomes "/app/upload/".
                    fileSavedPath = fileSavedPath.Replace("//", "/");
                    fileSavedPath = Page.Server.MapPath(fileSavedPath);
                } else
                    fileSavedPath = ComputerFilePath.Replace("/", "\\");
                // Any trailing separators are removed and exactly one is added, so the file name
                // can be appended directly.
                fileSavedPath = fileSavedPath.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string strSavedFile = fileSavedPath + fname;
                string strSavedUrl = ComputerUrlPath.Replace("\\", "/");
                // The URL is ComputerUrlPath plus the saved name, so "upload/file/" and "a.pdf"
                // give "upload/file/a.pdf".
                strSavedUrl = ComputerUrlPath.EndsWith("/") ? ComputerUrlPath : ComputerUrlPath + "/";
                strSavedUrl += fname;
                //Create the folder if it does not exist
                if (!Directory.Exists(fileSavedPath))
                    Directory.CreateDirectory(fileSavedPath);
                System.IO.DirectoryInfo di = new DirectoryInfo(fileSavedPath);
                // A read-only folder is refused with an alert before any write is tried.
                if ((di.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                    string msg = "指定文件夹为只读，不能写入文件";
                    objcs.RegisterStartupScript(objtype, "error", "<script language='javascript'>alert('" + msg + "')</script>");
                    return;
                }
                //Check if file already exists
                if (File.Exists(strSavedFile) && this.IsOverwrite == false) {
                    string msg = "文件已经存在";
                    objcs.RegisterStartupScript(objtype, "error", "<script language='javascript'>alert('" + msg + "')</script>");
                    return;
                }
                // FileMode.Create creates the file or replaces its contents, and the buffered
                // bytes are written in one call.
                FileStream newFile = new FileStream(strSavedFile, FileMode.Create);
                newFile.Write(fileBuffer, 0, upFileLength);
                newFile.Flush();
                newFile.Close();
                // Impersonation ends right after the write; clearing the flag stops the finally
                // block from undoing it a second time.
                if (impersonated) {
                    objfc.UndoImpersonation();
                    impersonated = false;
                }
                // FileFullUrl is updated only here, so it keeps its earlier value after any
                // failure.
                this.FileFullUrl = strSavedUrl;
                //Show success message
                lblMsg.Visible = true;
                lblMsg.Text = "上载成功";
                lblInfo.Visible = true;
                // The size is shown in K with two decimals, so 2560 bytes shows as "2.50K".
                double showsize = (double)upFileLength / 1024.0;
                // lblInfo renders its Text as HTML, so the &nbsp; entities appear as spaces.
                lblInfo.Text = "文件名:" + fname + "&nbsp;&nbsp;&nbsp;文件大小:" + showsize.ToString("0.00") + "K";
                // The event fires after FileFullUrl and the labels are set, so handlers can read
                // the new URL.
                if (uploaded != null)
                    uploaded(this, new EventArgs());
            } catch (Exception ex) {
                // Any exception in the save path is reported in the red label instead of
                // propagating to the page.
                lblMsg.Visible = true;
                lblMsg.Text = "上载失败：" + ex.Message;
                lblInfo.Visible = false;
            } finally {
                // This also covers the early returns inside try (bad type, size, read-only folder,
                // existing file) and exceptions, so impersonation does not outlive the handler.
                if (impersonated)
                    objfc.UndoImpersonation();
            }
        }
        #endregion
    }
}
