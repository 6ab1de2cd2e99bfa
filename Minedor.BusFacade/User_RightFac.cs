/*
 * Reads permission data: User_Right rows, and per-role lists of model identifiers stored as
 * comma-separated text in User_Role.Model. The two GetList overloads run a scalar query, split the
 * result on commas and lower-case each entry. IsRightByRole and IsRightByUser lower-case the
 * requested right too, so the membership test ignores case. Each method closes its connection in
 * finally.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
namespace Minedor.BusFacade
{
	/// <summary>
	/// User_RightFac
	/// </summary>
	public class User_RightFac
	{
		/// <summary>
		/// Failures surface as a generic Exception that replaces the original error.
		/// </summary>
		public static User_Right GetEntity(string right)
		{
			string sql = "Select * From [User_Right] Where [Right] = @Right";
			QueryParameterCollection param = new QueryParameterCollection();
			param.Add("@Right", right);
			try
			{
				User_Right entity = new User_Right();
				entity.MetaDataTable = Minedor.Access.Access.GetList(sql,param);
				return entity;
			}
			catch
			{
				throw new Exception("读取User_Right错误");
			}
		}

		public static StringCollection GetList(int roleID)
		{
			string sql = "Select Model From [User_Role] Where [RoleID] = " + roleID + "";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				StringCollection collections = new StringCollection();
				object obj = access.ExecuteScalar(CommandType.Text,sql);
				// With no matching row, the result is an empty collection. Entries are not
				// trimmed, so "a, b" stores " b", which does not match "b".
				if(obj!=null)
				{
					string modeIDList = obj.ToString();
					string[] modeIDs = modeIDList.Split(',');
					foreach(string modeID in modeIDs)
					{
						collections.Add(modeID.ToLower());
					}
				}
				return collections;
			}
			catch
			{
				throw new Exception("读取User_Right错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

		public static StringCollection GetList(string username)
		{
			// Only a user who is not deleted, not forbidden and audited gets a RoleID. Otherwise
			// the subquery yields nothing and the collection stays empty.
			string sql = "Select Model From [User_Role] Where [RoleID] = (Select [RoleID] From [User_Mst] Where [IsDelete] = 0 And [IsForbidden]=0 And [AuditState]=1 And [Username] = '" + commFacade.CheckSqlStr(username) + "' )";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				StringCollection collections = new StringCollection();
				object obj = access.ExecuteScalar(CommandType.Text,sql);
				if(obj!=null)
				{
					string modeIDList = obj.ToString();
					string[] modeIDs = modeIDList.Split(',');
					foreach(string modeID in modeIDs)
					{
						collections.Add(modeID.ToLower());
					}
				}
				return collections;
			}
			catch
			{
				throw new Exception("读取User_Right错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

		public static bool IsRightByRole(int roleID,string right)
		{
			StringCollection collections = GetList(roleID);
			return collections.Contains(right.ToLower());
		}

		public static bool IsRightByUser(string username,string right)
		{
			StringCollection collections = GetList(username);
			return collections.Contains(right.ToLower());
		}

		public static System.Data.DataTable GetList()
		{
			string sql = "Select * From [User_Right]";
			DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
			DataAccess access = DataAccessFactory.CreateDataAccess(property);
			try
			{
				access.Open();
				DataSet ds = access.ExecuteDataset(CommandType.Text,sql);
				// Closes as soon as the data is read; finally closes again only if the connection
				// is still open.
				access.Close();
				// Only the first result table is returned.
				if(ds!=null)return ds.Tables[0];
				else return null;
			}
			catch
			{
				throw new Exception("读取User_Right错误");
			}
			finally
			{
				if(!access.IsClosed)access.Close();
			}
		}

	}
}
