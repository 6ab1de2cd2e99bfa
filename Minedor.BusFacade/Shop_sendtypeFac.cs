/*
 * Reads the Shop_sendtype table keyed by psendid using the same open, query and close pattern as
 * LogFac. It returns one row as an entity, all rows as a DataTable, or one page of all rows
 * through commFacade.GetRecordFromPage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
namespace Minedor.BusFacade
{
	/// <summary>
	/// Shop_sendtypeFac
	/// </summary>
	public class Shop_sendtypeFac
	{
		public static Shop_sendtype GetEntity(int psendid)
		{
			// The integer is concatenated into the SQL text. For example, 5 gives "Where [psendid]
			// =5".
			string sql = "Select * From [Shop_sendtype] Where [psendid] =" + psendid + "";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				DataSet ds = access.ExecuteDataset(CommandType.Text,sql);
				Shop_sendtype entity = new Shop_sendtype();
				if(ds!=null)entity.MetaDataTable = ds.Tables[0];
				access.Close();
				return entity;
			}
			catch
			{
				throw new Exception("读取Shop_sendtype错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

		public static System.Data.DataTable GetList()
		{
			string sql = "Select * From [Shop_sendtype]";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				DataSet ds = access.ExecuteDataset(CommandType.Text,sql);
				access.Close();
				// A missing DataSet returns null. If the query throws before Close, the finally
				// block closes the connection.
				if(ds!=null)return ds.Tables[0];
				else return null;
			}
			catch
			{
				throw new Exception("读取Shop_sendtype错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

		public static System.Data.DataTable GetList(int pagesize,int pageindex,out int recordcount)
		{
			// An empty where string pages over every row, keyed on psendid.
			return commFacade.GetRecordFromPage("Shop_sendtype","psendid",pagesize,pageindex,true,"",out recordcount);
		}
	}
}
