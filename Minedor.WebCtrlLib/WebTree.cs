/*
 * Turns a self-referencing DataTable into a nested HTML tree, with a radio or checkbox input on
 * each node and a little client script. On Render, CreateTree walks the table recursively from
 * TopIDValue, matching each row's MotherID column to its parent's NodeID. It appends the markup
 * into htmlText, stores the result in Text, and lets the Label base class output it. The emitted
 * ExpandNode_ function shows or hides a parent's child row. The emitted GetNodeID_ function copies
 * every checked "id@text" value into a hidden field, comma-joined. All configuration lives in
 * ViewState.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace Minedor.WebCtrlLib
{
	/// <summary>
	/// ToString of these values is written directly as the input's type attribute, giving "radio"
	/// or "checkbox".
	/// </summary>
	public enum ShowControlType
	{
		radio = 0,
		checkbox = 1
	}

	[DefaultProperty("Text"),ToolboxData("<{0}:WebTree runat=server></{0}:WebTree>")]
	public class WebTree : Label, INamingContainer
	{
		[Category("Appearance"),Description("折叠节点显示图标"),Bindable(true),DefaultValue("")]
		public string ImageClose 
		{
			get{return ViewState["ImageClose"] == null ? "" : ViewState["ImageClose"].ToString();}
			set{ViewState["ImageClose"] = value;}
		}
		[Category("Appearance"),Description("展开节点显示图标"),Bindable(true),DefaultValue("")]
		public string ImageNode 
		{
			get{return ViewState["ImageNode"] == null ? "" : ViewState["ImageNode"].ToString();}
			set{ViewState["ImageNode"] = value;}
		}
		[Category("Appearance"),Description("末级节点显示图标"),Bindable(true),DefaultValue("")]
		public string ImageOpen 
		{
			get{return ViewState["ImageOpen"] == null ? "" : ViewState["ImageOpen"].ToString();}
			set{ViewState["ImageOpen"] = value;}
		}
		/// <summary>
		/// Defaults to true, so the selection inputs are hidden unless this is set to false.
		/// </summary>
		[Category("Appearance"),Description("是否显示单选或者复选框"),Bindable(true),DefaultValue("")]
		public bool HideSelect
		{
			get{return ViewState["HideSelect"] == null ? true : (bool)ViewState["HideSelect"];}
			set{ViewState["HideSelect"] = value;}
		}
		[Category("Appearance"),Description("选项显示ControlType"),Bindable(true),DefaultValue("")]
		public virtual ShowControlType ControlType
		{
			get{return ViewState["ControlType"]==null?ShowControlType.radio:(ShowControlType)ViewState["ControlType"];}
			set{ViewState["ControlType"] = value;}
		}
		/// <summary>
		/// Defaults to true, so inputs on nodes that have children are rendered disabled.
		/// </summary>
		[Category("Appearance"),Description("禁用具有子节点的节点的选择按钮"),Bindable(true),DefaultValue("")]
		public bool ForbidParent
		{
			get{return ViewState["ForbidParent"] == null ? true : (bool)ViewState["ForbidParent"];}
			set{ViewState["ForbidParent"] = value;}
		}

		/// <summary>
		/// Name of the column that holds each row's parent id.
		/// </summary>
		[Category("Data"),Description("数据表父级编号字段"),Bindable(true),DefaultValue("")]
		public string MotherID
		{
			get{return ViewState["MotherID"] == null ? "" : ViewState["MotherID"].ToString();}
			set{ViewState["MotherID"] = value;}
		}
		/// <summary>
		/// Rows whose parent column equals this value become the top-level nodes.
		/// </summary>
		[Category("Data"),Description("数据表顶级节点编号值"),Bindable(true),DefaultValue("")]
		public string TopIDValue
		{
			get{return ViewState["TopIDValue"] == null ? "" : ViewState["TopIDValue"].ToString();}
			set{ViewState["TopIDValue"] = value;}
		}
		[Category("Data"),Description("数据表节点编号字段"),Bindable(true),DefaultValue("")]
		public string NodeID
		{
			get{return ViewState["NodeID"] == null ? "" : ViewState["NodeID"].ToString();}
			set{ViewState["NodeID"] = value;}
		}
		[Category("Data"),Description("数据表节点值字段"),Bindable(true),DefaultValue("")]
		public string NodeText 
		{
			get{return ViewState["NodeText"] == null ? "" : ViewState["NodeText"].ToString();}
			set{ViewState["NodeText"] = value;}
		}
		/// <summary>
		/// Name of the column whose value "1" pre-checks a node.
		/// </summary>
		[Category("Data"),Description("数据表中控制选择框是否选中的字段"),Bindable(true),DefaultValue("")]
		public string NodeIsChecked
		{
			get{return ViewState["NodeIsChecked"]==null ? "" : ViewState["NodeIsChecked"].ToString();}
			set{ViewState["NodeIsChecked"] = value;}
		}
		/// <summary>
		/// The DataTable is kept in ViewState and must be set before Render, because CreateTreeCode
		/// calls Select on it.
		/// </summary>
		[Category("Data"),Description("数据源DataTable"),Bindable(true),DefaultValue(""),DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public DataTable DataSource
		{
			get{return ViewState["DataSource"] == null ? null : (DataTable)ViewState["DataSource"];}
			set{ViewState["DataSource"] = value;}
		}
		[Category("Data"),Browsable(false),Bindable(true),DefaultValue("")]
		public override string Text 
		{
			get{return base.Text;}
			set{base.Text = value;}
		}

		private StringBuilder htmlText = new StringBuilder();
		
		private void CreateTree()
		{
			// Both attribute strings are computed once and reused for every row in the recursion.
			disabled = ForbidParent?"disabled":"";
			hideSelect = HideSelect?"style=\"display:none\"":"";

			htmlText.Append("\n");
			htmlText.Append("\t<!--树型目录HTML代码_BEGIN-->\n");
			CreateTreeCode(TopIDValue);
			htmlText.Append("\n");
			// The client script writes the selected values into this hidden input through its
			// "ID_hidValue" id.
			htmlText.Append("<input name=\"" + this.ID + ":hidValue\" id=\"" + this.ID + "_hidValue\" type=\"hidden\" runat=\"server\"/>\n");
			htmlText.Append("\t<!--树型目录HTML代码_END-->\n");
			htmlText.Append("\t<!--树型目录JS代码_BEGIN-->\n");
			htmlText.Append(CreateJsCode().ToString());
			htmlText.Append("\n");
			htmlText.Append("\t<!--树型目录JS代码_END-->\n");
			this.Text = htmlText.ToString();
		}

		private void CreateTreeCode(string motherID)
		{
			DataTable tblData = DataSource;
			DataRow[] drTreeNode;
			DataRow dr;
			string nodeID,nodeTest;
			bool bBeenChecked = false;
			string strChecked;
			// Apostrophes are doubled for DataTable expression syntax, e.g. parent "a'b" becomes
			// [MotherID column]='a''b'.
			drTreeNode = tblData.Select("[" + MotherID + "]='" + motherID.Replace("'", "''") + "'");
			foreach(DataRow r in drTreeNode)
			{
				dr = r;
				nodeID = dr[NodeID].ToString();
				nodeTest = dr[NodeText].ToString();
				bBeenChecked = false;
				// When the column is absent, or holds anything other than "1", the node is
				// unchecked.
				if(dr.Table.Columns.Contains(NodeIsChecked))
					bBeenChecked = (dr[NodeIsChecked].ToString() == "1"?true:false);
				strChecked = (bBeenChecked?"checked":"");
				// The id is escaped for JavaScript first, then HTML-attribute encoded, because it
				// sits inside a quoted JS string inside an onclick attribute.
				string attrID = HttpUtility.HtmlAttributeEncode(nodeID);
				string jsID = HttpUtility.HtmlAttributeEncode(JsEscape(nodeID));
				string attrValue = HttpUtility.HtmlAttributeEncode(nodeID + "@" + nodeTest);
				string textHtml = HttpUtility.HtmlEncode(nodeTest);
				htmlText.Append("\t<table width='100%' cellspacing=\"1\" cellpadding=\"0\" class=\"" +  this.CssClass + "\">\n");
				htmlText.Append("\t\t<tr>\n");
				// Whether the node has children decides between an expandable parent row and a
				// leaf row.
				DataRow[] children = DataSource.Select(MotherID + "='" + nodeID.Replace("'", "''") + "'");
				if(children.Length >= 1)
				{
					// The expand cell passes "ID_NodeX" to ExpandNode_, which also finds the icon
					// as "ID_NodeXPic".
					htmlText.Append("\t\t\t<td width = \"13px\" align=\"right\" onclick=\"Javascript:ExpandNode_" + this.ID + "('" + this.ID + "_Node" + jsID + "')\"><img id=\"" + this.ID + "_Node" + attrID + "Pic\" src = \"" + ImageClose + "\"></td>\n");
					htmlText.Append("\t\t\t<td Width = \"10px\" "+ hideSelect+"><input type=\"" + this.ControlType + "\" id=\"" + this.ID + "_Node" + attrID + "Sel\" name=\"" + this.ID + "_Node\" value=\"" + attrValue + "\" " + strChecked + " " + disabled + "  onclick=\"Javascript:GetNodeID_" + this.ID + "()\"></td>\n");
					htmlText.Append("\t\t\t<td Width = \"*\">" + textHtml + "</a></td>\n");
					htmlText.Append("\t\t</tr>\n");
					// This hidden row is what ExpandNode_ toggles; its third cell receives the
					// children and is closed after the if/else.
					htmlText.Append("\t\t<tr id=\"" + this.ID + "_Node" + attrID + "\" style=\"display:none\">\n");
					htmlText.Append("\t\t\t<td></td>\n");
					htmlText.Append("\t\t\t<td  "+ hideSelect+"></td>\n");
					htmlText.Append("\t\t\t<td>\n");
					// The recursion is as deep as the tree, so the data must have no cycles; a row
					// listed as its own parent would recurse without end.
					CreateTreeCode(nodeID);
				}
				else
				{
					// Leaf inputs never get the disabled attribute, so ForbidParent affects parent
					// nodes only.
					htmlText.Append("\t\t\t<td width = \"13px\" align=\"right\"><img id=\"" + this.ID + "_Node" + attrID + "Pic\" src = \"" + ImageNode + "\"></td>\n");
					htmlText.Append("\t\t\t<td Width = \"10px\" "+ hideSelect+"><input type=\"" + this.ControlType + "\" id=\"" + this.ID + "_Node" + attrID + "Sel\" name=\"" + this.ID + "_Node\" value=\"" + attrValue + "\" " + strChecked + " onclick=\"Javascript:GetNodeID_" + this.ID + "()\"></td>\n");
					htmlText.Append("\t\t<td Width = \"*\">" + textHtml + "</a>");
				}
				htmlText.Append("</td>");
				htmlText.Append("\t\t</tr>\n");
				htmlText.Append("\t</table>\n");
			}
		}

		/// <summary>
		/// Backslashes are escaped first so that the backslashes added by later replacements are
		/// not doubled, e.g. a'b becomes a\'b.
		/// </summary>
		private static string JsEscape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private StringBuilder CreateJsCode()
		{
			StringBuilder sbJsText = new StringBuilder();
			sbJsText.Append("<script language='javascript'> \n");
			sbJsText.Append("//展开收叠节点\n");
			// Suffixing the function names with the control ID lets several trees share one page.
			sbJsText.Append("function ExpandNode_" + this.ID + "( CtrlID ) \n");
			sbJsText.Append("{\n");
			sbJsText.Append("\tvar NodePicID = CtrlID+'Pic'; \n");
			sbJsText.Append("\tif(document.getElementById( CtrlID )!=null) \n");
			sbJsText.Append("\t{\n");
			// A hidden row is shown with the ImageOpen icon; otherwise it is hidden again with
			// ImageClose.
			sbJsText.Append("\t\tif(document.getElementById( CtrlID ).style.display =='none') \n");
			sbJsText.Append("\t\t{\n");
			sbJsText.Append("\t\t\tdocument.getElementById( NodePicID ).src = '" + ImageOpen + "'; \n");
			sbJsText.Append("\t\t\tdocument.getElementById( CtrlID ).style.display = 'block'; \n");
			sbJsText.Append("\t\t}\n");
			sbJsText.Append("\t\telse \n");
			sbJsText.Append("\t\t{\n");
			sbJsText.Append("\t\t\tdocument.getElementById( NodePicID ).src  = '" + ImageClose + "'; \n");
			sbJsText.Append("\t\t\tdocument.getElementById( CtrlID ).style.display = 'none'; \n");
			sbJsText.Append("\t\t}\n");
			sbJsText.Append("\t}\n");
			sbJsText.Append("}\n");
			sbJsText.Append("//获取选中的值\n");
			sbJsText.Append("function GetNodeID_" + this.ID + "() \n");
			sbJsText.Append("{\n");
			sbJsText.Append("\tvar nodes = document.getElementsByName('" + this.ID + "_Node'); \n");
			sbJsText.Append("\tvar nodeValue = ''; \n");
			sbJsText.Append("\tfor(var i = 0; i < nodes.length; i++) \n");
			sbJsText.Append("\t{ \n");
			sbJsText.Append("\t\tif(nodes[i].checked) \n");
			// Every checked input adds ",value". For example, checking "1@A" and "3@C" builds
			// ",1@A,3@C", which the next line trims to "1@A,3@C". With nothing checked, the result
			// is "".
			sbJsText.Append("\t\t\tnodeValue += ',' + nodes[i].value;\n");
			sbJsText.Append("\t} \n");
			sbJsText.Append("\tnodeValue = nodeValue.substring(1,nodeValue.length) ;\n");
			sbJsText.Append("\tdocument.getElementById('" + this.ID + "_hidValue').value = nodeValue ;\n");
			sbJsText.Append("}\n");
			sbJsText.Append("</script>");
			return sbJsText;
		}

		private string disabled;
		private	string hideSelect;
		/// <summary>
		/// The tree is rebuilt from the current DataSource on every render, then output as the
		/// label's Text.
		/// </summary>
		protected override void Render(HtmlTextWriter output) 
		{
			CreateTree();
			base.Render ( output );
		}
	}
}
