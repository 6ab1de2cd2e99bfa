// Stand-in for FreeTextBoxControls.FreeTextBox of FreeTextBox (assembly FreeTextBox), the rich-text editor control
// of the ask page (IaskPost) and of the member's share page (MemberSharedetail). That assembly and its scripts are not
// available here: this control has the member the pages call (Text) and renders a plain <textarea> holding Text,
// named with its UniqueID, so that the edited text comes back on postback.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FreeTextBoxControls
{
    /// <summary>
    /// 在线HTML编辑器（此处为一个多行文本框）
    /// </summary>
    [ToolboxData("<{0}:FreeTextBox runat=server></{0}:FreeTextBox>")]
    public class FreeTextBox : Control, IPostBackDataHandler
    {
        /// <summary>
        /// 编辑的HTML内容
        /// </summary>
        public string Text
        {
            get { return ViewState["Text"] == null ? "" : (string)ViewState["Text"]; }
            set { ViewState["Text"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "10");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "200px");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            // 浏览器会去掉<textarea>后的第一个换行，先写一个换行以保留内容开头的换行
            writer.Write(HttpUtility.HtmlEncode(Environment.NewLine + this.Text));
            writer.RenderEndTag();
        }

        /// <summary>
        /// 回发时取回文本框的内容
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == this.Text)
                return false;
            this.Text = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
