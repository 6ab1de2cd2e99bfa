/*
 * Counting and list queries over the IAskAnswer table, plus member views that read IAskContent
 * rows through their answers. Each method builds a SQL string or a parameterized query and hands
 * it to Access.Access.GetList or GetScalar, to commFacade.GetRecordFromPage2 for paged results, or
 * to a DataAccess it opens itself. Integer filters use -1 and string filters use an empty string
 * to mean "no filter", and string values go through commFacade.CheckSqlStr before being joined
 * into the text. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	/// <summary>
	/// IAskAnswerFac 的摘要说明。
	/// </summary>
	public class IAskAnswerFac
	{
        #region 打开连接操作
		/// <summary>
		/// 获取所有IAskAnswer信息的列表明细表
		/// </summary>
		/// <returns>满足条件信息的所有信息</returns>
		public static DataTable GetList()
		{
			string strSql = "Select * From [IAskAnswer]";
			
			return Access.Access.GetList(strSql);			
		}

		/// <summary>
		/// 根据IAskAnswer信息提取与之对应的IAskAnswer实体
		/// </summary>
		/// <param name="AnswerID">Answer唯一标识</param>
		/// <returns>IAskAnswer实体</returns>
		public static IAskAnswer GetEntity(string AnswerID)
		{
			// The ID is bound as a parameter rather than joined into the SQL text.
			QueryParameterCollection Params = new QueryParameterCollection();
			Params.Add("@AnswerID", AnswerID);
			string strSql = "Select * From [IAskAnswer] Where [AnswerID] =@AnswerID ";
			
			DataTable dt = Access.Access.GetList(strSql, Params);

			// The entity receives the whole result table, which is empty when no answer has this
			// ID; how it reads the table is up to IAskAnswer.
			IAskAnswer entity = new IAskAnswer();
			entity.MetaDataTable = dt;
			return entity;
		}
		#endregion

		#region IAskAnswer 信息管理

		#region"管理页面列表显示"

		/// <summary>
		/// 根据提交的参数过滤查询IAskAnswer 信息的列表
		/// </summary>
		/// <returns>满足条件的明细信息</returns>
		public static DataTable GetList(int pagesize, int pageindex, int isbest, int isdel,string username,string IAskContentID,out int recordcount)
		{
			// Seeding with " 1=1 " lets each optional filter be appended with a leading "and"
			// without tracking whether it is the first; e.g. isbest=1, isdel=-1, empty strings
			// give " 1=1 and IsBest=true ".
			string strWhere= " 1=1 ";
			
			
			// isbest and isdel are tri-state: -1 skips the filter, 1 selects true, and any other
			// value selects 0.
			if (isbest!=-1)
			{
				if(isbest==1) strWhere+="and IsBest=true ";
				else strWhere+="and IsBest=0 ";
			}
			if (isdel!=-1)
			{
				if(isdel==1) strWhere+="and DelFlag=true ";
				else strWhere+="and DelFlag=0 ";
			}
			if (username!="")
				strWhere=strWhere+"and [UserName]='"+commFacade.CheckSqlStr(username)+"'";
			if (IAskContentID!="")
				strWhere=strWhere+"and [IAskContentID]='"+commFacade.CheckSqlStr(IAskContentID)+"'";
			
			// commFacade.GetRecordFromPage2 does the paging on AnswerID and sets recordcount.
			return commFacade.GetRecordFromPage2("IAskAnswer","AnswerID","AnswerID",pagesize,pageindex,true,strWhere,out recordcount);
		}


		/// <summary>
		/// Same filters as the paged overload, but every matching row is returned, highest AnswerID
		/// first.
		/// </summary>
		public static DataTable GetList(int isbest, int isdel,string username,string IAskContentID)
		{
			string strWhere= " 1=1 ";
			

			if (isbest!=-1)
			{
				if(isbest==1) strWhere+="and IsBest=true ";
				else strWhere+="and IsBest=0 ";
			}
			if (isdel!=-1)
			{
				if(isdel==1) strWhere+="and DelFlag=true ";
				else strWhere+="and DelFlag=0 ";
			}
			if (username!="")
				strWhere=strWhere+"and [UserName]='"+commFacade.CheckSqlStr(username)+"'";
			if (IAskContentID!="")
				strWhere=strWhere+"and [IAskContentID]='"+commFacade.CheckSqlStr(IAskContentID)+"'";
			return Minedor.Access.Access.GetList("select * from IAskAnswer where "+strWhere+" order by AnswerID desc");
		}



		public static DataTable MemberGetList(int pagesize, int pageindex,string username,out int recordcount)
		{
			
			string strWhere= " DelFlag=0 ";
			// The sub-select keeps only questions this user has answered, so a question answered
			// several times by the same user still appears once.
			strWhere=strWhere+"and [AskContentID] in (select IAskContentID from IAskAnswer where IAskAnswer.UserName = '"+commFacade.CheckSqlStr(username)+"')";
			return commFacade.GetRecordFromPage2("IAskContent","AskContentID","AskContentID",pagesize,pageindex,true,strWhere,out recordcount);
		}
        /// <summary>
        /// 获得最佳问答明细
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="username"></param>
        /// <param name="istitle"></param>
        /// <param name="recordcount"></param>
        /// <returns></returns>
        public static DataTable MemberBestGetList(int pagesize, int pageindex, string username,bool istitle, out int recordcount)
        {

            // Restricts to undeleted questions with AskState 2 whose AnswerUserName is this user;
            // istitle adds an IsTitle filter on top.
            string strWhere = " DelFlag=0 and AskState=2 and AnswerUserName= '" + commFacade.CheckSqlStr(username) + "'";
            if (istitle)
            {
                strWhere += " and IsTitle=true";
            }
            return commFacade.GetRecordFromPage2("IAskContent", "AskContentID", "AskContentID", pagesize, pageindex, true, strWhere, out recordcount);
        }
		/// <summary>
		/// Counts undeleted answers, optionally only those with IsBest&lt;&gt;0; an empty username
		/// counts across all users.
		/// </summary>
		public static int SumUserAnswer(string username,bool isBest)
		{
			int i=0;
			string strSql="Select count(1) From [IAskAnswer] Where  DelFlag=0";
			if(isBest) strSql+=" and IsBest<>0 ";
			if (username!="")
				strSql+=" and [Username] = '"+commFacade.CheckSqlStr(username)+"' ";
			DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
			try
			{				
				Da.Open();
				object o=Da.ExecuteScalar(CommandType.Text,strSql);
				// A null or empty scalar leaves the count at 0.
				if(o!=null && o.ToString()!="") i = int.Parse( o.ToString() );
				Da.Close();
				return i;				
			}
			catch
			{
				// Any failure, including in Open or int.Parse, surfaces as a new Exception with a
				// fixed message.
				throw new Exception("读取User_Point错误");
			}
			finally
			{
				// Closes the connection here when the try block left it open, so the failure path
				// also releases it.
				if(!Da.IsClosed) Da.Close();
			}
		}

		/// <summary>
		/// Adds an optional question filter and lets Access.Access.GetScalar manage the connection
		/// instead of opening one here.
		/// </summary>
		public static int SumUserAnswer(string username, bool isBest,string askid)
		{
			int i=0;
			string strSql="Select count(1) From [IAskAnswer] Where  DelFlag=0";
			if(isBest) strSql+=" and IsBest=true";
			if(askid!="") strSql+=" and IAskContentID='"+commFacade.CheckSqlStr(askid)+"'";
			if (username!="")
				strSql+=" and [Username] = '"+commFacade.CheckSqlStr(username)+"' ";
			try
			{				
				object o=Minedor.Access.Access.GetScalar(strSql);
				if(o!=null && o.ToString()!="") i = int.Parse( o.ToString() );
				return i;				
			}
			catch
			{
				throw new Exception("读取User_Point错误");
			}
		}

		public static int SumAskAnswer(string IAskContentID)
		{
			int i=0;
			QueryParameterCollection Params = new QueryParameterCollection();
			Params.Add("@IAskContentID", IAskContentID);
			// Counts answers to one question whose DelFlag is not 1; the question ID is bound as a
			// parameter.
			String strSql="Select count(1) From [IAskAnswer] Where  DelFlag<>1 and IAskContentID=@IAskContentID";
			try
			{				
				object o=Minedor.Access.Access.GetScalar(strSql,Params);
				if(o!=null && o.ToString()!="") i = int.Parse( o.ToString() );
				return i;				
			}
			catch
			{
				throw new Exception("读取IAskAnswer错误");
			}
		}
		#endregion

        #endregion
	}
}
