/*
 * Displays a system notice chosen by the id request value and can send the browser on after three
 * seconds. Page_Load loads the Sysalert and works out rowurl from its Redirect setting. The
 * forminput property, read while rendering, wraps the notice title and content in a fieldset. When
 * rowurl is set, it also adds the delayed redirect script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using System.Text;
using Minedor.Entity;
namespace Minedor.UICode
{
	/// <summary>
	/// Sysinfo 的摘要说明。
	/// </summary>
	public class Sysinfo : PageBase
	{

		/// <summary>
		/// 对象属性
		/// </summary>

		protected Minedor.Entity.Sysalert alert;
		#region 内部声明变量
        /// <summary>
        /// Stays 0 when id is missing or not a number, because the parse failure is swallowed.
        /// </summary>
        protected int alertid=0;
        protected string rowurl = "";
		#endregion

		#region 事件

		/// <summary>
		/// 装载事件。确定过滤条件，绑定数据。
		/// </summary>

		protected void Page_Load(object sender, System.EventArgs e)
		{

			//获取主键,如果有则加载对象
			if(Request["id"]!=null && Request["id"]!="")
			{
				try{alertid=int.Parse(Request["id"]);}catch{}
			}
          
            alert = SysalertFac.GetEntity(alertid);

            // Redirect "prev" means return to the referrer, if any. Any other non-blank value is a
            // URL in which {aid} is replaced by the aid request value. For example,
            // show.aspx?id={aid} with aid=7 gives show.aspx?id=7.
            if (alert.Redirect == "prev")
            {
                if (Request.UrlReferrer != null)
                    rowurl = Request.UrlReferrer.ToString();
            }
            else if (alert.Redirect != null && alert.Redirect.Trim() != "")
            {
                if (Request["aid"] != null)
                    rowurl = alert.Redirect.Replace("{aid}", Request["aid"]);
                else
                    rowurl = alert.Redirect;
            }

			
		}

		protected string forminput
		{
			get
			{
				StringBuilder sb=new StringBuilder();
				sb.Append("	<fieldset style='height:300px;'><legend>"+alert.InfoTitle+"</legend>");
				sb.Append("<div style='text-align:center; padding-top:40px;'>"+alert.InfoContent+"</div>");
				sb.Append("</fieldset>");
                // For notice id 2 the referrer is appended URL-encoded as urlto. The final URL is
                // JavaScript-string-encoded before it goes into the script.
                if (rowurl != "")
                {
                    sb.Append("<script>");
                    sb.Append("setTimeout('goTotopFrame();',3000);");
					//明确来之以后的url
					if(alertid==2 && Request.UrlReferrer!=null)
					{
						rowurl+="?urlto="+Server.UrlEncode(Request.UrlReferrer.ToString());
					}
                    sb.Append("function goTotopFrame(){window.location.replace('" + HttpUtility.JavaScriptStringEncode(rowurl) + "')}");
                    sb.Append("</script>");
                }
                
				return sb.ToString();
			}
		}
		#endregion



	}
}
