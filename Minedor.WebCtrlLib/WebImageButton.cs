/*
 * Extends ImageButton with a hover image and a disabled image. When enabled, it renders normally
 * and adds mouseover/mouseout handlers that swap src to OverImageUrl and back to ImageUrl. When
 * disabled, it writes a plain img element by hand across three overrides. RenderBeginTag opens
 * "<img", RenderContents writes the attributes, and RenderEndTag closes it with ">".
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Minedor.WebCtrlLib
{
	[DefaultEvent ("Click"), ToolboxData ("<{0}:WebImageButton runat=server></{0}:WebImageButton>")]
	public class WebImageButton:ImageButton
	{
		#region 定义属性

		/// <summary>
		/// Kept in plain fields rather than ViewState, so a value assigned in code lasts only for
		/// the current request.
		/// </summary>
		private string overImageUrl="";			//鼠标滑过影响路径
		private string disabledImageUrl="";		//禁用状态影响路径

		[Category("Behavior"), Browsable(true), Description("是否启用鼠标效果"),DefaultValue(true)]
		public new bool Enabled
		{
			get{return base.Enabled;}
			set{base.Enabled=value;}
		}

		//鼠标滑过影像属性
		[Category("Appearance"), Description("鼠标滑过按钮时显示的图片"), DefaultValue(""),Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(UITypeEditor))]
		public string OverImageUrl
		{
			get{return overImageUrl;}
			set{overImageUrl=value;}
		}

		//禁用影响属性
		[Category("Appearance"), Description("设置按钮失效时显示的图片"), DefaultValue(""),Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(UITypeEditor))]
		public string DisabledImageUrl
		{
			get{return disabledImageUrl;}
			set{disabledImageUrl=value;}
		}
	
		#endregion

		#region 定义方法
		
		//重载查看方法
		public override void RenderBeginTag(HtmlTextWriter writer)
		{
			// The disabled branch leaves the tag open; RenderContents and RenderEndTag finish it.
			if(Enabled)
				base.RenderBeginTag(writer);
			else
			{
				writer.Write('<');
				writer.Write("img");
			}
		}

		//加入HTML代码
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled,"disabled");	//Disabled属性
			
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Src, DisabledImageUrl);	//Src属性

			writer.AddAttribute(HtmlTextWriterAttribute.Alt,this.AlternateText);		//AlternateText属性

			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Border,this.BorderWidth.Value.ToString());			//设置BorderWidth属性
			// The swap is added only when a hover image exists; onmouseout restores the resolved
			// normal image.
			if(Enabled && overImageUrl!="")
			{
				writer.AddAttribute("onmouseover","javascript:this.src='"+ResolveUrl(OverImageUrl)+"'");
				writer.AddAttribute("onmouseout","javascript:this.src='"+ResolveUrl(this.ImageUrl)+"'");
			}
			base.AddAttributesToRender (writer);
		}


		//呈现
		protected override void RenderContents(HtmlTextWriter writer)
		{
			if(Enabled)
				base.RenderContents (writer);
			else
			{
				
				writer.WriteAttribute("name",this.UniqueID);
				writer.WriteAttribute("id",this.UniqueID);
				writer.WriteAttribute("title",this.ToolTip);
				// Falls back to the normal ImageUrl when no disabled image is configured.
				if (DisabledImageUrl!="")
					writer.WriteAttribute("src",ResolveUrl(DisabledImageUrl));
				else
					writer.WriteAttribute("src",ResolveUrl(this.ImageUrl));
				writer.WriteAttribute("alt",this.AlternateText);
				writer.WriteAttribute("border",this.BorderWidth.Value.ToString());
			}
		}

		//呈现结束
		public override void RenderEndTag(HtmlTextWriter writer)
		{
			if(Enabled)
				base.RenderEndTag(writer);
			else 
				writer.Write('>');
		}

		
		#endregion
	}
}
