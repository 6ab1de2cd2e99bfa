/*
 * Reads user point records from User_Point: one record by ID, a page of records ordered by ID, all
 * records, and point totals for a user. The SumuserEpoint overloads run sum(point) through
 * ExecuteScalar on their own connection. countUserPoint and countUserTitlePoint instead pass a
 * WHERE string to commFacade.SumTableCount and cast its result to int. Usernames and remarks go
 * through commFacade.CheckSqlStr before being quoted into the SQL.
 */
using System;
using System.Data;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	public class User_PointFac
	{
		#region 获取实体
		/// <summary>
		/// 根据主键ID编号获取某个类别的对象实体
		/// </summary>
		public static User_Point GetEntity(int id)
		{
			string sql="Select * From [User_Point] Where [ID] = "+id+"";
			#region
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				dbaccess.Open();
				DataSet ds=dbaccess.ExecuteDataset(CommandType.Text, sql);
				User_Point entity=new User_Point();
				if(ds!=null)
					entity.MetaDataTable=ds.Tables[0];
				dbaccess.Close();
				return entity;
			}
			catch
			{throw new Exception("读取User_Point错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}
		#endregion
		#region 获取数据集合
		/// <summary>
		/// 获取用户积分总和
		/// </summary>
		/// <returns></returns>
		public static int SumuserEpoint(string username)
		{
			int result=0;
			string sql="Select sum(point) From [User_Point] Where [Username] = '"+commFacade.CheckSqlStr(username)+"'";
			#region
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				dbaccess.Open();
				// A sum over no matching rows is SQL NULL, which arrives as DBNull with an empty
				// ToString, so a user with no records gets 0.
				object o=dbaccess.ExecuteScalar(CommandType.Text, sql);
				
				if(o!=null && o.ToString()!="")
					result=int.Parse(o.ToString());
				dbaccess.Close();
				return result;
			}
			catch
			{throw new Exception("读取User_Point错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}

		/// <summary>
		/// 获取用户指定备注的积分总和
		/// </summary>
		/// <returns></returns>
		public static int SumuserEpoint(string username,string remark)
		{
			int result=0;
			// Works like the one-argument overload, limited to rows whose remark is exactly equal.
			string sql="Select sum(point) From [User_Point] Where [Username] = '"+commFacade.CheckSqlStr(username)+"' " +
				"and remark='"+commFacade.CheckSqlStr(remark)+"'";
			#region
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				dbaccess.Open();
				object o=dbaccess.ExecuteScalar(CommandType.Text, sql);
				
				if(o!=null && o.ToString()!="")
					result=int.Parse(o.ToString());
				dbaccess.Close();
				return result;
			}
			catch
			{throw new Exception("读取User_Point错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}


		public static DataTable GetList(string username,int pagesize, int pageindex, out int recordcount)
		{
			string strWhere=" 1=1 ";
			// An empty username pages over every user's records.
			if(username!="")
			{
				strWhere+=" and [UserName] = '"+commFacade.CheckSqlStr(username)+"' ";
			}
			return commFacade.GetRecordFromPage("[User_Point]","ID",pagesize, pageindex, true, strWhere, out recordcount);
		}
		/// <summary>
		/// 获取全部积分记录
		/// </summary>
		public static DataTable GetList()
		{
			string sql="Select * From [User_Point]";
			#region
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				dbaccess.Open();
				DataSet ds=dbaccess.ExecuteDataset(CommandType.Text, sql);
				dbaccess.Close();
				if(ds!=null)
					return ds.Tables[0];
				return null;
			}
			catch
			{throw new Exception("读取User_Point错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}
		#endregion

		#region 找一共拥有多少积分，传递username
		public static int countUserPoint(string username)
		{
			// The total comes from commFacade.SumTableCount, given the table, the column and WHERE
			// text, rather than from a direct sum query.
			return (int)commFacade.SumTableCount("User_point","Point","Username='"+commFacade.CheckSqlStr(username)+"'");
		}
		#endregion
		#region 找一共拥有多少头衔积分
		public static int countUserTitlePoint(string username)
		{
			// Title points exclude rows whose ChangeLeavl is 1. Rows with a NULL ChangeLeavl also
			// fail the <> test in SQL, so they are left out too.
			return (int)commFacade.SumTableCount("User_point","Point","Username='"+commFacade.CheckSqlStr(username)+"' and ChangeLeavl<>1");
		}
		#endregion

	}
}
