/*
 * Renders a horizontal navigation bar from a self-referencing DataTable, optionally with a hidden
 * popup layer that lists each top-level node's children. Render calls CreateMenu only when
 * DataSource is set. CreateMenu writes a script include, the top-level link table from
 * CreateNavigation and, when IsExpand is on, the style, popup div and linkCode arrays from
 * CreateJsArray. It then stores the whole string in Text so the Label base renders it as content.
 * Every setting lives in ViewState, and each getter supplies a default when its key is unset. The
 * loop index i ties each top-level link's showmenu call to the linkCode[i] array built for that
 * node.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Minedor.WebCtrlLib
{	
	[DefaultProperty("Text"), ToolboxData("<{0}:WebNavigation runat=server></{0}:WebNavigation>")]
	public class WebNavigation : Label,INamingContainer
	{
        #region WebNavigation属性
        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("顶级菜单显示图标，以站点根路径为起始，格式如\"image/minedor.gif\"")]
        public string ImageTop
        {
            // Getters return an empty string when the key was never set, so the rendering code
            // compares against "" rather than null.
            get { return this.ViewState["ImageTop"] == null ? "" : this.ViewState["ImageTop"].ToString(); }
            set { this.ViewState["ImageTop"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("顶级菜单分割图标，以站点根路径为起始，格式如\"image/minedor.gif\"")]
        public string ImageSplit
        {
            get { return this.ViewState["ImageSplit"] == null ? "" : this.ViewState["ImageSplit"].ToString(); }
            set { this.ViewState["ImageSplit"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("是否展开下拉菜单，默认收叠")]
        public bool IsExpand
        {
            // Unset means collapsed; without expansion, neither the popup layer nor the script
            // arrays are emitted.
            get { return this.ViewState["IsExpand"] == null ? false : (bool)this.ViewState["IsExpand"]; }
            set { this.ViewState["IsExpand"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("下拉菜单是否分页，默认不分页")]
        public bool IsPage
        {
            get { return this.ViewState["IsPage"] == null ? false : (bool)this.ViewState["IsPage"]; }
            set { this.ViewState["IsPage"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("下拉菜单分页大小，默认为10")]
        public int PageSize
        {
            // Falls back to 10 when unset; the value is written straight into every showmenu call.
            get { return this.ViewState["PageSize"] == null ? 10 : (int)this.ViewState["PageSize"]; }
            set { this.ViewState["PageSize"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true), Description("数据表父级编号字段")]
        public string MotherIDColumn
        {
            get { return this.ViewState["MotherIDColumn"] == null ? "" : this.ViewState["MotherIDColumn"].ToString(); }
            set { this.ViewState["MotherIDColumn"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true), Description("数据表顶级节点编号值")]
        public string TopIDValue
        {
            get { return this.ViewState["TopIDValue"] == null ? "" : this.ViewState["TopIDValue"].ToString(); }
            set { this.ViewState["TopIDValue"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true), Description("数据表节点编号字段")]
        public string NodeIDColumn
        {
            get { return this.ViewState["NodeIDColumn"] == null ? "" : this.ViewState["NodeIDColumn"].ToString(); }
            set { this.ViewState["NodeIDColumn"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true), Description("数据表节点值字段")]
        public string NodeTextColumn
        {
            get { return this.ViewState["NodeTextColumn"] == null ? "" : this.ViewState["NodeTextColumn"].ToString(); }
            set { this.ViewState["NodeTextColumn"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true), Description("超级链接字段,没有则为空")]
        public string NavigateColumn
        {
            get { return this.ViewState["NavigateColumn"] == null ? "" : this.ViewState["NavigateColumn"].ToString(); }
            set { this.ViewState["NavigateColumn"] = value; }
        }

        [Category("Data"), Bindable(true), DefaultValue(""), Description("超级链接页面Url，以站点根路径为起始，格式如\"page.aspx?id=\"")]
        public string NavigateUrl
        {
            get { return this.ViewState["NavigateUrl"] == null ? "" : this.ViewState["NavigateUrl"].ToString(); }
            set { this.ViewState["NavigateUrl"] = value; }
        }

        [Category("Data"), Bindable(true), DefaultValue(""), Description("Jscript文件路径，以站点根路径为起始，格式如\"js/menu.js\"")]	
        public string JscriptPath
		{
			// Defaults to "js/menu.js", which is appended to appUrl in the script tag CreateMenu
			// writes.
			get{return this.ViewState["JscriptPath"]==null?"js/menu.js":this.ViewState["JscriptPath"].ToString();}
			set{this.ViewState["JscriptPath"]=value;}
		}

        [Category("Data"), DefaultValue(""), Bindable(true), Description("下拉菜单图标路径，以站点根路径为起始，格式如\"image/icon.gif\"")]
        public string MenuItemsBackImagePath
        {
            get { return this.ViewState["MenuItemsBackImagePath"] == null ? "" : this.ViewState["MenuItemsBackImagePath"].ToString(); }
            set { this.ViewState["MenuItemsBackImagePath"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("窗口打开方式，默认为当前窗口")]
        public string Target
        {
            // Defaults to "_self" and is written into the target attribute of every generated
            // link.
            get { return this.ViewState["Target"] == null ? "_self" : this.ViewState["Target"].ToString(); }
            set { this.ViewState["Target"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("超级链接样式")]
        public string CssHyperLink
        {
            get { return this.ViewState["CssHyperLink"] == null ? "" : this.ViewState["CssHyperLink"].ToString(); }
            set { this.ViewState["CssHyperLink"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("菜单样式") ]
        public string CssMenuNav
        {
            get { return this.ViewState["CssMenuNav"] == null ? "" : this.ViewState["CssMenuNav"].ToString(); }
            set { this.ViewState["CssMenuNav"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("下拉菜单单项文字样式")]
        public string CssMenuItemText
        {
            get { return this.ViewState["CssMenuItemText"] == null ? "" : this.ViewState["CssMenuItemText"].ToString(); }
            set { this.ViewState["CssMenuItemText"] = value; }
        }

        [Category("Appearance"), DefaultValue(""), Bindable(true), Description("下拉菜单鼠标上移样式")]
        public string CssMenuItemMouseOver
        {
            get { return this.ViewState["CssMenuItemMouseOver"] == null ? "" : this.ViewState["CssMenuItemMouseOver"].ToString(); }
            set { this.ViewState["CssMenuItemMouseOver"] = value; }
        }

        [Category("Data"), DefaultValue(""), Bindable(true), Description("数据源DataTable"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataTable DataSource
        {
            // A null table makes Render skip menu generation, so only the existing Text is output.
            get { return this.ViewState["DataSource"] == null ? null : (DataTable)this.ViewState["DataSource"] ; }
            set { this.ViewState["DataSource"] = value; }
        }


        [Category("Data"), DefaultValue(""), Bindable(true), Browsable(false)]
        public override string Text
        {
            // Hidden from the property grid because CreateMenu overwrites it with the generated
            // markup.
            get{return base.Text;}  
            set{base.Text=value;}
        }
        #endregion

        #region 构造控件
        /// <summary>
        /// Shared builder: CreateMenu appends to it and never clears it, then assigns everything
        /// accumulated so far to Text.
        /// </summary>
        StringBuilder htmlText=new StringBuilder();
		/// <summary>
		/// Computed once per control instance and prefixed to every configured image, script and
		/// link path.
		/// </summary>
		string appUrl=FileClass.GetApplicationPath();

		// 加入菜单
		private void CreateMenu()
		{
			htmlText.Append("\n");
			htmlText.Append("\t<!--菜单目录HTML代码_BEGIN-->\n");
			htmlText.Append("\t<script language='javascript' src='"+appUrl+JscriptPath+"'></script>\n");
			htmlText.Append(CreateNavigation().ToString());
			htmlText.Append("\n");
			htmlText.Append("\t<!--菜单目录HTML代码_END-->\n");
			htmlText.Append("\n");

			// The popup layer and arrays are needed only when the top-level links call showmenu.
			if (IsExpand == true)
			{
				htmlText.Append("\t<!--菜单目录JS代码_BEGIN-->\n");
				htmlText.Append(CreateJsArray().ToString());
				htmlText.Append("\n");
				htmlText.Append("\t<!--菜单目录JS代码_END-->\n");
			}

			// Setting Text lets the inherited Label rendering output the generated HTML as its
			// content.
			this.Text=htmlText.ToString();
		}


		// 导航栏目录
		private StringBuilder CreateNavigation()
		{
			StringBuilder sbf = new StringBuilder();
			DataTable dataSource=DataSource;
			// Top-level rows are those whose parent column equals TopIDValue, with single quotes
			// doubled. For example, MotherIDColumn "ParentID" and TopIDValue "0" give
			// "[ParentID]='0'".
			DataRow [] rows=dataSource.Select("["+MotherIDColumn+"]='"+TopIDValue.Replace("'","''")+"'");
			
			sbf.Append("\t<table width='100%' cellspacing=\"1\" cellpadding=\"0\" class=\""+CssMenuNav+"\">\n");
			sbf.Append("\t\t<tr>\n");
			sbf.Append("\t\t\t<td  class=\""+CssMenuNav+"\">\n");
			sbf.Append("\t\t\t\t&nbsp;");
			for (int i=0;i<rows.Length;i++)
			{
				DataRow row=rows[i];
				// The id and caption are HTML-encoded before they go into the attribute and the
				// element body.
				string id=HttpContext.Current.Server.HtmlEncode(row[NodeIDColumn].ToString());
				string text=HttpContext.Current.Server.HtmlEncode(row[NodeTextColumn].ToString());
				string url="";
				// A link is built only when NavigateUrl is set. With NavigateColumn "ID" and a row
				// value of 5, "page.aspx?id=" becomes appUrl + "page.aspx?id=5".
				if (NavigateUrl!="")
				{
					if (NavigateColumn!="")
						url=appUrl+NavigateUrl+row[NavigateColumn].ToString();
					else
						url=appUrl+NavigateUrl;
				}
				url=HttpContext.Current.Server.HtmlEncode(url);

				// The top icon is prepended to every item, or omitted when ImageTop is empty.
				string image=(ImageTop==""?"":"<img src='"+appUrl+ImageTop+"' border='0'>");
				
				// Expanded items pass their index i, a 1, PageSize and IsPage. IsPage is
				// lower-cased, so the script sees true or false instead of True or False.
				if (IsExpand==true)
				{
					if (NavigateUrl!="")
						sbf.Append(""+image+"<a href='"+url+"' id='"+id+"' onmouseover='showmenu(event,"+i+",1,"+PageSize+","+IsPage.ToString().ToLower() +")' onmouseout='delayhidemenu()'  class='"+CssHyperLink+"' target='"+Target+"'>"+text+"</a>");
					else
						sbf.Append(""+image+"<font onmouseover='showmenu(event,"+i+",1,"+PageSize+","+IsPage.ToString().ToLower()+")' onmouseout='delayhidemenu()' class='"+CssHyperLink+"'>"+text+"</font>");
				}
				else
				{
					if (NavigateUrl!="")
						sbf.Append(""+image+"<a href='"+url+"' id='"+id+"' class='"+CssHyperLink+"' target='"+Target+"'>"+text+"</a>");
					else
						sbf.Append(""+image+"<font class='"+CssHyperLink+"'>"+text+"</font>");
				}
				
				// Separators go between items only, so three top-level rows get two separators.
				if (i!= rows.Length-1)
				{
					string split=(ImageSplit==""?"&nbsp;":"&nbsp;<img src='"+appUrl+ImageSplit+"' border='0'>&nbsp;");
					sbf.Append(split);
				}
			}
			
			sbf.Append("\t\t\t</td>\n");
			sbf.Append("\t\t</tr>\n");
			sbf.Append("\t</table>\n");
   
			return sbf;
		}


		// 菜单层与JS数组
		private StringBuilder CreateJsArray()
		{
			StringBuilder sbf = new StringBuilder();
			
			sbf.Append("<style type='text/css'>\n");
			// The popup class takes its vertical repeating background from MenuItemsBackImagePath
			// and starts hidden and absolutely positioned.
			sbf.Append("\t.menus {background-image: url("+appUrl+MenuItemsBackImagePath+");background-repeat:repeat-y; BORDER-RIGHT:#E6E6FA 1px solid; BORDER-TOP:#E6E6FA 1px solid ; BORDER-LEFT:#E6E6FA 1px solid; BORDER-BOTTOM:#E6E6FA 1px solid; POSITION:absolute;VISIBILITY:hidden; fon:12px verdana;TEXT-ALIGN:left;padding-left:20px;}\n");
			sbf.Append("</style>\n");
			// The single popmenu div is shared by all items; its handlers receive both item CSS
			// class names so the script can switch between them.
			sbf.Append("<div class='menus' id='popmenu' onmouseover=clearhidemenu();highlightmenu(event,'on','"+CssMenuItemText+"','"+CssMenuItemMouseOver+"') onmouseout=highlightmenu(event,'off','"+CssMenuItemText+"','"+CssMenuItemMouseOver+"');dynamichide(event) style='Z-index:100'></div>\n");
			sbf.Append("<script language='javascript1.2' type='text/javascript'>\n");
			DataTable dataSource=DataSource;
			// Repeats the top-level filter from CreateNavigation. Row index i here becomes the
			// linkCode slot that showmenu(event,i,...) in the navigation markup refers to.
			DataRow [] rows=dataSource.Select("["+MotherIDColumn+"]='"+TopIDValue.Replace("'","''")+"'");
			for (int i=0;i<rows.Length;i++)
			{
				DataRow row=rows[i];
				string id=row[NodeIDColumn].ToString();
				// An array is created for every top-level node, including one with no children,
				// which leaves it empty.
				sbf.Append("\tlinkCode["+i+"]=new Array();\n");
  
				// Children are the rows whose parent column equals this node's raw id value, not
				// its encoded form.
				DataRow [] rows2=dataSource.Select("["+MotherIDColumn+"]='"+id.Replace("'","''")+"'");
				for (int j=0;j<rows2.Length;j++)
				{
					DataRow row2=rows2[j];
					string id2=row2[NodeIDColumn].ToString();
					string text2=HttpContext.Current.Server.HtmlEncode(row2[NodeTextColumn].ToString());
					string url2="";
					if (NavigateUrl!="")
					{
						if (NavigateColumn!="")
							url2=appUrl+NavigateUrl+row2[NavigateColumn].ToString();
						else
							url2=appUrl+NavigateUrl;
					}
					url2=HttpContext.Current.Server.HtmlEncode(url2);

					// An empty url2 occurs only when NavigateUrl is empty; the item is then
					// rendered as plain text.
					if (url2!="")
						sbf.Append("\tlinkCode["+i+"]["+j+"]=\"<div class='"+CssMenuItemText+"'><a href='"+url2+"' target='"+Target+"' class='"+CssHyperLink+"'>"+text2+"</a></div>\";\n");  
					else
						sbf.Append("\tlinkCode["+i+"]["+j+"]=\"<div class='"+CssMenuItemText+"'><font class='"+CssHyperLink+"'>"+text2+"</font></div>\";\n");  
				}
			}
			sbf.Append("\n");
			// Set after every linkCode entry is assigned.
			sbf.Append("\tjsdone=true;\n");
			sbf.Append("</script>\n");

			return sbf;
		}

        // 注册HTML标记
        protected override void Render(HtmlTextWriter output)
        {
            // Without a data source, nothing is generated and the Label renders whatever Text
            // already holds.
            if (DataSource!=null) 
                CreateMenu();
            base.Render(output);
        }
        #endregion
	}
}
