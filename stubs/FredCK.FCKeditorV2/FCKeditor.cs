// Stand-in for FredCK.FCKeditorV2.FCKeditor of FCKeditor.Net (assembly FredCK.FCKeditorV2), the rich-text editor
// control of the admin pages. That assembly and the FCKeditor scripts under BasePath are not available here: this
// control has the members the pages call (BasePath, Value) and renders a plain <textarea> holding Value, named with
// its UniqueID, so that the edited text comes back on postback.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// 在线HTML编辑器（此处为一个多行文本框）
    /// </summary>
    [ToolboxData("<{0}:FCKeditor runat=server></{0}:FCKeditor>")]
    public class FCKeditor : Control, IPostBackDataHandler
    {
        /// <summary>
        /// 编辑器文件所在的路径（如"/FckEditorv2/"）；此处不加载编辑器脚本，只保存此值
        /// </summary>
        public string BasePath
        {
            get { return ViewState["BasePath"] == null ? "" : (string)ViewState["BasePath"]; }
            set { ViewState["BasePath"] = value; }
        }

        /// <summary>
        /// 编辑的HTML内容
        /// </summary>
        public string Value
        {
            get { return ViewState["Value"] == null ? "" : (string)ViewState["Value"]; }
            set { ViewState["Value"] = value; }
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
            writer.Write(HttpUtility.HtmlEncode(Environment.NewLine + this.Value));
            writer.RenderEndTag();
        }

        /// <summary>
        /// 回发时取回文本框的内容
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == this.Value)
                return false;
            this.Value = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
