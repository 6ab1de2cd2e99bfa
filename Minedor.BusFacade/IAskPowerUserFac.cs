/*
 * Reads rows of the IAskPowerUser table in one of three ways: all rows, one row by user name
 * wrapped in an entity, or one filtered page. The paged overloads build a WHERE clause from
 * optional filters. They pass it to commFacade.GetRecordFromPage2 together with the table, the
 * PowerUserName key and the sort order, and that call also reports the total match count through
 * recordcount.
 */
using System.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
namespace Minedor.BusFacade
{
	/// <summary>
	/// IAskPowerUserFac
	/// </summary>
	public class IAskPowerUserFac
	{
		public IAskPowerUserFac()
		{
		}


		public static System.Data.DataTable GetList()
		{
			string sql = "Select * From [IAskPowerUser]";
			return Minedor.Access.Access.GetList(sql);
		}


		public static IAskPowerUser GetEntity(string PowerUserName)
		{
			string sql = "Select * From [IAskPowerUser] Where [PowerUserName] = @PowerUserName";
			QueryParameterCollection param = new QueryParameterCollection();
			// The name is passed through commFacade.CheckSqlStr before binding. The result table
			// is assigned to MetaDataTable without a null check.
			param.Add("@PowerUserName",commFacade.CheckSqlStr(PowerUserName));
			DataTable table = Minedor.Access.Access.GetList(sql,param);
			IAskPowerUser entity = new IAskPowerUser();
			entity.MetaDataTable = table;
			return entity;
		}


		public static System.Data.DataTable GetList(string searchkey,string powerclassid,int pagesize,int pageindex,int IsAudit,bool adminintro,string username,string classname,out int recordcount)
		{
			// The clause starts from 1=1 so that each filter can be appended with a leading and.
			// An empty string skips its filter, and the text filters match by substring with like.
			string sqlwhere = " 1=1 ";
			if(username!="")
				sqlwhere+="and [PowerUserName] like '%" + commFacade.CheckSqlStr(username) + "%'";
			if(classname!="")
				sqlwhere+="and  [BestClass] like '%"+commFacade.CheckSqlStr(classname)+ "%' ";
			if(searchkey!="")
				sqlwhere+= "and PowerUserIntro like '%" + commFacade.CheckSqlStr(searchkey) + "%'";
			if(powerclassid!="")
				sqlwhere+=" and PowerUserClass ='"+commFacade.CheckSqlStr(powerclassid)+"'";
			// IsAudit -1 adds no audit filter, 1 selects true, and any other value selects false.
			// For example, 0 gives " and IsAudit=false".
			if(IsAudit!=-1)
			{
				string checkstr="false";
				if(IsAudit==1) checkstr="true";
				sqlwhere+=" and IsAudit=" + checkstr;
			}
			if(adminintro)
			{
				sqlwhere+=" and adminintro=true";
			}
			// Results are sorted with Adminintro and AuditTime descending, then by PowerUserName.
			return commFacade.GetRecordFromPage2("IAskPowerUser","PowerUserName","Adminintro desc,AuditTime desc ,PowerUserName",pagesize,pageindex,false,sqlwhere,out recordcount);
		}

		/// <summary>
		/// Delegates to the full overload with an empty class filter, so no PowerUserClass
		/// condition is added.
		/// </summary>
		public static System.Data.DataTable GetList(string searchkey,int pagesize,int pageindex,int IsAudit,bool adminintro,string username,string classname,out int recordcount)
		{
			return GetList(searchkey,"",pagesize,pageindex,IsAudit,false,username,classname,out recordcount);
		}

		/// <summary>
		/// Same as the overload above, passing false for adminintro.
		/// </summary>
		public static System.Data.DataTable GetList(string searchkey,int pagesize,int pageindex,int IsAudit,string username,string classname,out int recordcount)
		{
			return GetList(searchkey,pagesize,pageindex,IsAudit,false,username,classname,out recordcount);
		}
	}
}
