/*
 * Renders a paging bar with a record-range label, first/prior/next/last links, a page-number text
 * box and a GO button. The current page lives only in the text box's Text, which the posted form
 * value restores, while PageSize and RecordCount are kept in ViewState. The page count is
 * recomputed into a hidden label whenever it is needed. Each click handler changes the text box,
 * refreshes labels and link states through showStyle, then raises PageIndexChanged so the host can
 * rebind its data. Render recomputes everything again before writing a table of the child controls
 * and an inline client-side check script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace Minedor.WebCtrlLib
{
    /// <summary>
    /// 动态翻页控件。用于当绑定大量数据时的翻页呈现
    /// </summary>
    [ToolboxData("<{0}:WebPPager runat=server></{0}:WebPPager>")]
    [DefaultProperty("ID")]
    public class WebPPager : WebControl, INamingContainer
    {
        #region controls

        /// <summary>
        /// lblRecordInfo shows the total and the record range of the current page; lblPageInfo
        /// shows "page/count, size per page" just before the text box.
        /// </summary>
        Label lblRecordInfo = new Label();
        Label lblPageInfo = new Label();

        Label lblRecordCount = new Label();
        /// <summary>
        /// Holds the computed page count as text; other members parse this Text as the count, and
        /// it is hidden so rendering it writes nothing.
        /// </summary>
        Label lblPageCount = new Label();
        /// <summary>
        /// The only store of the 1-based current page index; PageIndex and every handler read and
        /// write this Text.
        /// </summary>
        TextBox txtPageIndex = new TextBox();
        LinkButton lbtnFirst = new LinkButton();
        LinkButton lbtnPrior = new LinkButton();
        LinkButton lbtnNext = new LinkButton();
        LinkButton lbtnLast = new LinkButton();
        LinkButton lbtnPageIndex = new LinkButton();
        System.Web.UI.HtmlControls.HtmlButton btnGo = new System.Web.UI.HtmlControls.HtmlButton();

        /// <summary>
        /// Never added to Controls: only its begin and end tags wrap the output, and the Width,
        /// Height and Border properties are forwarded to it.
        /// </summary>
        Panel pnlFrame = new Panel();


        #endregion

        #region property

        /// <summary>
        /// Backing delegate for the public PageIndexChanged event.
        /// </summary>
        private event EventHandlerDelegate.PageIndexChangeHandler _PageIndexChangedEvent;

        /// <summary>
        /// These fields are reapplied to the children on each Render; they are plain fields, so
        /// values set in code last for one request only.
        /// </summary>
        private Color fontColor = Color.Black;
        private Color backColor = Color.White;
        /// <summary>
        /// Fallback page size, used while ViewState has no "PageSize" entry.
        /// </summary>
        private int pageSize = 15;
        private string cssButton = "";
        private string cssTextBox = "";
        private string cssLinkButton = "";
        private string cssClass = "";



        /// <summary>
        /// Size goes to the wrapping panel, so it applies to the outer element rather than to this
        /// control's own style.
        /// </summary>
        [Category("Layout")]
        [DefaultValue("")]
        [Bindable(true)]
        public override Unit Width
        {
            get
            {
                return pnlFrame.Width;
            }
            set
            {
                pnlFrame.Width = value;
            }
        }


        [Category("Layout")]
        [DefaultValue("")]
        [Bindable(true)]
        public override Unit Height
        {
            get
            {
                return pnlFrame.Height;
            }
            set
            {
                pnlFrame.Height = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public override Color ForeColor
        {
            get
            {
                return fontColor;
            }
            set
            {
                fontColor = value;
            }
        }



        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public override Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }



        [Category("Data")]
        [DefaultValue("")]
        [Bindable(true)]
        public int PageSize
        {
            get
            {
                // With no value ever assigned, this returns the field default 15.
                return (ViewState["PageSize"] == null) ? pageSize : (int)ViewState["PageSize"];
            }
            set
            {
                ViewState["PageSize"] = value;
            }
        }



        [Category("Data")]
        [DefaultValue("")]
        [Bindable(true)]
        [Browsable(false)]
        public int PageIndex
        {
            get
            {
                // Parsed straight from the text box, so text that is not an integer makes
                // int.Parse throw.
                return int.Parse(txtPageIndex.Text.Trim());
            }
            set
            {
                txtPageIndex.Text = value.ToString();
            }
        }



        [DefaultValue("")]
        [Category("Data")]
        [Bindable(true)]
        [Browsable(false)]
        public int RecordCount
        {
            get
            {
                // Reads 0 until the host assigns a count, which makes the bar show no records.
                return (ViewState["RecordCount"] == null) ? 0 : (int)ViewState["RecordCount"];
            }
            set
            {
                ViewState["RecordCount"] = value;
            }
        }

        [Browsable(false)]
        public int PageCount
        {
            get
            {
                // Recomputed first so the label reflects the current RecordCount and PageSize.
                accountPageCount();
                return int.Parse(this.lblPageCount.Text);
            }
        }



        [Description("跳转按钮样式")]
        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public string CssButton
        {
            get
            {
                return cssButton;
            }
            set
            {
                cssButton = value;
            }
        }




        [Description("文本框样式")]
        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public string CssTextBox
        {
            get
            {
                return cssTextBox;
            }
            set
            {
                cssTextBox = value;
            }
        }



        [Description("翻页链接样式")]
        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public string CssLinkButton
        {
            get
            {
                return cssLinkButton;
            }
            set
            {
                cssLinkButton = value;
            }
        }



        /// <summary>
        /// Stored only in the field and applied to the two info labels at render time, not to the
        /// outer element.
        /// </summary>
        [Description("文字样式属性")]
        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public override string CssClass
        {
            get
            {
                return cssClass;
            }
            set
            {
                cssClass = value;
            }
        }




        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public override Color BorderColor
        {
            get
            {
                return pnlFrame.BorderColor;
            }
            set
            {
                pnlFrame.BorderColor = value;
            }
        }


        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public override BorderStyle BorderStyle
        {
            get
            {
                return pnlFrame.BorderStyle;
            }
            set
            {
                pnlFrame.BorderStyle = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue("")]
        [Bindable(true)]
        public override Unit BorderWidth
        {
            get
            {
                return pnlFrame.BorderWidth;
            }
            set
            {
                pnlFrame.BorderWidth = value;
            }
        }


        /// <summary>
        /// Handlers are stored in the private delegate; every raise passes btnGo as sender,
        /// whichever button was clicked.
        /// </summary>
        [Description("处理翻页事件,用于调用需要翻页的服务器控件的数据绑定方法")]
        [Category("Action")]
        [DefaultValue("")]
        [Bindable(true)]
        public event EventHandlerDelegate.PageIndexChangeHandler PageIndexChanged
        {
            add
            {
                _PageIndexChangedEvent += value;
            }
            remove
            {
                _PageIndexChangedEvent -= value;
            }
        }

        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        public WebPPager()
            : base()
        {
            //初始化控件
            this.lblRecordInfo.ID = "lblRecordInfo";
            // Rendering reassigns this color, so this constructor value only covers the time
            // before Render.
            this.lblRecordInfo.ForeColor = this.fontColor;


            this.lblPageCount.ID = "lblPageCount";
            this.lblPageCount.Text = "0";
            this.lblPageCount.Visible = false;


            this.txtPageIndex.ID = "txtPageIndex";
            // Starting at "1" makes a first request show page 1; on postback the posted value
            // replaces it.
            this.txtPageIndex.Text = "1";
            this.txtPageIndex.Width = 30;

            // ViewState holds nothing yet here, so RecordCount is 0, the count becomes "0", and
            // showStyle produces "0/0", "没有记录" and all four links disabled.
            this.accountPageCount();
            this.showStyle();

            lbtnFirst.Text = "首页";
            lbtnFirst.ID = "lbtnFirst";
            lbtnFirst.CommandName = "btnFirst";
            // Each link posts back and fires its handler, which moves the index and raises
            // PageIndexChanged.
            lbtnFirst.Click += new EventHandler(this.PageFirst_Click);

            lbtnPrior.Text = "上一页";
            lbtnPrior.ID = "lbtnPrior";
            lbtnPrior.CommandName = "btnPrior";
            lbtnPrior.Click += new EventHandler(this.PagePrior_Click);

            lbtnNext.Text = "下一页";
            lbtnNext.ID = "lbtnNext";
            lbtnNext.CommandName = "btnNext";
            lbtnNext.Click += new EventHandler(this.PageNext_Click);

            lbtnLast.Text = "末页";
            lbtnLast.ID = "lbtnLast";
            lbtnLast.CommandName = "btnLast";
            lbtnLast.Click += new EventHandler(this.PageLast_Click);

            btnGo.InnerText = "GO";
            btnGo.ID = "btnGo";
            btnGo.ServerClick += new EventHandler(this.BtnGo_Click);

            pnlFrame.ForeColor = this.fontColor;
            pnlFrame.BackColor = Color.Empty;

            // Adding the children lets the naming container give them unique client IDs and lets
            // their postback events and posted values reach them; lblPageInfo gets an automatic
            // ID.
            this.Controls.Add(this.lblRecordInfo);
            this.Controls.Add(this.lblPageInfo);

            this.Controls.Add(this.lblPageCount);
            this.Controls.Add(this.txtPageIndex);
            this.Controls.Add(this.lbtnFirst);
            this.Controls.Add(this.lbtnPrior);
            this.Controls.Add(this.lbtnNext);
            this.Controls.Add(this.lbtnLast);
            this.Controls.Add(this.btnGo);
        }
        #region Render
        protected override void Render(HtmlTextWriter output)
        {
            // Recomputed here because the host usually sets RecordCount while handling
            // PageIndexChanged, after the click handlers already ran showStyle.
            accountPageCount();
            showStyle();
            //总体表格开始
            output.AddAttribute(HtmlTextWriterAttribute.Id, this.ID);
            pnlFrame.RenderBeginTag(output);
            output.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            output.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            output.AddAttribute(HtmlTextWriterAttribute.Height, "25px");
            // Color.Name gives the color's name for known colors, for example "White" for the
            // default.
            output.AddAttribute(HtmlTextWriterAttribute.Bgcolor, this.backColor.Name);
            output.RenderBeginTag(HtmlTextWriterTag.Table);

            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.AddAttribute(HtmlTextWriterAttribute.Align, "Center");
            output.RenderBeginTag(HtmlTextWriterTag.Td);




            // Styles are copied onto each child just before it renders, so changes made during the
            // request are picked up.
            this.lblRecordInfo.ForeColor = this.fontColor;
            this.lblRecordInfo.CssClass = this.cssClass;
            this.lblRecordInfo.RenderControl(output);
            output.Write("&nbsp;");

            this.lbtnFirst.ForeColor = this.fontColor;
            this.lbtnFirst.CssClass = this.cssLinkButton;
            this.lbtnFirst.RenderControl(output);
            output.Write("&nbsp;");

            this.lbtnPrior.ForeColor = this.fontColor;
            this.lbtnPrior.CssClass = this.cssLinkButton;
            this.lbtnPrior.RenderControl(output);
            output.Write("&nbsp;");

            this.lbtnNext.ForeColor = this.fontColor;
            this.lbtnNext.CssClass = this.cssLinkButton;
            this.lbtnNext.RenderControl(output);
            output.Write("&nbsp;");

            this.lbtnLast.ForeColor = this.fontColor;
            this.lbtnLast.CssClass = this.cssLinkButton;
            this.lbtnLast.RenderControl(output);
            output.Write("&nbsp;");

            this.lblPageInfo.ForeColor = this.fontColor;
            this.lblPageInfo.CssClass = this.cssClass;
            this.lblPageInfo.RenderControl(output);


            this.txtPageIndex.ForeColor = this.fontColor;
            this.txtPageIndex.CssClass = this.cssTextBox;
            // The blur check receives the box's client ID, 1 and the page count; for example 95
            // records at 15 per page give checkInput('…',1,7).
            this.txtPageIndex.Attributes.Add("onBlur", "checkInput('" + this.txtPageIndex.ClientID + "',1," + this.lblPageCount.Text + ")");
            this.txtPageIndex.RenderControl(output);


            output.Write("&nbsp;");

            this.btnGo.Attributes.Add("Class", this.CssButton);
            this.btnGo.RenderControl(output);
            // Hidden, so this writes no markup.
            this.lblPageCount.RenderControl(output);

            // Closes the cell, the row and then the table, in that order.
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderEndTag();//总体表格结束

            // The script is written inside the panel on every render; checkInput only runs on
            // blur, after the page has loaded it.
            output.Write(this.writeScript());
            pnlFrame.RenderEndTag(output);

        }

        private string writeScript()
        {
            StringBuilder script = new StringBuilder();


            script.Append("\n");
            script.Append("<script language='javascript'> \n");
            // Blank input passes; non-digit input or a number outside IndexMin..IndexMax shows an
            // alert and resets the box to 1. The match result array is coerced to a number for the
            // comparison, so with max 7 an input of "9" is rejected.
            script.Append("function checkInput(CtrlID,IndexMin,IndexMax) \n");
            script.Append("{\n");
            script.Append("    var oSource = document.getElementById(CtrlID).value;\n");
            script.Append("    var oNull = oSource.match(/^\\s*$/);\n");
            script.Append("    if(oNull != null) \n");
            script.Append("        return true; \n");
            script.Append("    var obj = oSource.match(/^\\d+$/); \n");
            script.Append("    if(obj == null) \n");
            script.Append("    { \n");
            script.Append("        alert('请输入正整数值'); \n");
            script.Append("        document.getElementById(CtrlID).value = '1'; \n");
            script.Append("        return false; \n");
            script.Append("    } \n");
            script.Append("    if(obj > IndexMax || obj < IndexMin    ) \n");
            script.Append("    { \n");
            script.Append("        alert('请输入正确的页号'); \n");
            script.Append("        document.getElementById(CtrlID).value = '1'; \n");
            script.Append("        return false; \n");
            script.Append("    } \n");
            script.Append("    return true; \n");
            script.Append("}\n");
            script.Append("</script>");
            script.Append("\n");

            return script.ToString();


        }


        #endregion
        #region Event
        private void PageFirst_Click(object sender, System.EventArgs e)
        {
            // Jumping to page 1 needs no page count.
            txtPageIndex.Text = "1";
            showStyle();
            PageIndexChangedEventArgs oE = new PageIndexChangedEventArgs(this.PageIndex);
            if (_PageIndexChangedEvent != null)
            {
                _PageIndexChangedEvent(this.btnGo, oE);
            }
        }

        private void PagePrior_Click(object sender, System.EventArgs e)
        {
            // Steps back one from the current text; showStyle disables this link on page 1.
            this.txtPageIndex.Text = Convert.ToString(Int32.Parse(txtPageIndex.Text.Trim()) - 1);
            showStyle();
            PageIndexChangedEventArgs oE = new PageIndexChangedEventArgs(this.PageIndex);
            if (_PageIndexChangedEvent != null)
            {


                _PageIndexChangedEvent(this.btnGo, oE);
            }
        }
        private void PageNext_Click(object sender, System.EventArgs e)
        {
            // Steps forward one; showStyle disables this link on the last page.
            this.txtPageIndex.Text = Convert.ToString(Int32.Parse(txtPageIndex.Text.Trim()) + 1);
            showStyle();
            PageIndexChangedEventArgs oE = new PageIndexChangedEventArgs(this.PageIndex);
            if (_PageIndexChangedEvent != null)
            {
                _PageIndexChangedEvent(this.btnGo, oE);
            }
        }
        private void PageLast_Click(object sender, System.EventArgs e)
        {
            // The count is recomputed because the one from the constructor was made before
            // ViewState was loaded and is "0".
            accountPageCount();
            this.txtPageIndex.Text = this.lblPageCount.Text;
            showStyle();
            PageIndexChangedEventArgs oE = new PageIndexChangedEventArgs(this.PageIndex);
            if (_PageIndexChangedEvent != null)
            {
                _PageIndexChangedEvent(this.btnGo, oE);
            }
        }

        private void BtnGo_Click(object sender, System.EventArgs e)
        {
            int goIndex;
            // Text that does not parse is reset to page 1; a parsed number is kept as typed, and
            // only the client script checks its range.
            if (!int.TryParse(this.txtPageIndex.Text.Trim(), out goIndex))
            {
                this.txtPageIndex.Text = "1";
            }
            showStyle();
            // PageIndex re-reads the box, so the event carries the value after any reset.
            PageIndexChangedEventArgs oE = new PageIndexChangedEventArgs(this.PageIndex);
            if (_PageIndexChangedEvent != null)
            {
                _PageIndexChangedEvent(this.btnGo, oE);
            }
        }


        #endregion
        #region Methods

        private void accountPageCount()
        {
            // Ceiling division: 95 records at 15 per page leave remainder 5, so 95/15 + 1 = 7
            // pages; 90 records give exactly 6; 0 records give 0. A PageSize of 0 makes the modulo
            // throw DivideByZeroException.
            if (this.RecordCount % this.PageSize == 0)
            {
                this.lblPageCount.Text = Convert.ToString(this.RecordCount / this.PageSize);
            }
            else
            {
                this.lblPageCount.Text = Convert.ToString((this.RecordCount / this.PageSize) + 1);
            }

        }


        private void showStyle()
        {




            // A count of "0" means no records, so the index is shown as 0/0 instead of the text
            // box value.
            if (this.lblPageCount.Text == "0")
            {
                this.lblPageInfo.Text = "0/0&nbsp;" + this.PageSize + "条/页&nbsp;转";
            }
            else
            {
                this.lblPageInfo.Text = "&nbsp;" + this.txtPageIndex.Text.Trim() + "/" + this.lblPageCount.Text + " " + this.PageSize + "条/页&nbsp;转";

            }

            if (this.RecordCount > 0)
            {
                // The last page may be partial. At 15 per page with 95 records, page 2 gives 30 ≤
                // 95 and shows 16-30; page 7 gives 105 > 95 and shows 91-95.
                if ((int.Parse(this.txtPageIndex.Text.Trim()) * this.PageSize) <= this.RecordCount)
                {
                    this.lblRecordInfo.Text = "共" + this.RecordCount
                        + "&nbsp;当前" + ((int.Parse(this.txtPageIndex.Text.Trim()) - 1) * this.PageSize + 1)
                        + "-" + (int.Parse(this.txtPageIndex.Text.Trim()) * this.PageSize);
                }
                else
                {
                    this.lblRecordInfo.Text = "共" + this.RecordCount
                        + "&nbsp;当前"
                        + ((int.Parse(this.txtPageIndex.Text.Trim()) - 1) * this.PageSize + 1)
                        + "-" + this.RecordCount;
                }

            }
            else
            {
                this.lblRecordInfo.Text = "没有记录";
            }


            // First and prior are disabled on page 1 or below, so a prior click never starts from
            // page 1.
            if (int.Parse(this.txtPageIndex.Text.Trim()) <= 1)
            {
                this.lbtnPrior.Enabled = false;
                this.lbtnFirst.Enabled = false;
            }
            else
            {
                this.lbtnPrior.Enabled = true;
                this.lbtnFirst.Enabled = true;
            }

            // This is a string comparison of the trimmed index with the count text, e.g. "7"
            // against "7". A count of 0 or 1 also disables next and last.
            if (this.txtPageIndex.Text.Trim() == this.lblPageCount.Text || int.Parse(this.lblPageCount.Text) <= 1)
            {
                this.lbtnLast.Enabled = false;
                this.lbtnNext.Enabled = false;
            }
            else
            {
                this.lbtnNext.Enabled = true;
                this.lbtnLast.Enabled = true;
            }



        }



        #endregion

    }
}
