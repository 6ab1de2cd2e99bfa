/*
 * Writes forum user records into the board database through Access.Access. Each SQL statement is
 * built by string concatenation, with user values escaped by Quote. InsertUser adds a user row
 * with fixed defaults and raises the board's user count in one ExecuteBBSSqls call. UpdateUser and
 * DeleteEntity each run a single statement. Every failure is logged with the username; InsertUser
 * rethrows, while the others return false.
 */
using System;
using Minedor.Access;

namespace Minedor.BusRule
{
	public class BBsRul
	{
		public BBsRul()
		{}
		/// <summary>
		/// Doubles each single quote so the value stays inside its SQL literal, e.g. O'Neil becomes
		/// O''Neil; null stays null and concatenates as empty text.
		/// </summary>
		private static string Quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		public static bool InsertUser(string username,string pwd,string useremail,string question,string answer)
		{
			string sql = "Insert Into [Dv_User] ([UserName], [UserPassword], [UserEmail], [UserPost], " 
				+" [UserTopic],[UserSign],[UserSex],[UserFace],[UserWidth],[UserHeight],[UserIM],[JoinDate],[LastLogin],[UserLogins],"
				+"[UserViews],[LockUser],[UserClass],[UserGroup],[userWealth],[userEP],[userCP],[UserQuesion],[UserAnswer],"
				+"[TitlePic],[UserGroupID],[UserMoney],[UserTicket] ) Values('"
				+Quote(username)+"', '"+Quote(pwd)+"', '"+Quote(useremail)+"', 0, 0,'',1,'Images/userface/image1.gif',32,32,'||||||||||||||||||',"
				+"'"+System.DateTime.Now.ToString()+"','"+System.DateTime.Now.ToString()+"',1,0,0,'新手上路','',1000,200,30,"
				+"'"+Quote(question)+"','"+Quote(answer)+"','level0.gif',4,0,0 ) ";
			// Sent in the same call as the insert, so the count and latest-user name are updated
			// along with the new row.
			string updateSql="Update Dv_Setup set Forum_UserNum =Forum_UserNum+1 ,Forum_lastUser='"
				+Quote(username)+"'";
			try
			{
				Access.Access acc=new Access.Access();
				return acc.ExecuteBBSSqls(new string[2]{sql,updateSql});
			}
			catch(Exception e)
			{
				LogRul.WriteLog("操作动网数据库添加用户出错.用户名:"+username,LogType.Error);
				throw e;
			}
		}
		public bool UpdateUser(string username,string pwd)
		{
			// Matches on the exact username, so every row with that name gets the new password.
			string sql=	"Update [Dv_User] Set [UserPassword]='"+Quote(pwd)+"' Where [UserName]='"+Quote(username)+"'";
			try
			{
				Access.Access acc=new Access.Access();
				return acc.ExecuteBBSSql(sql);
			}
			catch
			{
				LogRul.WriteLog("操作动网数据库用户修改密码出错.用户名:"+username,LogType.Error);
				return false;
			}
		}
		public bool DeleteEntity(string username)
		{
			string sql="Delete From [Dv_User] Where [UserName]='"+Quote(username)+"'";
			try
			{
				Access.Access acc=new Access.Access();
				return acc.ExecuteBBSSql(sql);
			}
			catch
			{
				LogRul.WriteLog("操作动网数据库删除用户出错.用户名:"+username,LogType.Error);
				return false;
			}
		}
	}
}
