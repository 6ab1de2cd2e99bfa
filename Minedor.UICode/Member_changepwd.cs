/*
 * Changes a logged-in member's password. The old password, encrypted by commRul.Encrypt, must
 * equal the stored LoginPwd, and the new one needs at least 6 characters and must match the
 * confirmation. The user entity is then saved with the encrypted new password. When the forum is
 * enabled, a 16-character MD5 form of the new password also goes to BBsRul.UpdateUser.
 */
using System;
using System.Data.SqlClient;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.BusRule;

namespace Minedor.UICode
{
	public class Member_changepwd : PageBase
	{
		protected System.Web.UI.WebControls.TextBox txt_oldpwd;
		protected System.Web.UI.WebControls.TextBox txt_password;
		protected System.Web.UI.WebControls.TextBox txt_repassword;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!isLogin||username==null)
			{
				Showerror(2);
			}
		}

		protected void btn_submitinfo_Click(object sender, System.EventArgs e)
		{			

			if(commRul.Encrypt(this.txt_oldpwd.Text)!=user.LoginPwd)
			{
				RegClientAlert("您输入的原密码不正确");
				return;
			}
			if(this.txt_password.Text.Length<6)
			{
				this.Page.RegisterClientScriptBlock("","<script>alert('密码最小6个字符');</script>");
				return;
			}
			if(this.txt_password.Text==this.txt_repassword.Text)
			{
				user.LoginPwd=commRul.Encrypt(this.txt_password.Text);
			}
			else
			{
				this.Page.RegisterClientScriptBlock("","<script>alert('两次输入密码不同.密码未修改');</script>");
				return;
			}
			//更新信息
			if( new User_MstRul().UpdateEntity(user))
			{
				if(this.txt_password.Text!=""&&config.OpenBBS)
				{
					//同时同步修改论坛密码(用户名不允许修改)
					string PasswordQuest="";
					// The MD5 result is 32 uppercase hex characters; removing the first 8 and then
					// 8 more from index 16 keeps the original characters 8 to 23, which are then
					// lowercased.
					PasswordQuest = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(this.txt_password.Text, "MD5");
					PasswordQuest = PasswordQuest.Remove(0, 8);
					PasswordQuest = PasswordQuest.Remove(16, 8);
					PasswordQuest = PasswordQuest.ToLower();
					new BBsRul().UpdateUser(this.username,PasswordQuest);
				}
				this.Page.RegisterClientScriptBlock("","<script>alert('新密码已启用.');window.location='member_userindex.aspx';</script>");
				return;
			}
			else
			{
				this.Page.RegisterClientScriptBlock("","<script>alert('个人信息修改失败.请与管理员联系');</script>");
				return;
			}
		}
	}
}
