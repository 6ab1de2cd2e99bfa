/*
 * Reads goods prices from Shop_pprice, where each row ties a goods ID (ppid) and a user role
 * (userroleid) to a price and a point value. Each method opens its own DataAccess, runs text SQL
 * built by concatenation, and closes the connection in finally if it is still open. Price lookups
 * fall back from the caller's role to role 1. GetDefaultprice does this with a second query on the
 * same open connection, and GetGoodsprice repeats the fallback and throws when neither role yields
 * a price.
 */
using System;
using System.Data;
using System.Text;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	public class Shop_ppriceFac
	{
		#region 获取实体
		/// <summary>
		/// 根据主键ID编号获取某个类别的对象实体
		/// </summary>
		public static Shop_pprice GetEntity(int ppriceid)
		{
			// ppriceid is an int, so it is concatenated without quotes.
			string sql="Select * From [Shop_pprice] Where [ppriceid] ="+ppriceid+"";
			#region
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				dbaccess.Open();
				DataSet ds=dbaccess.ExecuteDataset(CommandType.Text, sql);
				Shop_pprice entity=new Shop_pprice();
				if(ds!=null)
					entity.MetaDataTable=ds.Tables[0];
				dbaccess.Close();
				return entity;
			}
			catch
			{throw new Exception("读取Shop_pprice错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}
		#endregion
		#region 获取数据集合
		/// <summary>
		/// 获取全部价格记录
		/// </summary>
		public static DataTable GetList()
		{
			string sql="Select * From [Shop_pprice]";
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
			{throw new Exception("读取Shop_pprice错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}
		#endregion
		#region 其他方法
		/// <summary>
		/// 根据物品ID获取物品价格列表
		/// </summary>
		public static DataTable GetListByGoods(string goodsid,string roleid)
		{
			// The join adds the role's Name as RoleName, so only prices whose userroleid matches
			// an existing User_Role row are returned.
			string sql="Select Shop_pprice.*, User_Role.[Name] as RoleName From [Shop_pprice], [User_Role] where Shop_pprice.ppid='"+commFacade.CheckSqlStr(goodsid)+"'" +
				" and Shop_pprice.userroleid=User_Role.RoleID";
			if(roleid!="")
				sql+=" and User_Role.RoleID in("+SafeIdList(roleid)+")";
			// The cheapest price comes first.
			sql+=" order by price asc";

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
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(!dbaccess.IsClosed)    dbaccess.Close();
			}
		}
		/// <summary>
		/// 根据物品ID和用户ID获取物品价格
		/// </summary>
		public static Shop_pprice GetDefaultprice(string goodsid,int roleid)
		{
			string sql="Select top 1 * From [Shop_pprice] where ppid='"+commFacade.CheckSqlStr(goodsid)+"'" +
				" and Shop_pprice.userroleid="+roleid;
			
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				dbaccess.Open();
				DataSet ds=dbaccess.ExecuteDataset(CommandType.Text, sql);
				Shop_pprice entity=new Shop_pprice();
				// If the first table has no rows, there is no price for this role, and the role 1
				// query runs instead.
				if(ds!=null && ds.Tables[0].Rows.Count>0)
					entity.MetaDataTable=ds.Tables[0];
				else
				{
					sql="Select top 1 * From [Shop_pprice] where ppid='"+commFacade.CheckSqlStr(goodsid)+"'" +
						" and Shop_pprice.userroleid=1";  //取系统默认价作为产品价格

					// The fallback reuses the connection opened above. If it also finds nothing,
					// the entity gets the empty table it returns.
					ds=dbaccess.ExecuteDataset(CommandType.Text, sql);
					if(ds!=null)
						entity.MetaDataTable=ds.Tables[0];
				}
				dbaccess.Close();
				return entity;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(!dbaccess.IsClosed)    dbaccess.Close();
			}
		}

		public static DataTable Getpricelist(string goodsid,int roleid)
		{
			// Returns both the caller's role rows and the role 1 rows, with no ORDER BY.
			string sql="Select * From [Shop_pprice] where ppid='"+commFacade.CheckSqlStr(goodsid)+"'" +
				" and( Shop_pprice.userroleid="+roleid+" or  Shop_pprice.userroleid=1)";  
			
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataTable dt=null;
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			
			try
			{
				dbaccess.Open();
				DataSet ds=dbaccess.ExecuteDataset(CommandType.Text, sql);
				if(ds!=null)
				{ 
					dt=ds.Tables[0];
					// The added text column holds a display label. Price 50 and point 100 give
					// "50元+100积分", while a price whose text is "0" gives just "100积分".
					dt.Columns.Add("text");
					foreach(DataRow dr in dt.Rows)
					{
						if(dr["price"].ToString()!="0")
							dr["text"]=dr["price"].ToString()+"元+"+dr["point"].ToString()+"积分";
						else
							dr["text"]=dr["point"].ToString()+"积分";
					}

				}
				
				dbaccess.Close();
				return dt;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(!dbaccess.IsClosed)    dbaccess.Close();
			}
		}

		/// <summary>
		/// 获取商品价格，用户ID*默认级->默认价
		/// </summary>
		/// <param name="goodsid"></param>
		/// <param name="roleid"></param>
		/// <returns></returns>
		public static Shop_pprice GetGoodsprice(string goodsid,int roleid)
		{
			//先找用户等级价格
			Shop_pprice entity=GetDefaultprice(goodsid,roleid);
			// The first lookup already tries role 1 itself; if IsEmpty still reports no price,
			// this calls again with role 1 directly.
			if(entity.IsEmpty)
			{
				entity=GetDefaultprice(goodsid,1);
			}

			if(entity.IsEmpty)//若为空，则抛出错误
			{
				throw new Exception("该物品价格为空.请联系管理员设置其产品价格信息");
			}
			return entity;
		}

		/// <summary>
		/// Rebuilds a comma list from ids, trimming each part and keeping only parts that parse as
		/// int. For example, " 3, x,5" gives "3,5", and null or a list with no valid parts gives an
		/// empty string.
		/// </summary>
		private static string SafeIdList(string ids)
		{
			StringBuilder sb=new StringBuilder();
			if(ids!=null)
			{
				foreach(string part in ids.Split(','))
				{
					int id;
					if(int.TryParse(part.Trim(),out id))
					{
						if(sb.Length>0)
							sb.Append(",");
						sb.Append(id);
					}
				}
			}
			return sb.ToString();
		}
		#endregion
	}
}
