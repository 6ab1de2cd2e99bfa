/*
 * Second step of password recovery. On the first request it sends the visitor back to
 * Forgetpwd.aspx unless Session["username"] holds a non-empty name; otherwise it loads that user
 * into the inherited user member. The forminput property then renders the checkform script and a
 * form that shows user.Question with an answer box and posts to mc/Default.aspx?act=getanswer.
 * Because forminput reads user.Question, it relies on Page_Load having loaded user during that
 * same request.
 */
using System;
using System.Data.SqlClient;
using Websharp.Data;
using System.Text;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
	public class ForgetpwdgetAnswer : PageBase
	{
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				if(this.Session["username"]==null||this.Session["username"].ToString()=="")
				{
					Response.Redirect("Forgetpwd.aspx");
					return;
				}
				else
				{
					user=Minedor.BusFacade.User_MstFac.GetEntity(this.Session["username"].ToString());
				}
			}
		}
		#region 绑定脚本
		/// <summary>
		/// Client-side guard wired to the form's onsubmit: when the input with id answer is empty,
		/// it blocks submission and focuses that field.
		/// </summary>
		private string bindscript()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("<script type=\"text/javascript\">");
			sb.Append("function checkform()");
			sb.Append("{");
			sb.Append("     var username =document.getElementById(\"answer\");");
			sb.Append("if(username.value.length==0)");
			sb.Append("{");
			sb.Append("     alert('回答内容不能为空');");
			sb.Append("     username.focus();");
			sb.Append("     return false;");
			sb.Append("}");
			sb.Append("return true;");
			sb.Append("}");
			sb.Append("</script>");
			return sb.ToString();
		}
		
		#endregion
		#region 表单
		protected string forminput
		{
			get
			{
				StringBuilder sb=new StringBuilder();
				sb.Append(this.bindscript());
				sb.Append("<form action=\"mc/Default.aspx?act=getanswer\" method=\"post\" onsubmit=\"return checkform();\" >");
				sb.Append("\t<fieldset><legend>找回密码</legend><ul>");
				sb.Append("\t<li class=\"r_left\"><label for=\"username\">提问：</label></li>");
				sb.Append("\t<li class=\"r_right\">"+user.Question+"</li>");
				sb.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">您在注册时设置的提问</div></li></ul>");
				sb.Append("<ul>");
				sb.Append("\t<li class=\"r_left\"><label for=\"username\">回答：</label></li>");
				// The id answer must match the id that the checkform script looks up, and the name
				// answer is the field posted to the handler.
				sb.Append("\t<li class=\"r_right\"><input id=\"answer\" size=\"20\" maxlength=\"30\" name=\"answer\" type=\"text\" /></li>");
				sb.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">您在注册时设置的答案</div></li></ul>");
				sb.Append("</ul>");
				sb.Append("<ul>");
				sb.Append("\t<li class=\"r_left\"></li>");
				sb.Append("\t<li class=\"r_right\"><input class=\"btn_submit\" type=\"submit\" value=\"提 交\"  />&nbsp;&nbsp;&nbsp;&nbsp;<input class=\"btn_reset\" type=\"reset\" value=\"重 填\" /></li>");
				sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
				sb.Append("</ul>");
				sb.Append("</fieldset>");
				sb.Append("</form>");				
				return sb.ToString();
			}			
		}
		
		#endregion
		
	}
}
