/*
 * Serialises a sequence of strings into a small XML document in memory and sends it as the whole
 * response, replacing anything the page had already buffered. The two-argument Re is a shortcut
 * that packs an element id and its HTML into the array form.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace Minedor.Common
{
    /// <summary>
    /// AJAX 接口的XML应答:把一组值写成XML文档输出到当前应答并结束应答。
    /// 文档格式(每个值一个 re 元素,按顺序;值为null时元素为空;值中的HTML以XML文本转义):
    /// <code>
    /// &lt;?xml version="1.0" encoding="utf-8"?&gt;
    /// &lt;root&gt;
    ///   &lt;re&gt;第1个值&lt;/re&gt;
    ///   &lt;re&gt;第2个值&lt;/re&gt;
    /// &lt;/root&gt;
    /// </code>
    /// Re(objspan, html) 即 Re(new string[] { objspan, html }):第1个值为页面上要填入内容的元素id,第2个值为填入的HTML。
    /// Content-Type 为 text/xml,字符集为 Encoding。
    /// </summary>
    public class AjaxXML
    {
        private string encoding = "utf-8";

        /// <summary>
        /// 输出的字符集(如 utf-8、gb2312),默认 utf-8
        /// </summary>
        public string Encoding
        {
            get { return encoding; }
            // A null or blank value falls back to utf-8, so Re always has a name to pass to
            // Encoding.GetEncoding, which throws ArgumentException for an unknown name.
            set { encoding = (value == null || value.Trim() == "") ? "utf-8" : value.Trim(); }
        }

        /// <summary>
        /// 输出一组值并结束应答
        /// </summary>
        public void Re(string[] values)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(encoding);
            if (enc is UTF8Encoding)
                enc = new UTF8Encoding(false);  //不写BOM
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = enc;
            settings.Indent = false;
            // Disposing the writer flushes it into ms, which is why the byte array is taken only
            // after this block ends.
            using (XmlWriter writer = XmlWriter.Create(ms, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("root");
                foreach (string value in values)
                {
                    writer.WriteStartElement("re");
                    if (value != null)
                        writer.WriteString(value);
                    // WriteFullEndElement emits <re></re> rather than <re/> for a null value; for
                    // example, values {"msg", "<b>ok</b>"} produce
                    // <re>msg</re><re>&lt;b&gt;ok&lt;/b&gt;</re>.
                    writer.WriteFullEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }

            HttpResponse response = HttpContext.Current.Response;
            response.ClearContent();
            response.ContentType = "text/xml";
            // Charset sends the encoding name as the caller configured it, while ContentEncoding
            // uses the resolved encoding object.
            response.Charset = encoding;
            response.ContentEncoding = enc;
            response.BinaryWrite(ms.ToArray());
            // End stops the request once the XML is flushed, so code after a Re call in the caller
            // does not run.
            response.End();
        }

        /// <summary>
        /// 输出要填入页面元素 objspan 的HTML并结束应答
        /// </summary>
        public void Re(string objspan, string html)
        {
            Re(new string[] { objspan, html });
        }
    }
}
