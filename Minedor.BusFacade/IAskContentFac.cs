/*
 * Queries over IAskContent questions, plus keyword searches over questions, user shares and
 * adverts that can widen each word with entries from the IaskChar table. The filtered list methods
 * seed a WHERE clause with " 1=1 " and append optional conditions. Numeric lists pass through
 * CheckIdList, sort text through CheckOrderBy and other strings through commFacade.CheckSqlStr;
 * paging is left to commFacade.GetRecordFromPage2. The search methods first call GetCharArraylist,
 * which splits the key into words and, when asked, uses splitchar, addchar and getCharList to add
 * the word's substrings that exist in IaskChar. They then OR one LIKE condition per term.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Data.OleDb;

using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	/// <summary>
	/// IAskContentFac 的摘要说明。
	/// </summary>
	public class IAskContentFac
	{
		#region 打开连接操作
		/// <summary>
		/// 获取所有IAskContent信息的列表明细表
		/// </summary>
		/// <returns>满足条件信息的所有信息</returns>
		public static DataTable GetList()
		{
			string strSql = "Select * From [IAskContent]";
			
			return Access.Access.GetList(strSql);			
		}

		/// <summary>
		/// 根据IAskContent信息提取与之对应的IAskContent实体
		/// </summary>
		/// <param name="AskContentID">AskContent唯一标识</param>
		/// <returns>IAskContent实体</returns>
		public static IAskContent GetEntity(string AskContentID)
		{
			// The ID is bound as a parameter; an unmatched ID gives the entity an empty table.
			QueryParameterCollection Params = new QueryParameterCollection();
			Params.Add("@AskContentID", AskContentID);
			string strSql = "Select * From [IAskContent] Where [AskContentID] = @AskContentID";
			DataTable dt = Access.Access.GetList(strSql, Params);

			IAskContent entity = new IAskContent();
			entity.MetaDataTable = dt;
			return entity;
		}

        #endregion



        #region IAskContent 信息管理

		#region "管理页面列表显示"

		/// <summary>
		/// 根据提交的参数过滤查询IAsk_Content信息的列表
		/// </summary>
        /// <param name="recordcount">记录数</param>
		/// <returns>满足条件的明细信息</returns>
		public static DataTable GetList(string searchkey,int pagesize, int pageindex, string username, string askstate, int delflag, string classname,string orderby,int isoverclose,string answerusername,string powerusername,bool istitle,out int recordcount)
		{
			// Delegates with ordertype true; GetRecordFromPage2 interprets that flag.
			return GetList(searchkey,pagesize,pageindex,username,askstate,delflag,classname,orderby,isoverclose,answerusername,powerusername,istitle,true,out recordcount);
		}
		public static DataTable GetList(string searchkey,int pagesize, int pageindex, string username, string askstate, int delflag, string classname,string orderby,int isoverclose,string answerusername,string powerusername,bool istitle, bool ordertype,out int recordcount)
		{
			string strWhere= " 1=1 ";
			
			if(istitle)
			{
				strWhere+=" and [IsTitle] = true ";
			}

			if (username!="")
				strWhere=strWhere+" and [UserName]='"+commFacade.CheckSqlStr(username)+"'";
			if(askstate!="")
				strWhere=strWhere+" and [AskState] in ("+CheckIdList(askstate)+")";
			// delflag -1 skips the filter, 1 selects true and any other value selects false;
			// isoverclose below follows the same rule.
			if (delflag!=-1)
			{
				string str = "false";
				if (delflag==1) str = "true";
				strWhere=strWhere+" and [DelFlag] = "+ str;;
			}
			if (isoverclose!=-1)
			{
				string str = "false";
				if (isoverclose==1) str = "true";
				strWhere=strWhere+" and [IsOverClose] = "+ str;;
			}			
			if (answerusername!="")
				strWhere=strWhere+" and [AnswerUserName] = '"+commFacade.CheckSqlStr(answerusername)+"'";
			if (powerusername!="")
				strWhere=strWhere+" and ([PowerUserName]  like ',%"+commFacade.CheckSqlStr(powerusername)+"%' or [PowerUserName]  like '%"+commFacade.CheckSqlStr(powerusername)+"%,')";

			// An empty sort falls back to AskTime, and CheckOrderBy then drops characters outside
			// its allowed set.
			if(orderby=="") orderby=" AskTime ";
			orderby=CheckOrderBy(orderby);
			if (classname!="")
				strWhere=strWhere+" and  [AskClass] in (select IaskCatID from IAsk_Cat where CatPath like '%"+commFacade.CheckSqlStr(classname)+"%') ";
			if (searchkey!="")
			{
				// The search key is matched as a substring of the title, the content or the best
				// answer.
				strWhere=strWhere+" and (AskTitle like '%"+commFacade.CheckSqlStr(searchkey)+"%' or AskContent like '%"+commFacade.CheckSqlStr(searchkey)+"%' or AskContent like '%"+commFacade.CheckSqlStr(searchkey)+"%' or BestAnswer like '%"+commFacade.CheckSqlStr(searchkey)+"%' )";
			}

			return commFacade.GetRecordFromPage2("IAskContent","AskContentID",orderby,pagesize,pageindex,ordertype,strWhere,out recordcount);
		}

		/// <summary>
		/// Unlike the overload above, delflag is written into the SQL as its number, so 0 and 1
		/// compare directly with DelFlag.
		/// </summary>
		public static DataTable GetList(string searchkey,int pagesize, int pageindex, string username, string askstate, int delflag, string classname,string orderby,int isoverclose,string answerusername,string powerusername,bool istitle, bool ordertype,int overduetime,out int recordcount)
		{
			string strWhere= " 1=1 ";
			
			if(istitle)
			{
				strWhere+=" and [IsTitle] = true ";
			}

			if (username!="")
				strWhere=strWhere+" and [UserName]='"+commFacade.CheckSqlStr(username)+"'";
			if(askstate!="")
				strWhere=strWhere+" and [AskState] in ("+CheckIdList(askstate)+")";
			if (delflag!=-1)
			{
				strWhere=strWhere+" and [DelFlag] = "+delflag;
			}
			if (isoverclose!=-1)
			{
				string str = "false";
				if (isoverclose==1) str = "true";
				strWhere=strWhere+" and [IsOverClose] = "+ str;;
			}			
			if (answerusername!="")
				strWhere=strWhere+" and [AnswerUserName] = '"+commFacade.CheckSqlStr(answerusername)+"'";
			if (powerusername!="")
				strWhere=strWhere+" and ([PowerUserName]  like ',%"+commFacade.CheckSqlStr(powerusername)+"%' or [PowerUserName]  like '%"+commFacade.CheckSqlStr(powerusername)+"%,')";

			if(orderby=="") orderby=" AskTime ";
			orderby=CheckOrderBy(orderby);

			// The age filter uses DATEADD and GETDATE, so it is added only when the database type
			// is not OleDb; on OleDb overduetime has no effect. With overduetime=7 it keeps
			// questions asked more than seven days ago.
			if(overduetime>0 && Minedor.Access.Access.getDBType()!=Minedor.Access.DataBaseType.OleDb)
			{
				strWhere=strWhere+" and DATEADD(day,"+overduetime+",AskTime)<GETDATE( ) ";
			}
			if (classname!="")
				strWhere=strWhere+" and  [AskClass] in (select IaskCatID from IAsk_Cat where CatPath like '%"+commFacade.CheckSqlStr(classname)+"%') ";
			if (searchkey!="")
			{
				strWhere=strWhere+" and (AskTitle like '%"+commFacade.CheckSqlStr(searchkey)+"%' or AskContent like '%"+commFacade.CheckSqlStr(searchkey)+"%' or AskContent like '%"+commFacade.CheckSqlStr(searchkey)+"%' or BestAnswer like '%"+commFacade.CheckSqlStr(searchkey)+"%' )";
			}

			return commFacade.GetRecordFromPage2("IAskContent","AskContentID",orderby,pagesize,pageindex,ordertype,strWhere,out recordcount);
		}

		public static DataTable GetListNoPage(string searchkey,int pagesize, int pageindex, string username, string askstate, int delflag, string classname,string orderby,int isoverclose,string answerusername,string powerusername,bool istitle,bool ordertype,int overduetime)
		{
			string strWhere= " 1=1 ";
			
			if(istitle)
			{
				strWhere+=" and [IsTitle] = true ";
			}

			if (username!="")
				strWhere=strWhere+" and [UserName]='"+commFacade.CheckSqlStr(username)+"'";
			if(askstate!="")
				strWhere=strWhere+" and [AskState] in ("+CheckIdList(askstate)+")";
			if (delflag!=-1)
			{
				strWhere=strWhere+" and [DelFlag] = "+delflag;
			}
			if (isoverclose!=-1)
			{
				string str = "false";
				if (isoverclose==1) str = "true";
				strWhere=strWhere+" and [IsOverClose] = "+ str;;
			}			
			if (answerusername!="")
				strWhere=strWhere+" and [AnswerUserName] = '"+commFacade.CheckSqlStr(answerusername)+"'";
			if (powerusername!="")
				strWhere=strWhere+" and ([PowerUserName]  like ',%"+commFacade.CheckSqlStr(powerusername)+"%' or [PowerUserName]  like '%"+commFacade.CheckSqlStr(powerusername)+"%,')";

			if(orderby=="") orderby=" AskTime ";
			orderby=CheckOrderBy(orderby);

			// This method builds its own ORDER BY, so the sort direction is appended here:
			// ordertype true gives "desc", false gives "asc".
			if(ordertype) orderby+=" desc";
			else orderby+=" asc";

			if(overduetime>0 && Minedor.Access.Access.getDBType()!=Minedor.Access.DataBaseType.OleDb)
			{
				strWhere=strWhere+" and DATEADD(day,"+overduetime+",AskTime)<GETDATE( ) ";
			}
			if (classname!="")
				strWhere=strWhere+" and  [AskClass] in (select IaskCatID from IAsk_Cat where CatPath like '%"+commFacade.CheckSqlStr(classname)+"%') ";
			if (searchkey!="")
			{
				strWhere=strWhere+" and (AskTitle like '%"+commFacade.CheckSqlStr(searchkey)+"%' or AskContent like '%"+commFacade.CheckSqlStr(searchkey)+"%' or AskContent like '%"+commFacade.CheckSqlStr(searchkey)+"%' or BestAnswer like '%"+commFacade.CheckSqlStr(searchkey)+"%' )";
			}
			// Only AskContentID and AskState are selected, and every matching row is returned
			// without paging.
			string strSql="select AskContentID,AskState from IAskContent where "+strWhere+" Order by "+orderby+" ";
			return Minedor.Access.Access.GetList(strSql);
		}

		public static DataTable GetListByType(string type)
		{
			// Returns undeleted questions in one category, with the category bound as a parameter.
			string strSql = "Select * From [IAskContent] Where [DelFlag] = 0 and AskClass=@AskClass";
			QueryParameterCollection Params = new QueryParameterCollection();
			Params.Add("@AskClass", type);
			try
			{
				DataTable dt = Access.Access.GetList(strSql,Params);
				return dt;
			}
			catch
			{
				throw new Exception("读取IAskContent错误");
			}
		}

		public static int countAsk(string type)
		{
			// CheckIdList keeps only digits, commas and minus signs, so "2" yields "AskState =2".
			string strWhere="DelFlag=0 and AskState ="+CheckIdList(type);
			return commFacade.CountTableRows("IAskContent",strWhere);
		}

		//只保留数字、逗号和负号，用于拼接数值列表
		private static string CheckIdList(string ids)
		{
			// Null passes through as null; an empty or fully stripped input returns "". Trace: "1,
			// 2;3" keeps 1 , 2 3 and gives "1,23".
			if(ids==null) return null;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach(char ch in ids)
			{
				if((ch>='0' && ch<='9') || ch==',' || ch=='-') sb.Append(ch);
			}
			return sb.ToString();
		}

		//排序字段只保留字母、数字、下划线、空格、逗号、点和方括号
		private static string CheckOrderBy(string orderby)
		{
			// char.IsLetterOrDigit also accepts non-ASCII letters. Trace: "AskTime,(Hits)" drops
			// the parentheses and gives "AskTime,Hits".
			if(orderby==null) return null;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach(char ch in orderby)
			{
				if(char.IsLetterOrDigit(ch) || ch=='_' || ch==' ' || ch==',' || ch=='.' || ch=='[' || ch==']') sb.Append(ch);
			}
			return sb.ToString();
		}


		/// <summary>
		/// Counts a user's questions whose DelFlag is not 1, optionally in one AskState; askstate
		/// -1 skips the state filter and an empty username counts all users.
		/// </summary>
		public static int SumUserAsk(string username, int askstate)
		{
			int i=0;
			string strSql="Select count(1) From [IAskContent] Where  DelFlag<>1";
			if(askstate!=-1)
				strSql+=" and AskState="+askstate;
			if (username!="")
				strSql+="and [Username] = '"+commFacade.CheckSqlStr(username)+"' ";
			DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
			try
			{				
				Da.Open();
				object o=Da.ExecuteScalar(CommandType.Text,strSql);
				if(o!=null && o.ToString()!="") i = int.Parse( o.ToString() );
				Da.Close();
				return i;				
			}
			catch
			{
				throw new Exception("读取IAskContent_SumUserAsk错误");
			}
			finally
			{
				// Closes the connection here when the try block left it open, so the failure path
				// also releases it.
				if(!Da.IsClosed) Da.Close();
			}
		}

		#region 问题查询方法
		/// <summary>
		/// Returns the search terms in order: each non-blank word, followed by any of its
		/// substrings found in IaskChar. Terms can repeat, and words are added untrimmed.
		/// </summary>
		public static ArrayList GetCharArraylist(string searchkey,bool usecharsplit)
		{			
			string s = searchkey;
			string[] shuzu = s.Split(new Char[]{' ',' ',','});
			ArrayList al= new ArrayList();
			for(int i=0;i<shuzu.Length;i++)
			{
				if(shuzu[i].Trim()!="")
				{
					al.Add(shuzu[i]);
					if(usecharsplit)
					{
						// Substrings are only looked up when the whole word is not itself an
						// IaskChar entry.
						if(getLargeChar(shuzu[i])=="")
						{
							string searchword=splitchar(shuzu[i]);
							// splitchar always ends with a comma when the word has characters, so
							// the last one is dropped to leave a valid IN list.
							if(searchword.LastIndexOf(',')>=0)
							{
								searchword=searchword.Substring(0,searchword.Length-1);
							}
							DataTable dt=getCharList(searchword);
							if(dt!=null && dt.Rows.Count>0)
							{					
								foreach(DataRow dr in dt.Rows)
								{
									al.Add(dr[0].ToString());

								}
							}
						}
					}
				}
			}
			return al;
		}

		public static DataTable GetPortalList(string searchkey,int pagesize,int pageindex,int askstate,out ArrayList ary,bool usecharsplit,out int recordcount)
		{		
			// A null or blank key returns an empty table with recordcount 0. When no terms survive
			// splitting, the result is null, so callers must handle both.
			if(searchkey==null || searchkey.Trim()=="")
			{
				ary=new ArrayList();
				recordcount=0;
				return new DataTable();
			}
			// Apostrophes are removed from the key before it is split.
			ArrayList al=GetCharArraylist(searchkey.Replace("'",""),usecharsplit);
			ary=al;
			if(al.Count==0)
			{
				recordcount=0;
				return null;
			}
			string strWhere="";
			// All terms but the last get a trailing "or". With terms ["ab","a"] the clause becomes
			// ((AskTitle like '%ab%' or AskContent like '%ab%') or (AskTitle like '%a%' or
			// AskContent like '%a%')).
			for(int i=0;i<al.Count-1;i++)
			{
				
				strWhere+="(AskTitle like '%"+ commFacade.CheckSqlStr(al[i].ToString()) +"%' or AskContent like '%"+ commFacade.CheckSqlStr(al[i].ToString()) +"%') or ";
			}
			strWhere+="(AskTitle like '%"+ commFacade.CheckSqlStr(al[al.Count-1].ToString()) +"%' or AskContent like '%"+ commFacade.CheckSqlStr(al[al.Count-1].ToString()) +"%')";			
			if(strWhere!="")
			{
				// The outer parentheses make the "and" conditions that follow apply to the whole
				// OR group rather than only to its last term.
				strWhere="("+strWhere+")";
			}
			strWhere+=" and  DelFlag<>1 ";
		
			if (askstate!=-1)
			
			{
				strWhere+=" and AskState="+askstate;
			}


			// Results are ordered by AskTime descending and then by AskContentID.
			return commFacade.GetRecordFromPage2("IAskContent","AskContentID","AskTime desc,AskContentID ",pagesize,pageindex,true,strWhere,out recordcount);
		}

		public static DataTable GetPortalShareList(string searchkey,int pagesize,int pageindex,out ArrayList ary,bool usecharsplit,out int recordcount)
		{		
			string strWhere="";
			// An empty key matches every row through "1=1" and returns an empty term list; only
			// audited shares (IsAudit<>0) are returned either way.
			if(searchkey!="")
			{
				ArrayList al=GetCharArraylist(searchkey.Replace("'",""),usecharsplit);
				ary=al;
				if(al.Count==0)
				{
					recordcount=0;
					return null;
				}
				for(int i=0;i<al.Count-1;i++)
				{
				
					strWhere+="(ShareTitle like '%"+ commFacade.CheckSqlStr(al[i].ToString()) +"%' or ShareComment like '%"+ commFacade.CheckSqlStr(al[i].ToString()) +"%') or ";
				}
				strWhere+="(ShareTitle like '%"+ commFacade.CheckSqlStr(al[al.Count-1].ToString()) +"%' or ShareComment like '%"+ commFacade.CheckSqlStr(al[al.Count-1].ToString()) +"%')";			
				if(strWhere!="")
				{
					strWhere="("+strWhere+")";
				}
			}
			else
			{
				strWhere="1=1";
				ary=new ArrayList();
			}
			strWhere+=" and  IsAudit<>0 ";
			return commFacade.GetRecordFromPage2("Usershare","ShareID","ShareID",pagesize,pageindex,true,strWhere,out recordcount);
		}

		/// <summary>
		/// Returns up to num adverts of AdverType 0 whose text or remark contains any term, highest
		/// orderid first, or null when there are no terms.
		/// </summary>
		public static DataTable GetAdver(string searchkey,int num,bool usecharsplit,out ArrayList ary)
		{		
		
			ArrayList al=GetCharArraylist(searchkey.Replace("'",""),usecharsplit);
			ary=al;
			if(al.Count==0)
			{
				return null;
			}
			string strWhere="";
			for(int i=0;i<al.Count-1;i++)
			{				
				strWhere+="(AdverText like '%"+ commFacade.CheckSqlStr(al[i].ToString()) +"%' or Remark like '%"+ commFacade.CheckSqlStr(al[i].ToString()) +"%') or ";
			}
			strWhere+="(AdverText like '%"+ commFacade.CheckSqlStr(al[al.Count-1].ToString()) +"%' or Remark like '%"+ commFacade.CheckSqlStr(al[al.Count-1].ToString()) +"%')";			
			if(strWhere!="")
			{
				strWhere="("+strWhere+")";
			}
			string strSql="Select Top "+num+" * From [Adver] Where "+strWhere+" and AdverType=0 order by orderid desc";
			DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
			try
			{				
				Da.Open();
				DataSet ds = Da.ExecuteDataset(CommandType.Text,strSql);
				Da.Close();
				if(ds!=null) return ds.Tables[0];
				return null;				
			}
			catch
			{
				// The thrown message includes the SQL that failed.
				throw new Exception("读取Adver错误"+strSql);
			}
			finally
			{
				if(!Da.IsClosed) Da.Close();
			}
		}
		//取得单个近义词
		private static string getLargeChar(string key)
		{
			// Exact match against IaskCharText; GetCharArraylist uses "" to mean the word is not
			// an entry.
			string strSql = "Select IaskCharText From [IaskChar] Where [IaskCharText] = '"+ commFacade.CheckSqlStr(key) +"'";

			string retvalue="";
			DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
			try
			{
				Da.Open();
				DataSet ds = Da.ExecuteDataset(CommandType.Text,strSql);
				Da.Close();
				if(ds!=null && ds.Tables[0].Rows.Count>0) retvalue = ds.Tables[0].Rows[0][0].ToString();
				else retvalue="";
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if(!Da.IsClosed) Da.Close();
			}
			return retvalue;
		}

		//获得含有近义词的列表
		private static DataTable getCharList(string key)
		{
			// key must already be a quoted, comma-separated list as built by splitchar. A blank
			// key, or one that matches no rows, returns null rather than an empty table.
			if(key.Trim()=="") return null;
			string strSql = "Select IaskCharText From [IaskChar] Where [IaskCharText] in ( "+key+")";

			DataTable dt=new DataTable();
			DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
			try
			{
				Da.Open();
				DataSet ds = Da.ExecuteDataset(CommandType.Text,strSql);
				Da.Close();
				if(ds!=null && ds.Tables[0].Rows.Count>0) dt = ds.Tables[0];
				else dt=null;
			}
			catch(Exception )
			{
				// On failure the new exception's message is the key list itself.
				throw new Exception(key);
			}
			finally
			{
				if(!Da.IsClosed) Da.Close();
			}
			return dt;
		}

		#region "组合查询词"
		/// <summary>
		/// Quotes every single character first, then lets addchar append longer substrings,
		/// doubling embedded apostrophes. For "abc" the result is 'a','b','c','ab','bc', with a
		/// trailing comma.
		/// </summary>
		private static string splitchar(string key)
		{
			char[] keys=key.Replace(" ","").ToCharArray();
			string searchword = "";
			for(int i=0;i<keys.Length;i++)
			{
				string tempchar = keys[i].ToString();
				searchword+="'"+tempchar.Replace("'","''")+"',";
			}
			addchar(key,keys,2,ref searchword);
			return searchword;
		} 

		/// <summary>
		/// Recursively appends every substring of length curindex, then of curindex+1, stopping
		/// before the full length. The full word needs no entry here because GetCharArraylist
		/// already added it as a term.
		/// </summary>
		private static void addchar(string key,char[] keys,int curindex,ref string searchword)
		{
			if(curindex>=keys.Length) return;
			for(int i=0;i<keys.Length;i++)
			{
				// Limits start positions so the substring fits; with 3 characters and length 2,
				// starts 0 and 1 are used.
				if(i+curindex<=keys.Length)
				{
					string tempchar=key.Substring(i,curindex);
					searchword+="'"+tempchar.Replace("'","''")+"',";
				}
			}
			curindex++;
			addchar(key,keys,curindex, ref searchword);
		}
		#endregion

		#endregion

        
        #endregion
        
        #endregion
	}
}
