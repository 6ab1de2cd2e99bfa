/*
 * A composite date picker made of three auto-postback drop-downs for year, month and day. A hidden
 * label keeps the chosen date as "year-month-day" text, and Date parses that text. Each selection
 * handler rebuilds the day list where the month length requires it, then rewrites the label. The
 * year list comes from MinYear..MaxYear; it is bound once in the constructor with defaults and
 * again in OnInit. Render draws the children itself inside the frame panel, as a single-cell
 * table.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace Minedor.WebCtrlLib
{
	[DefaultProperty("Text"), ToolboxData("<{0}:WebDate runat=server></{0}:WebDate>")]
	public class WebDate : WebControl
	{
		private Color fontColor = Color.Black;
		private Color backColor = System.Drawing.Color.White;
		private string cssDropDownLoad = "";
		private Label lblSplit1 = new Label();
		private Label lblSplit2 = new Label();
		private Label lblDate = new Label();
		private DropDownList drpYear = new DropDownList();
		private DropDownList drpMonth = new DropDownList();
		private DropDownList drpDay = new DropDownList();
		/// <summary>
		/// The year range defaults to 1950 up to the current year at construction time.
		/// </summary>
		private int yearMin = 1950;
		private int yearMax = System.DateTime.Now.Year;

		private Panel pnlFrame = new Panel();

		/// <summary>
		/// Parses the hidden label, so its value is whatever the last handler wrote; before any
		/// handler runs, it is January 1 of the current year. Parsing uses the current culture.
		/// </summary>
		[Category("Data"),Bindable(true),DefaultValue(""),Browsable(false)]
		public DateTime Date {get{return System.DateTime.Parse(lblDate.Text);}}
		[Category("Data"),DescriptionAttribute("年份下限"),Bindable(true),DefaultValue("")]
		public int MinYear
		{
			get{return yearMin;}
			set{yearMin = value;}
		}
		[Category("Data"),DescriptionAttribute("年份上限"),Bindable(true),DefaultValue("")]
		public int MaxYear
		{
			get{return yearMax;}
			set{yearMax = value;}
		}
		/// <summary>
		/// Width, Height and the border settings are routed to pnlFrame, the panel that wraps the
		/// rendered table.
		/// </summary>
		[Category("Layout"),Bindable(true),DefaultValue("")]
		public override Unit Width { get{return pnlFrame.Width;} set{pnlFrame.Width = value;}}
		[Category("Layout"),Bindable(true),DefaultValue("")]
		public override Unit Height { get{return pnlFrame.Height;} set{pnlFrame.Height = value;}}

		[Category("Appearance"),Bindable(true),DefaultValue("")]
		public override Color ForeColor { get{return fontColor;} set{fontColor = value;}}
		/// <summary>
		/// Emitted as the table's bgcolor through Color.Name; known colors give names such as
		/// "White".
		/// </summary>
		[Category("Appearance"),Bindable(true),DefaultValue("")]
		public override Color BackColor 
		{
			get
			{
				return backColor;
			}
			set
			{
				backColor=value;
			}
		}
		[Category("Appearance"),Bindable(true),Description("文字样式属性"),DefaultValue("")]
		public override string CssClass{get{return base.CssClass;} set{base.CssClass = value;}}
		[Category("Appearance"),Bindable(true),Description("下拉框样式属性"),DefaultValue("")]
		public string  CssDropDownLoad{get{return cssDropDownLoad;} set{cssDropDownLoad = value;}}

		[Category("Appearance"),Bindable(true),DefaultValue("")]
		public override Color BorderColor { get{return pnlFrame.BorderColor;} set{pnlFrame.BorderColor = value;}}
		[Category("Appearance"),Bindable(true),DefaultValue("")]
		public override BorderStyle BorderStyle { get{return pnlFrame.BorderStyle;} set{pnlFrame.BorderStyle = value;}}
		[Category("Appearance"),Bindable(true),DefaultValue("")]
		public override Unit BorderWidth { get{return pnlFrame.BorderWidth;} set{pnlFrame.BorderWidth = value;}}
		
		public WebDate()
		{
			lblSplit1.Text = "-";
			lblSplit2.Text = "-";

			// Matches the initial selections below: the current year, month 1 and day 1.
			lblDate.Text = System.DateTime.Now.Year.ToString() + "-1-1";
			lblDate.Visible = false;
			
			// Every list posts back on change so its handler can refresh lblDate on the server.
			drpYear.AutoPostBack = true;
			drpYear.DataSource = nInt(yearMin,yearMax);
			drpYear.DataBind();
			drpYear.SelectedIndex = drpYear.Items.IndexOf(drpYear.Items.FindByValue(System.DateTime.Now.Year.ToString()));
			drpYear.SelectedIndexChanged += new EventHandler(drpYear_SelectedIndexChanged);

			drpMonth.AutoPostBack = true;
			drpMonth.DataSource = nInt(1,12);
			drpMonth.DataBind();
			drpMonth.SelectedIndex = 0;
			drpMonth.SelectedIndexChanged += new EventHandler(drpMonth_SelectedIndexChanged);

			drpDay.AutoPostBack = true;
			drpDay.DataSource = nInt(1,31);
			drpDay.DataBind();
			drpDay.SelectedIndex = 0;
			drpDay.SelectedIndexChanged += new EventHandler(drpDay_SelectedIndexChanged);

			pnlFrame.ForeColor = fontColor;
			pnlFrame.BackColor = System.Drawing.Color.Empty; 
			// The children are added to Controls so they take part in view state and raise their
			// change events; Render then draws them explicitly.
			this.Controls.Add(lblSplit1);
			this.Controls.Add(lblSplit2);
			this.Controls.Add(lblDate);
			this.Controls.Add(drpYear);
			this.Controls.Add(drpMonth);
			this.Controls.Add(drpDay);
			this.Controls.Add(pnlFrame);
		}

		protected override void OnInit(EventArgs e)
		{
			// Rebinding here picks up MinYear/MaxYear values set in markup after the constructor
			// ran, and the selection resets to the current year.
			drpYear.DataSource = nInt(yearMin,yearMax);
			drpYear.DataBind();
			drpYear.SelectedIndex = drpYear.Items.IndexOf(drpYear.Items.FindByValue(System.DateTime.Now.Year.ToString()));
			base.OnInit(e);
		}

		protected override void Render(HtmlTextWriter output) 
		{
			// Output order inside the cell: the hidden label, year list, "-", month list, "-", day
			// list. Each separator takes CssClass and each list takes CssDropDownLoad.
			pnlFrame.RenderBeginTag(output); 
					output.AddAttribute(HtmlTextWriterAttribute.Border,"0");
					output.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"0");
					output.AddAttribute(HtmlTextWriterAttribute.Cellspacing,"0");
					output.AddAttribute(HtmlTextWriterAttribute.Width,"100%");
					output.AddAttribute(HtmlTextWriterAttribute.Height,"25px");
					output.AddAttribute(HtmlTextWriterAttribute.Bgcolor,backColor.Name);
					output.RenderBeginTag(HtmlTextWriterTag.Table);
							output.RenderBeginTag(HtmlTextWriterTag.Tr);
							output.AddAttribute(HtmlTextWriterAttribute.Align,"Left");
							output.RenderBeginTag(HtmlTextWriterTag.Td);
							lblDate.RenderControl(output);
							this.drpYear.CssClass = this.cssDropDownLoad;
							this.drpYear.RenderControl(output);
							lblSplit1.CssClass = this.CssClass;
							lblSplit1.RenderControl(output);
							this.drpMonth.CssClass = this.cssDropDownLoad;
							this.drpMonth.RenderControl(output);
							lblSplit2.CssClass = this.CssClass;
							lblSplit2.RenderControl(output);
							this.drpDay.CssClass = this.cssDropDownLoad;
							this.drpDay.RenderControl(output);
							output.RenderEndTag();
							output.RenderEndTag();
					output.RenderEndTag();
			pnlFrame.RenderEndTag(output);
		}

		private void drpYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			int YearP2,MonthP2;
			YearP2 = Int32.Parse(drpYear.SelectedValue);
			MonthP2 = Int32.Parse(drpMonth.SelectedValue);
			
			// Only February depends on the year, so other months keep their current day list here.
			if(MonthP2 == 2)
			{
				// Gregorian rule: 28 days when the year is not divisible by 4, or is a century not
				// divisible by 400. So 1900 gives 28 and 2000 gives 29.
				if(YearP2%4 != 0 || (YearP2%100 == 0 && YearP2%400 != 0))
				{
					drpDay.DataSource = nInt(1,28);
					drpDay.DataBind();
				}
				else
				{
					drpDay.DataSource = nInt(1,29);
					drpDay.DataBind();
				}
			}
			lblDate.Text = drpYear.SelectedValue + "-" + drpMonth.SelectedValue + "-" + drpDay.SelectedValue;
		}

		private void drpMonth_SelectedIndexChanged(object sender, EventArgs e)
		{

			int YearP1,MonthP1;
			YearP1 = Int32.Parse(drpYear.SelectedValue);
			MonthP1 = Int32.Parse(drpMonth.SelectedValue);
			if(MonthP1 == 2)
			{
				if(YearP1%4 != 0 || (YearP1%100 == 0 && YearP1%400 != 0))
				{
					drpDay.DataSource = nInt(1,28);
					drpDay.DataBind();
				}
				else
				{
					drpDay.DataSource = nInt(1,29);
					drpDay.DataBind();
				}
			}

			// Picks the day count for each month, e.g. month 4 rebinds days 1..30 and month 7
			// rebinds 1..31.
			if(MonthP1==1||MonthP1==3||MonthP1==5||MonthP1==7||MonthP1==8||MonthP1==10||MonthP1==12)
			{
				drpDay.DataSource = nInt(1,31);
				drpDay.DataBind();
			}
			if(MonthP1==4||MonthP1==6||MonthP1==9||MonthP1==11)
			{
				drpDay.DataSource = nInt(1,30);
				drpDay.DataBind();
			}

			lblDate.Text = drpYear.SelectedValue + "-" + drpMonth.SelectedValue + "-" + drpDay.SelectedValue;

		}

		private void drpDay_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the label changes, because the day choice never affects the other lists.
			lblDate.Text = drpYear.SelectedValue + "-" + drpMonth.SelectedValue + "-" + drpDay.SelectedValue;
		}

		
		/// <summary>
		/// Returns the inclusive range, e.g. (1,12) gives 12 values from 1 to 12. An end one below
		/// the start gives an empty array, and a lower end makes the negative array size throw
		/// OverflowException.
		/// </summary>
		private int[] nInt(int iBegin_Int,int iEnd_Int)
		{
			int iCount;
			int iLen = iEnd_Int - iBegin_Int + 1;
			int[] iArr = new int[iLen];
			for(iCount=0;iCount<iLen;iCount++)
			{
				iArr[iCount] = iBegin_Int + iCount;
			}
			return iArr;
		}
    }
}
