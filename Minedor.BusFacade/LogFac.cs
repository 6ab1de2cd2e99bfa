/*
 * Reads the Log table with a DataAccess object created per call. It returns one entry as a Log
 * entity, all rows as a DataTable, or one page optionally filtered by type. The first two methods
 * close the connection inside try and again in finally if it is still open, so the connection is
 * released on success and on error.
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
	/// LogFac
	/// </summary>
	public class LogFac
	{
		public static Log GetEntity(int ID)
		{
			string sql = "Select * From [Log] Where [ID] = " + ID.ToString() + "";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				DataSet ds = access.ExecuteDataset(CommandType.Text,sql);
				Log entity = new Log();
				// Only the first table of the result is used. A null DataSet leaves the entity
				// without metadata.
				if(ds!=null)entity.MetaDataTable = ds.Tables[0];
				access.Close();
				return entity;
			}
			catch
			{
				throw new Exception("读取Log错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

		public static System.Data.DataTable GetList()
		{
			string sql = "Select * From [Log]";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				DataSet ds = access.ExecuteDataset(CommandType.Text,sql);
				access.Close();
				// A null DataSet yields null rather than an empty table.
				if(ds!=null)return ds.Tables[0];
				else return null;
			}
			catch
			{
				throw new Exception("读取Log错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

		public static DataTable GetListbyPage(int pageindex,int pagesize,int type, out int recordcount)
		{
			string sqlwhere="";
			// A type of -1 means no filter. For example, type 3 gives the clause " Type=3", and
			// the page is ordered on CreateTime.
			if(type!=-1)
			{
				sqlwhere=" Type=" +type.ToString();
			}
			DataTable dt=commFacade.GetRecordFromPage("[Log]","CreateTime",pagesize,pageindex,true,sqlwhere,out recordcount);
			return dt;
		}
	}
}
