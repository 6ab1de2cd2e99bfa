/*
 * Server control that renders a file picker, an upload button, a message label and an optional
 * info row inside a bordered panel. On the button's postback it turns the posted image into a JPEG
 * on disk. Upload_Click checks the extension and size, optionally impersonates a remote account,
 * resizes and watermarks the image, and saves it with an L.jpg suffix; when asked it also saves a
 * scaled copy with an M.jpg suffix. It then stores both URLs in ViewState and raises Uploaded.
 * Render, through OutputImageInfo and GetImageInfo, reads UrlInfoBigImage back to show a
 * 100-pixel-wide preview and file details; most settings live in ViewState so they survive
 * postbacks.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Sql;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Minedor.WebCtrlLib
{
    /// <summary>
    /// Children are built in the constructor, and Render places each one by hand without calling
    /// the base rendering, so a child appears only where Render or OutputImageInfo writes it.
    /// </summary>
    [
        ToolboxData("<{0}:WebUploadImg runat=server></{0}:WebUploadImg>"),
        DefaultProperty("Text")
    ]
    public class WebUploadImg : WebControl, INamingContainer
    {
        /// <summary>
        /// Shows either the big image URL or a multi-line file summary; during rendering
        /// GetImageInfo rewrites its text.
        /// </summary>
        Label lblImgDescription = new Label();
        /// <summary>
        /// Preview image; it is never added to Controls, so it appears only when OutputImageInfo
        /// renders it.
        /// </summary>
        System.Web.UI.WebControls.Image imgImgPicuture = new System.Web.UI.WebControls.Image();
        /// <summary>
        /// Success or failure text from the last upload.
        /// </summary>
        private Label lblMsg = new Label();
        /// <summary>
        /// Source of the posted file read in Upload_Click.
        /// </summary>
        private FileUpload imgUpload = new FileUpload();

        /// <summary>
        /// Its server-side click is the only path into Upload_Click.
        /// </summary>
        private HtmlButton btnUpload = new HtmlButton();
        //部分样式的实现主要使用以下控件
        Panel pnlFrame = new Panel();

        /// <summary>
        /// Builds and wires the children once per instance; the IDs matter because the posted file
        /// and the button's click are matched back to these controls on postback.
        /// </summary>
        public WebUploadImg()
        {

            //初始化内嵌控件的属性
            imgUpload.ID = "imgUpload";
            lblImgDescription.ID = "lblImgDescription";
            // ViewState is not loaded yet when the constructor runs, so this assigns the empty
            // default; the real text is set later by Upload_Click or GetImageInfo.
            lblImgDescription.Text = UrlInfoBigImage;
            lblImgDescription.Visible = false;
            imgImgPicuture.ID = "imgImgPicuture";
            imgImgPicuture.Visible = false;
            lblMsg.ID = "lblMsg";
            lblMsg.Text = "";
            lblMsg.Visible = false;
            btnUpload.ID = "btnUpload";
            btnUpload.InnerText = "上传";
            // Wiring the handler here lets the postback from this button reach Upload_Click during
            // event handling, which runs before Render.
            btnUpload.ServerClick += new EventHandler(this.Upload_Click);
            //初始化主框架面板
            pnlFrame.ForeColor = ForeColor;
            pnlFrame.BackColor = Color.Empty;
            //添加内嵌控件到本Web服务器控件
            this.Controls.Add(imgUpload);
            // Adding the children under this INamingContainer makes their page-level IDs include
            // this control's ID.
            this.Controls.Add(lblImgDescription);
            this.Controls.Add(lblMsg);
            this.Controls.Add(btnUpload);
            // The panel is added last; Render writes only its begin and end tags around the other
            // markup.
            this.Controls.Add(pnlFrame);
        }

        #region 本服务器控件的常规属性

        [
        Category("Data"),
        Bindable(true),
        Description("图片存放目标计算机的IP或者机器名，只在跨计算机上传时候填写"),
        DefaultValue("")
        ]
        public string ComputerDomain
        {
            // Empty means a local save; any other value makes Upload_Click impersonate
            // ComputerUsername with ComputerPassword before touching the file system.
            set { ViewState["ComputerDomain"] = value; }
            get { return ViewState["ComputerDomain"] == null ? String.Empty : (string)ViewState["ComputerDomain"]; }
        }

        [
        Category("Data"),
        Bindable(true),
        Description("图片存放目标计算机登陆用户，只在跨计算机上传时候填写"),
        DefaultValue("")
        ]
        public string ComputerUsername
        {
            set { ViewState["ComputerUsername"] = value; }
            get { return ViewState["ComputerUsername"] == null ? String.Empty : (string)ViewState["ComputerUsername"]; }
        }

        [
        Category("Data"),
        Bindable(true),
        Description("图片存放目标计算机登陆密码，只在跨计算机上传时候填写"),
        DefaultValue("")
        ]
        public string ComputerPassword
        {
            // Held in a plain field, so it lasts only for the current request's control instance
            // and must be assigned again on every request that may upload.
            set { computerPassword = value; }
            get { return computerPassword == null ? String.Empty : computerPassword; }
        }
        //密码不放入ViewState,以免随页面发送给浏览器
        private string computerPassword;

        [
        Category("Data"),
        Bindable(true),
        Description("文件存放的物理路径。如果跨计算机上传，则必须填写，且包含完整共享目录路径，且保证该目录Windows权限可写,如 \\\\192.168.3.1\\ixvinix\\upload\\；如果上传本地机器，则为图片存放物理目录全路径，如 D:\\ixvinix\\113\\ ，也可以不填写，自动采用 ComputerUrlPath 指定的目录"),
        DefaultValue("")
        ]
        public string ComputerFilePath
        {
            // When empty, Upload_Click maps ComputerUrlPath under the application path instead;
            // when set, forward slashes become backslashes and a trailing separator is added.
            set { ViewState["ComputerFilePath"] = value; }
            get { return (ViewState["ComputerFilePath"] == null) ? "" : (string)ViewState["ComputerFilePath"]; }
        }

        [
        Category("Data"),
        Bindable(true),
        Description("文件的Web访问路径。跨计算机上传时，必须填写Url完全路径，如 http://192.168.3.1/ixvinix/upload/ ；如果上传本地机器，则填写站点根目录后的全路径,如upload/file/"),
        DefaultValue("")
        ]
        public string ComputerUrlPath
        {
            set
            {
                // A stored value always ends with a slash: "upload/file" is kept as
                // "upload/file/", and an empty string is stored as "/".
                value = (value.EndsWith("/")) ? value : value + "/";
                ViewState["ComputerUrlPath"] = value;
            }
            get { return ViewState["ComputerUrlPath"] == null ? String.Empty : (string)ViewState["ComputerUrlPath"]; }
        }
        #endregion

        #region 水印的处理
        [
        Category("Data"),
        Bindable(true),
        Description("是否给图片加水印"),
        DefaultValue("")
        ]
        public bool Watermark
        {
            set { ViewState["Watermark"] = value; }
            // False until explicitly set.
            get { return ViewState["Watermark"] != null && ((bool)ViewState["Watermark"]); }
        }
        [
        Category("Data"),
     Bindable(true),
        Browsable(true),
        Description("水印方式，图片或文字"),
        DefaultValue("")]
        public virtual  WatermarkType MarkType
        {
            set {
                // TextValue defaults to a non-empty word, so this check fails only after TextValue
                // has been set blank, which its own setter allows only while MarkType is picture.
                if (value == WatermarkType.word && (TextValue == null ||
                (TextValue.ToString().Trim() == "")))
                    throw (new System.ArgumentException("绘制的文本(TextValue)不能为空"));

                ViewState["MarkType"] = value;
            }
            get
            {
                // Defaults to word, so text is drawn unless a picture mark is chosen.
                return (ViewState["MarkType"] == null) ?
                WatermarkType.word : (WatermarkType)ViewState["MarkType"];
            }
        }
        [
        Category("Data"),
     Bindable(true),
        Browsable(true),
        Description("水印在图片上的位置"),
        DefaultValue("")]
        public virtual  Location MarkLocation
        {
            set
            {
                ViewState["MarkLocation"] = value;
            }
            get
            {
                // Defaults to the lower-right corner; every placement in Upload_Click except
                // Center keeps a 15-pixel margin from the edges.
                return (ViewState["MarkLocation"] == null) ? Location.RightDown : (Location)ViewState["MarkLocation"];
            }
        }
        [
        Category("Data"),
        Bindable(true),
        Browsable(true),
        Description("水印图片路径，为当前页面url相对路径"),
        DefaultValue("")
        ]
        public string MarkImageUrl
        {
            set
            {
                // Checked only against the MarkType stored at the time of the call, so a blank
                // value set before switching to picture is not rejected here.
                if (MarkType == WatermarkType.picture && (value == null || (value.ToString().Trim() == "")))
                    throw (new System.ArgumentException("未设置水印图片路径"));

                ViewState["MarkImageUrl"] = value;
            }
            get
            {
                // Upload_Click resolves this with Request.MapPath, so it is relative to the
                // current page's URL.
                return (ViewState["MarkImageUrl"] == null) ?
                 "" : (string)ViewState["MarkImageUrl"];
            }
        }
        [
        Category("Data"),
        Bindable(true),
        Description("图片上绘制的文本水印文字，如果为空则不绘制文本"),
        DefaultValue("")
        ]
        public string TextValue
        {
            set
            {
                // MarkType defaults to word, so clearing the text throws unless MarkType has
                // already been switched to picture.
                if (MarkType == WatermarkType.word && (value == null ||
                (value.ToString().Trim() == "")))
                    throw (new System.ArgumentException("绘制的文本(TextValue)不能为空"));

                ViewState["TextValue"] = value;
            }
            get
            {
                // The non-empty default means text marking works without any further setup.
                return (ViewState["TextValue"] == null) ?
                 "ixvinix" : (string)ViewState["TextValue"];
            }
        }
        [
         Category("Data"),
        Bindable(true),
        Description("图片上绘制的文本水印文字尺寸，以px为单位"),
        DefaultValue("")]
        public int TextForeSize
        { 
            get 
            {
                // Pixel height of the front text; defaults to 20.
                return (ViewState["TextForeSize"] == null) ?
                20 : (int)ViewState["TextForeSize"];
            }
            set
            {
                ViewState["TextForeSize"] = value;
            }
        }
        [
         Category("Data"),
        Bindable(true),
        Description("图片上绘制的文本水印阴影尺寸，以px为单位，默认为24px"),
        DefaultValue("")]
        public int TextBackSize
        { 
            get 
            {
                // The shadow uses its own font, by default larger than the front text, and is
                // centred on it, so it shows around the front text's edges.
                return (ViewState["TextBackSize"] == null) ?
                24 : (int)ViewState["TextBackSize"];
            }
            set
            {
                ViewState["TextBackSize"] = value;
            }
        }
        [
        Category("Data"),
        Bindable(true),
        Description("在图片上绘制的文本水印颜色,默认为红色"),
        DefaultValue("")]
        public Color TextForeColor
        {
            get
            {
                return (ViewState["TextForeColor"] == null) ?
                Color.Red : (Color)ViewState["TextForeColor"];
            }
            set
            {
                ViewState["TextForeColor"] = value;
            }
        }
        [
        Category("Data"),
        Bindable(true),
        Description("在图片上绘制的阴影颜色,默认为白色"),
        DefaultValue("")]
        public Color TextBackColor
        {
            get
            {
                // Upload_Click draws this at alpha 150 of 255, so the shadow is partly transparent
                // whatever colour is set.
                return (ViewState["TextBackColor"] == null) ?
                Color.White : (Color)ViewState["TextBackColor"];
            }
            set
            {
                ViewState["TextBackColor"] = value;
            }
        }
        [
        Category("Data"),
        Bindable(true),
        Description("在图片上绘制文本阴影的偏移尺寸,以px为单位，默认为0px"),
        DefaultValue("")]
        public int TextDistance
        {
            get
            {
                // Added to both x and y of the shadow after centring: 2 moves it 2 pixels right
                // and 2 down, and negative values move it up and left.
                return (ViewState["TextDistance"] == null) ?
                0 : (int)ViewState["TextDistance"];
            }
            set
            {
                ViewState["TextDistance"] = value;
            }
        }
        #endregion

        #region 上传图片的有关属性

        [
        Category("Data"),
        Bindable(true),
        Description("图片文件大小上限,以K为单位,默认为100K，0表示不限制"),
        DefaultValue("")
        ]
        public long MaxFileSize
        {
            set
            {
                // Only negative values are refused; zero turns off the size check in Upload_Click.
                if ((value < 0) || (value > long.MaxValue))
                    throw new ArgumentException("设置的值超过有效范围");
                else
                    ViewState["MaxFileSize"] = value;
            }
            // Kilobytes; the default of 100 allows up to 102400 bytes.
            get { return ViewState["MaxFileSize"] == null ? 100 : (long)ViewState["MaxFileSize"]; }
        }

        [
        Category("Data"),
        Bindable(true),
        Description("是否要生成缩略图，默认不生成"),
        DefaultValue("")
        ]
        public bool CreateScaleImage
        {
            set
            {
                // ScaleValue defaults to "25%,25%", so this fails only after ScaleValue has been
                // set blank while thumbnails were off.
                if (ScaleValue.Trim() == "" && value)
                    throw new ArgumentException("没有设置缩略图尺寸");
                ViewState["CreateScaleImage"] = value;
            }
            get { return ViewState["CreateScaleImage"] != null && (bool)ViewState["CreateScaleImage"]; }
        }

        [
        Category("Data"),
        Bindable(true),
        Description("是否控制图片的绝对尺寸"),
        DefaultValue("")
        ]
        public bool CortrolImageAbsoluteSize
        {
            set { ViewState["CortrolImageAbsoluteSize"] = value; }
            // When true, the big image is stretched to ImageAbsoluteSize without keeping its
            // aspect ratio; when false it keeps the source dimensions.
            get { return ViewState["CortrolImageAbsoluteSize"] != null && (bool)ViewState["CortrolImageAbsoluteSize"]; }
        }

        [
        Category("Data"),
        Bindable(true),
        Description("图片的绝对尺寸，指定宽和高的像素值，以逗号(,)分割，如150,120"),
        DefaultValue("")
        ]
        public string ImageAbsoluteSize
        {
            set
            {
                //正则表达式，用于检测绝对尺寸参数的格式
                Regex r = new Regex(@"^(\d{1,4})(,)(\d{1,4})$");
                // The pattern wants two numbers of one to four digits around one comma, as in
                // "150,120". It is enforced only while CortrolImageAbsoluteSize is already true,
                // so setting this first skips the check.
                if (!r.Match(value).Success && CortrolImageAbsoluteSize)
                    throw new ArgumentException("设置图片的绝对尺寸格式错误");
                ViewState["ImageAbsoluteSize"] = value;
            }
            // Upload_Click splits and parses this on every upload, even when the size is not
            // enforced, so a value that is not two integers sends the upload into the catch block.
            get { return ViewState["ImageAbsoluteSize"] == null ? "640,480" : (string)ViewState["ImageAbsoluteSize"]; }
        }
        [
        Category("Data"),
        Bindable(true),
        Description("缩略图尺寸设置，宽度、高度或者比列(%)，可以只指定宽度像素值或者比列，也可同时指定宽度和高度并以逗号(,)分割"),
        DefaultValue("")
        ]
        public string ScaleValue
        {
            set
            {
                //正则表达式，用于检测缩略图参数的格式
                Regex r = new Regex(@"^(\d{1,4})(%{0,1})((,)(\d{1,4})(%{0,1})){0,1}$");
                // Accepted forms are one number, or two separated by a comma, each of one to four
                // digits with an optional trailing %, such as "200", "50%" or "150,100". As with
                // ImageAbsoluteSize, the format is checked only when CreateScaleImage is already
                // true.
                if (!r.Match(value).Success && CreateScaleImage)
                    throw new ArgumentException("设置图片的缩略图尺寸格式错误");
                ViewState["ScaleValue"] = value;
            }
            get { return ViewState["ScaleValue"] == null ? "25%,25%" : (string)ViewState["ScaleValue"]; }
        }
        [
         Category("Data"),
        Bindable(true),
        Browsable(false),
        Description("大图片的完整Url路径"),
        DefaultValue("")
        ]
        public string UrlInfoBigImage
        {
            // Written by Upload_Click after a successful save. GetImageInfo reads it during Render
            // to find and describe the file, so it drives the info row on later postbacks too.
            set { ViewState["UrlInfoBigImage"] = value; }
            get { return ViewState["UrlInfoBigImage"] == null ? String.Empty : (string)ViewState["UrlInfoBigImage"]; }
        }
        [
        Category("Data"),
        Bindable(true),
        Browsable(false),
        Description("小图片的完整Url路径"),
        DefaultValue("")
        ]
        public string UrlInfoSmallImage
        {
            // Built from the same name stem as the big image, with an M.jpg suffix.
            set { ViewState["UrlInfoSmallImage"] = value; }
            get { return ViewState["UrlInfoSmallImage"] == null ? String.Empty : (string)ViewState["UrlInfoSmallImage"]; }
        }
        #endregion

        #region 图片信息的控制
        [
        Category("Data"),
        Bindable(true),
        Browsable(true),
        Description("是否显示图片信息"),
        DefaultValue("")
        ]
        public bool ShowImageInfo
        {
            set { ViewState["ShowImageInfo"] = value; }
            // When false, the info row, the preview and the description are not rendered at all.
            get { return ViewState["ShowImageInfo"] != null && (bool)ViewState["ShowImageInfo"]; }
        }
        [
        Category("Data"),
     Bindable(true),
        Browsable(true),
        Description("显示图片信息类型，文字信息或缩略图片"),
        DefaultValue("")]
        public virtual InfoType ImageInfoType
        {
            set {
                ViewState["ImageInfoType"] = value;
            }
            get
            {
                // all shows the preview and the details side by side, description shows only the
                // text, and picture shows only the preview.
                return (ViewState["ImageInfoType"] == null) ?
                InfoType.all : (InfoType)ViewState["ImageInfoType"];
            }
        }
        [
        Category("Data"),
     Bindable(true),
        Browsable(true),
        Description("显示图片信息类型，文字信息或缩略图片"),
        DefaultValue("")]
        public virtual InfoLocation ImageValign
        {
            set {
                
                ViewState["ImageValign"] = value;
            }
            get
            {
                // Decides whether OutputImageInfo's row is written before or after the upload row;
                // defaults to Below.
                return (ViewState["ImageValign"] == null) ?
                InfoLocation.Below : (InfoLocation)ViewState["ImageValign"];
            }
        }
        #endregion

        #region 服务器控件显示样式
        [
        Category("Layout"),
        Bindable(true),
        DefaultValue("")
        ]
        public override Unit Width
        {
            // Size, colour and border settings are kept on the frame panel, whose tag Render
            // writes around everything else, so they style that outer element.
            set { pnlFrame.Width = value; }
            get { return pnlFrame.Width; }
        }

        [
        Category("Layout"),
        Bindable(true),
        DefaultValue("")
        ]
        public override Unit Height
        {
            set { pnlFrame.Height = value; }
            get { return pnlFrame.Height; }
        }

        [
        Category("Appearance"),
        Bindable(true),
        DefaultValue("")
        ]
        public override Color ForeColor
        {
            set { pnlFrame.ForeColor = value; }
            get { return pnlFrame.ForeColor; }
        }

        [
        Category("Appearance"),
        Bindable(true),
        DefaultValue("")
        ]
        public override Color BackColor
        {
            set { pnlFrame.BackColor = value; }
            get { return pnlFrame.BackColor; }
        }

        [
        Category("Appearance"),
        Bindable(true),
        Description("按钮样式"),
        DefaultValue("")
        ]
        public string CssButton
        {
            // Written onto the button as its class attribute at each render.
            set { ViewState["CssButton"] = value; }
            get { return ViewState["CssButton"] == null ? String.Empty : (string)ViewState["CssButton"]; }
        }
        [
        Category("Appearance"),
        Bindable(true),
        Description("浏览框样式属性"),
        DefaultValue("")
        ]
        public string CssInputFile
        {
            // Written onto the file input as its class attribute at each render.
            set { ViewState["CssInputFile"] = value; }
            get { return ViewState["CssInputFile"] == null ? String.Empty : (string)ViewState["CssInputFile"]; }
        }


        [
        Category("Appearance"),
        Bindable(true),
        Description("文字样式属性"),
        DefaultValue("")
        ]
        public override string CssClass
        {
            // Stored apart from the base CssClass and applied only to the info cell and its nested
            // tables, not to the outer frame.
            set { ViewState["CssClass"] = value; }
            get { return ViewState["CssClass"] == null ? String.Empty : (string)ViewState["CssClass"]; }
        }

        [
        Category("Appearance"),
        Bindable(true),
        DefaultValue("")
        ]
        public override Color BorderColor
        {
            set { pnlFrame.BorderColor = value; }
            get { return pnlFrame.BorderColor; }
        }

        [
        Category("Appearance"),
        Bindable(true),
        DefaultValue("")
        ]
        public override BorderStyle BorderStyle
        {
            set { pnlFrame.BorderStyle = value; }
            get { return pnlFrame.BorderStyle; }
        }

        [
        Category("Appearance"),
        Bindable(true),
        DefaultValue("")
        ]
        public override Unit BorderWidth
        {
            set { pnlFrame.BorderWidth = value; }
            get { return pnlFrame.BorderWidth; }
        }
        #endregion

        #region Webctrl的事件
        /// <summary>
        /// Raised only after both files are saved and the URL properties and labels are updated. An
        /// exception thrown by a handler is caught and shown as an upload failure.
        /// </summary>
        [
        Category("Action"),
        Bindable(true),
        Description("处理上传成功后用户自定义事件"),
        DefaultValue("")
        ]
        //声明用户自定义事件
        public event EventHandler Uploaded;
        #endregion

        #region WebCtrl主要方法
        /// <summary>
        /// With an empty body the base implementation does not run; the children already exist from
        /// the constructor.
        /// </summary>
        protected override void EnsureChildControls()
        { }


        /// <summary>
        /// The whole control is written by hand here. It writes the panel's tag, then a borderless
        /// full-width table holding the optional info row, above or below, and one row whose single
        /// cell holds the file input, the button and the message label.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            //控件输出的起点,用ID属性作为控件的唯一ID
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            // The Id attribute queued just above is consumed by the panel's begin tag, so the
            // panel element carries this control's ID.
            pnlFrame.RenderBeginTag(output);
            //使用表格布局，排列出一行2列的表格
            output.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            // The info row is written either here or after the upload row, depending on
            // ImageValign, so it appears at most once.
            if (ShowImageInfo && ImageValign == InfoLocation.Above)
                OutputImageInfo(output);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.AddAttribute(HtmlTextWriterAttribute.Align, "Left");
            output.AddAttribute(HtmlTextWriterAttribute.Width, "70%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            //第一列 上传图片框
            imgUpload.Attributes.Add("Width", "70%");
            imgUpload.Attributes.Add("Class", CssInputFile);
            imgUpload.RenderControl(output);
            output.Write("&nbsp;");
            btnUpload.Attributes.Add("Class", CssButton);
            // Set before rendering so the button's postback does not trigger page validation.
            btnUpload.CausesValidation = false;
            btnUpload.RenderControl(output);
             output.Write("&nbsp;");
            lblMsg.RenderControl(output);
            // Closes the cell and then the row; the table is closed after the optional trailing
            // info row.
            output.RenderEndTag();
            output.RenderEndTag();
            if (ShowImageInfo && ImageValign == InfoLocation.Below)
                OutputImageInfo(output);
            output.RenderEndTag();
            pnlFrame.RenderEndTag(output);
        }

        /// <summary>
        /// Writes one table row with one cell. GetImageInfo is called first because it loads the
        /// saved file's details and sets the visibility the controls need. Hidden controls write
        /// nothing, so a missing file leaves an empty cell.
        /// </summary>
        private void OutputImageInfo(HtmlTextWriter output)
        {
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.AddAttribute(HtmlTextWriterAttribute.Valign, "Middle");
            output.AddAttribute(HtmlTextWriterAttribute.Height, "20px");
            output.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            //第3列（可选） 上传图片信息
            bool isExistImage = true;
            // GetImageInfo assigns isExistImage on both of its branches, so the initial true is
            // always overwritten.
            GetImageInfo(out isExistImage);
            if (isExistImage)
            {
                lblImgDescription.Visible = true;
                imgImgPicuture.Visible = true;
            }
            else
            {
                lblImgDescription.Visible = false;
                imgImgPicuture.Visible = false;
            }
            // An ImageInfoType that matches none of these cases writes nothing inside the cell.
            switch (ImageInfoType)
            {
                case InfoType.all:
                    output.AddAttribute(HtmlTextWriterAttribute.Align, "left");
                    output.AddAttribute(HtmlTextWriterAttribute.Valign, "absmiddle");
                    output.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                    output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "2");
                    output.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    output.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
                    output.RenderBeginTag(HtmlTextWriterTag.Table);

                    output.RenderBeginTag(HtmlTextWriterTag.Tr);

                    // Fixed-width cell sized for the 100-pixel preview set by GetImageInfo.
                    output.AddAttribute(HtmlTextWriterAttribute.Width, "120px");
                    output.RenderBeginTag(HtmlTextWriterTag.Td);
                    imgImgPicuture.RenderControl(output);
                    output.RenderEndTag();
                    output.RenderBeginTag(HtmlTextWriterTag.Td);
                    lblImgDescription.RenderControl(output);
                    output.RenderEndTag();

                    output.RenderEndTag();
                    output.RenderEndTag();
                    break;
                case InfoType.description:
                    output.Write("&nbsp;");
                    lblImgDescription.RenderControl(output);
                    break;
                case InfoType.picture:
                    output.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                    output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "2");
                    output.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    output.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
                    output.RenderBeginTag(HtmlTextWriterTag.Table);

                    output.RenderBeginTag(HtmlTextWriterTag.Tr);

                    output.RenderBeginTag(HtmlTextWriterTag.Td);
                    imgImgPicuture.RenderControl(output);
                    output.RenderEndTag();

                    output.RenderEndTag();
                    output.RenderEndTag();
                    break;
            }
            // Closes the cell and then the row opened at the top.
            output.RenderEndTag();
            output.RenderEndTag();
        }
        #endregion

        #region 上传与简答图片的处理
        //响应客户端上传请求的 Click 过程
        private void Upload_Click(object sender, EventArgs e)
        {
            //先重置上次上传图片相关的控件属性
            lblImgDescription.Visible = false;
            lblImgDescription.Text = "";
            imgImgPicuture.Visible = false;
            // Clearing the message first means a rejected upload does not carry over the previous
            // result text.
            lblMsg.Visible = false;
            lblMsg.Text = "";

            // The steps run in this order: check that a file was posted, log on remotely if
            // ComputerDomain is set, check extension and size, pick the target folder, draw the
            // big image, optionally draw the thumbnail, undo impersonation, then publish the URLs
            // and raise Uploaded. Each rejection registers an alert script under the same key and
            // returns.
            ClientScriptManager c = Page.ClientScript;
            Type csType = Page.GetType();
            // Used both to build the local save path and to prefix the preview URL.
            string applicationPath = FileClass.GetApplicationPath();

            //检查是否有上传文件
            if (imgUpload.PostedFile != null && imgUpload.PostedFile.ToString()!="")
            {
                FileClass myFileClass = new FileClass();
                bool isLogin = false;
                // Impersonation happens before the try, so a failed logon returns with nothing to
                // undo. Once logged on, every exit from the try, including the early returns,
                // reaches the finally block that undoes it.
                if (ComputerDomain != "")
                {
                    //登陆远程计算机
                    isLogin = false;
                    isLogin = myFileClass.ImpersonateValidUser(ComputerUsername, ComputerPassword, ComputerDomain);
                    if (!isLogin)
                    {
                        c.RegisterStartupScript(csType,"error","<script language='javascript'>alert('登陆远程服务器失败')</script>");
                        return;
                    }
                }
                
                try
                {
                    //(命名规则)定义存放的路径文件名，使用日期和毫秒作集合使路径文件名不同
                    String myFileName = null;
                    //准备上传
                    HttpPostedFile myFile = imgUpload.PostedFile;
                    //取文件名称
                    string fileName = null;
                    // Path.GetFileName keeps only the file name, dropping any folder part in the
                    // posted name.
                    fileName = Path.GetFileName(myFile.FileName);
                    //判断文件类型，只能为jpg image
                    string wenjianleixing = Path.GetExtension(fileName).ToLower();
                    // The extension is lowercased first, so ".JPG" passes; .jpg, .jpeg, .jpe,
                    // .gif, .png and .bmp are accepted. Only the name is checked here; the content
                    // is tested when Image.FromStream parses it below, and a failure there ends in
                    // the catch block.
                    if (wenjianleixing != ".jpg" && wenjianleixing != ".jpeg" & wenjianleixing != ".gif" &
                        wenjianleixing != ".png" & wenjianleixing != ".bmp" & wenjianleixing != ".jpe")
                    {
                        c.RegisterStartupScript(csType, "error", "<script language='javascript'>alert('上传图片必须为.jpg、.gif、.png或.bmp')</script>");  
                        return;
                    }
                    //检验上传文件大小  
                    int myContentLength = myFile.ContentLength;
                    if (MaxFileSize != 0)
                    {
                        // The limit is MaxFileSize kilobytes in bytes: with 100, a file of 102400
                        // bytes passes and one of 102401 bytes is refused.
                        if ((myContentLength < 0) || (myContentLength > MaxFileSize * 1024))
                        {
                            //判断 图片大小不能超过此上限
                            string m = "图片大小不能超过" + MaxFileSize + "K";
                            c.RegisterStartupScript(csType, "error", "<script language='javascript'>alert('" + m + "')</script>");
                            return;
                        }
                    }
                    // The whole upload is copied into a byte array and wrapped in a MemoryStream,
                    // which is what Image.FromStream reads below.
                    byte[] buf = new byte[myContentLength];
                    myFile.InputStream.Read(buf, 0, myContentLength);

                    //存入MemoryStream
                    MemoryStream stream = new MemoryStream(buf);
                    System.DateTime myDate = System.DateTime.Now;
                    // Name stem: a 14-digit timestamp and a 3-digit millisecond, 17 digits in all.
                    // The big and small files share it and differ only in their L and M suffixes.
                    myFileName = myDate.ToString("yyyyMMddhhmmss") + (System.DateTime.Now.Millisecond).ToString("000");
                    //取目标保存路径物理路径
                    string RealLargePath = "";
                    // With no explicit folder, the save folder is the physical folder of
                    // ComputerUrlPath under the application path.
                    if (ComputerFilePath == null || ComputerFilePath == "")
                    {
                        //没有设置指定计算机文件路径的时候，将使用上传Web所在计算机的ComputerUrlPath属性的物理路径
                        RealLargePath = applicationPath + ComputerUrlPath;
                        RealLargePath = RealLargePath.EndsWith("/") ? RealLargePath : RealLargePath + "/";
                        // Collapses the doubled slash left by joining the two parts: "/app/" +
                        // "/upload/" gives "/app//upload/", which becomes "/app/upload/".
                        RealLargePath = RealLargePath.Replace("//", "/");
                        RealLargePath = this.Page.Server.MapPath(RealLargePath);
                    }
                    else
                    {
                        // An explicit folder, local or a network share, is used as given apart
                        // from slash direction.
                        RealLargePath = ComputerFilePath.Replace("/", "\\");
                        // 判断最后一个字符是否为"/",也可能是"\",存在时跳过，否则添加 
                    }
                    // Both branches meet here, so appending the file name always yields a path
                    // inside the folder.
                    RealLargePath = RealLargePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? RealLargePath : RealLargePath + Path.DirectorySeparatorChar;
                        
                    //处理当前最大的存储文件夹
                    if (!Directory.Exists(RealLargePath))
                        Directory.CreateDirectory(RealLargePath);
                                         
                    //设置全路径文件名，方便后面用
                    string largeAllPath = RealLargePath + myFileName + "L.jpg";
                    // Both paths end in .jpg because SaveImage writes JPEG whatever the upload's
                    // format was.
                    string clientAllPath = RealLargePath + myFileName + "M.jpg";
                    //不同格式的图片均保存为 jpg格式
                    //处理大图片
                    System.Drawing.Image myImage = System.Drawing.Image.FromStream(stream);
                    // Width and Height start as the source size and become the drawing size for
                    // the big image; the original values are kept apart for the thumbnail maths.
                    int Width = myImage.Width;
                    int Height = myImage.Height;
                    //存储原始尺寸图片的宽度和高度
                    int OriginalWidth = Width, OriginalHeight = Height;

                    //存储上传图片的实际输出尺寸，绝对显示像素值
                    string[] imageSize = ImageAbsoluteSize.Split(',');
                    // Parsed on every upload, even when the absolute size is not enforced.
                    int ImageWidth = int.Parse(imageSize[0]), ImageHeight = int.Parse(imageSize[1]);
                    //是否限制输入图片的大小
                    if (CortrolImageAbsoluteSize)
                    {
                        // Both dimensions are replaced: an 800x600 source with "150,120" is
                        // squeezed to 150x120, and its aspect ratio is not kept.
                        Width = ImageWidth;
                        Height = ImageHeight;
                    }
                    // The Bitmap constructor scales the source to the drawing size, but Clear
                    // below wipes that content. Each branch that follows draws myImage again over
                    // the white background, which also flattens transparent pixels onto white.
                    System.Drawing.Bitmap myBitmap = new Bitmap(myImage, Width, Height);
                    // Copying the source DPI keeps the saved file's resolution metadata equal to
                    // the upload's.
                    myBitmap.SetResolution(myImage.HorizontalResolution, myImage.VerticalResolution);
                    Graphics myGraph = Graphics.FromImage(myBitmap);
                    myGraph.Clear(Color.White);
                    myGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    myGraph.CompositingQuality = CompositingQuality.GammaCorrected;
                    myGraph.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    myGraph.SmoothingMode = SmoothingMode.HighQuality;
                    // When watermarking is off, the else branch redraws the image with default
                    // smoothing.
                    if (Watermark)
                    {
                        switch (MarkType)
                        {
                            case WatermarkType.picture:

                                //构造画出水印图片的矩形
                                string markPath = HttpContext.Current.Request.MapPath(MarkImageUrl);
                                //预检查path处的文件是否存在
                                if (!File.Exists(markPath))
                                {
                                    c.RegisterStartupScript(csType, "error", "<script language='javascript'>alert('水印图片未找到')</script>");
                                    return;
                                }
                                else
                                {
                                    Bitmap markImage = new Bitmap(System.Drawing.Image.FromFile(markPath));
                                    int markImageWidth = markImage.Width;
                                    int markImageHeight = markImage.Height;
                                    // These starting values equal the LeftDown case and are kept
                                    // only if MarkLocation matches none of the cases below.
                                    int markPosX = 15, markPosY = Height - markImageHeight - 15;
                                    switch (MarkLocation)
                                    {
                                        case Location.Center:
                                            // Centre example: on a 640x480 image with a 100x40
                                            // mark, x = 320 - 50 = 270 and y = 240 - 20 = 220.
                                            markPosX = Width / 2 - markImageWidth / 2; markPosY = Height / 2 - markImageHeight / 2;
                                            break;
                                        case Location.LeftDown:
                                            markPosX = 15; markPosY = Height - markImageHeight - 15;
                                            break;
                                        case Location.LeftUp:
                                            markPosX = 15; markPosY = 15;
                                            break;
                                        case Location.RightDown:
                                            // Right-side example: 640 - 100 - 15 = 525, leaving 15
                                            // pixels between the mark's right edge and the image
                                            // border.
                                            markPosX = Width - markImageWidth - 15; markPosY = Height - markImageHeight - 15;
                                            break;
                                        case Location.RightUp:
                                            markPosX = Width - markImageWidth - 15; markPosY = 15;
                                            break;
                                    }
                                    // The image is redrawn before the mark so the mark sits on
                                    // top; the mark is drawn at its own size, since no target size
                                    // is given.
                                    myGraph.DrawImage(myImage, 0, 0, Width, Height);
                                    myGraph.DrawImage(markImage, markPosX, markPosY);
                                    markImage.Dispose();
                                }
                                break;
                            case WatermarkType.word:
                                myGraph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                                myGraph.SmoothingMode = SmoothingMode.HighQuality;
                                myGraph.DrawImage(myImage, 0, 0, Width, Height);
                                // Both fonts are bold and sized in pixels, so TextForeSize and
                                // TextBackSize are pixel heights whatever the image DPI.
                                Font foreFont = new Font("黑体", this.TextForeSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                                Font backFont = new Font("黑体", this.TextBackSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                                StringFormat drawFormat = new StringFormat();
                                drawFormat.Alignment = StringAlignment.Near;
                                SizeF foreSize;
                                // Both the front string and the shadow string are measured,
                                // rounded to whole pixels, so the shadow can be centred on the
                                // front text.
                                foreSize = myGraph.MeasureString(TextValue, foreFont);
                                int foreSizeWidth = System.Convert.ToInt32(foreSize.Width);
                                int foreSizeHeight = System.Convert.ToInt32(foreSize.Height);
                                SizeF backSize;
                                backSize = myGraph.MeasureString(TextValue, backFont);
                                int backSizeWidth = System.Convert.ToInt32(backSize.Width);
                                int backSizeHeight = System.Convert.ToInt32(backSize.Height);
                                // This TextForeSize-based starting y is kept only when
                                // MarkLocation matches no case; every case below uses the measured
                                // height.
                                int foreDrawPosX = 15, foreDrawPosY = Height - this.TextForeSize - 15;
                                switch (MarkLocation)
                                {
                                    case Location.Center:
                                        foreDrawPosX = Width / 2 - foreSizeWidth / 2; foreDrawPosY = Height / 2 - foreSizeHeight / 2;
                                        break;
                                    case Location.LeftDown:
                                        foreDrawPosX = 15; foreDrawPosY = Height - foreSizeHeight - 15;
                                        break;
                                    case Location.LeftUp:
                                        foreDrawPosX = 15; foreDrawPosY = 15;
                                        break;
                                    case Location.RightDown:
                                        foreDrawPosX = Width - foreSizeWidth - 15; foreDrawPosY = Height - foreSizeHeight - 15;
                                        break;
                                    case Location.RightUp:
                                        foreDrawPosX = Width - foreSizeWidth - 15; foreDrawPosY = 15;
                                        break;
                                }
                                // The shadow is centred on the front text and then shifted by
                                // TextDistance. With a front width of 80, a shadow width of 96 and
                                // d = 0, x = foreX + 40 - 48, which is 8 pixels left of the front
                                // text.
                                int backDrawPosX = foreDrawPosX + foreSizeWidth / 2 - backSizeWidth / 2 + (int)this.TextDistance;
                                int backDrawPosY = foreDrawPosY + foreSizeHeight / 2 - backSizeHeight / 2 + (int)this.TextDistance;
                                SolidBrush semiTransBrush = new SolidBrush(System.Drawing.Color.White);
                                // The shadow is drawn first, at alpha 150, so the front text drawn
                                // next at full alpha stays on top.
                                semiTransBrush.Color = Color.FromArgb(150, this.TextBackColor);
                                myGraph.DrawString(this.TextValue, backFont, semiTransBrush, new Point(backDrawPosX, backDrawPosY), drawFormat);
                                semiTransBrush.Color = Color.FromArgb(255, this.TextForeColor);
                                myGraph.DrawString(this.TextValue, foreFont, semiTransBrush, new PointF(foreDrawPosX, foreDrawPosY), drawFormat);
                                break;
                        }

                    }
                    else{
                        myGraph.SmoothingMode = SmoothingMode.Default;
                        myGraph.DrawImage(myImage, 0, 0, Width, Height);
                    }
                    myImage.Dispose();
                    // From here on myImage holds a clone of the resized, watermarked picture, and
                    // the thumbnail is scaled from it, not from the raw upload.
                    myImage = (System.Drawing.Image)myBitmap.Clone();
                    myBitmap.Dispose();
                    myGraph.Dispose();
                    // Saved before the thumbnail is made, so if the thumbnail step fails the big
                    // file stays on disk while the catch block reports failure.
                    SaveImage(myImage, largeAllPath);
                    //处理小图片
                    if (CreateScaleImage)
                    {
                        // Percentages and the aspect ratio use the upload's original size, while
                        // the pixels come from the processed big image in myImage.
                        Width = OriginalWidth;
                        Height = OriginalHeight;
                        //缩略图尺寸判断
                        Double fixValue = (double)Width / (double)Height; //取原始尺寸的等比例系数,计算缩略图之用
                        //计算处理缩略图
                        string[] tmpPargameter = ScaleValue.Split(',');
                        int smallWidth, smallHeight;
                        string client_width, client_height;
                        // With one value, a percentage scales both sides equally, and a plain
                        // number sets the width and derives the height from the aspect ratio.
                        if (tmpPargameter.Length == 1)
                        {
                            client_width = tmpPargameter[0];

                            Regex r1 = new Regex(@"\d{1,4}%");
                            if (r1.Match(client_width).Success)
                            {
                                //计算百分比的绘制尺寸
                                double iPercent = System.Convert.ToDouble(client_width.Substring(0, client_width.Length - 1)) * 0.01;
                                // Percentage example: an 800x600 original with "25%" gives
                                // 200x150; the % sign is removed by dropping the last character.
                                smallWidth = System.Convert.ToInt32(System.Convert.ToDouble(Width) * iPercent);
                                smallHeight = System.Convert.ToInt32(System.Convert.ToDouble(Height) * iPercent);
                            }
                            else
                            {
                                smallWidth = System.Convert.ToInt32(client_width);
                                // Width-only example: 800x600 gives a fixValue of 1.333, so "200"
                                // yields a height of 200 / 1.333 = 150.
                                smallHeight = System.Convert.ToInt32(smallWidth / fixValue);
                            }
                        }
                        else
                        {
                            // With two values each side is worked out on its own, so the aspect
                            // ratio is kept only if the values match it: "50%,120" on an 800x600
                            // original gives 400x120.
                            client_width = tmpPargameter[0]; client_height = tmpPargameter[1];
                            Regex r1 = new Regex(@"\d{1,4}%");
                            if (r1.Match(client_width).Success)
                            {
                                //计算百分比的绘制尺寸
                                double iPercent = System.Convert.ToDouble(client_width.Substring(0, client_width.Length - 1)) * 0.01;
                                smallWidth = System.Convert.ToInt32(System.Convert.ToDouble(Width) * iPercent);
                            }
                            else
                                smallWidth = System.Convert.ToInt32(client_width);
                            Regex r2 = new Regex(@"\d{1,4}%");
                            if (r2.Match(client_height).Success)
                            {
                                //计算百分比的绘制尺寸
                                double iPercent = System.Convert.ToDouble(client_height.Substring(0, client_height.Length - 1)) * 0.01;
                                smallHeight = System.Convert.ToInt32(System.Convert.ToDouble(Height) * iPercent);
                            }
                            else
                                smallHeight = System.Convert.ToInt32(client_height);
                        }
                        // The thumbnail canvas is 32-bit ARGB, cleared to white, and receives the
                        // whole processed image at the target size.
                        Bitmap smallBitmap = new Bitmap(smallWidth, smallHeight, PixelFormat.Format32bppArgb);
                        smallBitmap.SetResolution(myImage.HorizontalResolution, myImage.VerticalResolution);
                        Graphics smallGraph = Graphics.FromImage(smallBitmap);
                        smallGraph.Clear(System.Drawing.Color.White);
                        smallGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        smallGraph.CompositingQuality = CompositingQuality.GammaCorrected;
                        smallGraph.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        smallGraph.SmoothingMode = SmoothingMode.HighQuality;
                        smallGraph.DrawImage(myImage, 0, 0, System.Convert.ToSingle(smallWidth), System.Convert.ToSingle(smallHeight));
                        //随便释放以初始化绘图板
                        myImage.Dispose();
                        myImage = (System.Drawing.Image)smallBitmap.Clone();
                        smallBitmap.Dispose();
                        smallGraph.Dispose();
                        // Saved as JPEG with the M suffix, next to the big file.
                        SaveImage(myImage, clientAllPath);

                    }
                    myImage.Dispose();

                    //取消身份模拟，解除Log Login
                    if (isLogin)
                    {
                        // Undone here, still inside the try, and isLogin is reset so the finally
                        // block does not undo it a second time.
                        myFileClass.UndoImpersonation();
                        isLogin = false;
                    }

                    //保存图片的Url地址
                    string myUrl = ComputerUrlPath.Replace("\\", "/");

                    // The public URL is built from ComputerUrlPath alone, whatever folder the file
                    // went to, so the two agree only if ComputerUrlPath serves the folder the file
                    // was saved in.
                    myUrl = myUrl.EndsWith("/") ? myUrl : myUrl + "/";

                    UrlInfoBigImage = myUrl + myFileName + "L.jpg";
                    // Set even when no thumbnail was created.
                    UrlInfoSmallImage = myUrl + myFileName + "M.jpg";
                    //显示上传成功消息 代码也可以简化
                    lblMsg.Visible = true;
                    lblMsg.Text = "上载成功";
                    //显示图片的描述信息 代码也可以简化
                    lblImgDescription.Visible = true;                    
                    lblImgDescription.Text = UrlInfoBigImage;
                    imgImgPicuture.Visible = true;
                        imgImgPicuture.ImageUrl = (Regex.IsMatch(UrlInfoBigImage, @"^(http://){1}", RegexOptions.IgnoreCase) ? "" : applicationPath) + UrlInfoBigImage;

                    //处理用户自定义事件（如果有操作的话）
                    if (Uploaded != null)
                        Uploaded(this, new EventArgs());

                }
                catch (Exception ex)
                {
                    //未能上传文件，显示上传失败
                    lblMsg.Visible = true;
                    // Any failure in reading, drawing or saving, or in an Uploaded handler, ends
                    // here, and the exception's message is shown as it is.
                    lblMsg.Text = "上载失败：" + ex.Message;
                    lblImgDescription.Visible = false;
                    imgImgPicuture.Visible = false;
                }
                finally
                {
                    // Reached on every exit from the try, including the early returns for a bad
                    // type, a bad size or a missing watermark file.
                    if (isLogin)
                        myFileClass.UndoImpersonation();
                }
            }
            else
            {
                // Reached when no posted file was found.
                c.RegisterStartupScript(csType, "error", "<script language='javascript'>alert('未发现操作文件')</script>");
            }
        }
        /// <summary>
        /// Resolves UrlInfoBigImage to a file path, then either hides the preview and description
        /// or fills them in from the file itself. OutputImageInfo calls it while rendering, so it
        /// runs after any upload in the same request.
        /// </summary>
        private void GetImageInfo(out bool isExistImage)
        {
            string pagePath = "";//处理Web应用的图片存放路径
            //正则表达式，用于检测是否给出的完全Url
            Regex r = new Regex(@"^(http://){1}", RegexOptions.IgnoreCase);
            if (r.Match(UrlInfoBigImage.ToLower().ToString()).Success)
            {
                //将url转化为相对的路径
                int index = UrlInfoBigImage.ToLower().IndexOf(FileClass.GetApplicationPath().ToLower(), 7);
                if (index != -1)
                    pagePath = FileClass.GetPagePath(UrlInfoBigImage.Substring(index));

            }
            else
            {
                pagePath = FileClass.GetPagePath(UrlInfoBigImage);
            }
            // When no file exists at the resolved path, both controls are hidden and isExistImage
            // is false.
            if (!File.Exists(pagePath))
            {
                //描述图片文件的Label
                lblImgDescription.Visible = false;
                //缩略图显示的Image控件
                imgImgPicuture.Visible = false;
                isExistImage = false;
            }
            else
            {
                lblImgDescription.Visible = true;                
                imgImgPicuture.Visible = true;
                Bitmap myBitmap = new Bitmap(System.Drawing.Image.FromFile(pagePath));
                imgImgPicuture.Width = 100;
                // The preview is 100 pixels wide with its height scaled to match; multiplying
                // before dividing keeps precision, so 800x600 gives 100 * 600 / 800 = 75.
                imgImgPicuture.Height = 100 * myBitmap.Height / myBitmap.Width;
                // Only the all mode shows the detailed summary; the other modes show just the URL.
                if (ImageInfoType == InfoType.all)
                {
                    //文件文件属性
                    FileInfo myFileInfo = new System.IO.FileInfo(pagePath);
                    lblImgDescription.Text = "图片格式：" + myFileInfo.Extension + "<br>";
                    // Size in whole kilobytes, rounded down by integer division, so 1500 bytes
                    // shows as 1K.
                    lblImgDescription.Text += "图片大小：" + myFileInfo.Length / 1024 + "K<br>";
                    lblImgDescription.Text += "图片尺寸：" + myBitmap.Width + "*" + myBitmap.Height + "<br>";
                    lblImgDescription.Text += "图片路径：" + UrlInfoBigImage;
                }
                else
                    lblImgDescription.Text = UrlInfoBigImage;
                //图片的Url路径
                imgImgPicuture.ImageUrl = FileClass.GetApplicationPath() + UrlInfoBigImage;

                // The bitmap stays open until here because the size lines above read its width and
                // height.
                myBitmap.Dispose();
                //路径存在
                isExistImage = true;
            }
        }
        /// <summary>
        /// Always encodes JPEG, whatever extension strPath has.
        /// </summary>
        private void SaveImage(System.Drawing.Image imgSource, String strPath)
        {                      
            imgSource.Save(strPath ,ImageFormat.Jpeg);            
        }
        #endregion
    }
}
