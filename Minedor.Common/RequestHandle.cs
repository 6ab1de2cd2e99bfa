/*
 * Requests a path on the same site as the current request and reports whether the answer was 200.
 */
using System;
using System.Net;
using System.Web;

namespace Minedor.Common
{
    /// <summary>
    /// 向本站发送请求
    /// </summary>
    public class RequestHandle
    {
        /// <summary>
        /// 以当前请求的协议、主机与端口请求本站的 path(如"/iaskdetail.aspx?id=1&amp;act=refresh"),返回200时为true
        /// </summary>
        public static bool sendrequest(string path)
        {
            try
            {
                Uri url = new Uri(new Uri(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)), path);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
