/*
 * Reads settings from the Parameter table, and the class is internal to this assembly. It gets one
 * entry by ParamName through a named parameter, or the whole table. GetList opens its own
 * DataAccess and returns the first table, or null when no DataSet comes back; a finally block
 * closes the connection if the try did not.
 */
using System;
using System.Data;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	internal class ParameterFac
	{
		#region 获取实体
		/// <summary>
		/// 根据参数名获取参数实体
		/// </summary>
		public static Parameter GetEntity(string paramName)
		{
			string sql="Select * From [Parameter] Where [ParamName] =@ParamName";
			QueryParameterCollection paras=new QueryParameterCollection();
			paras.Add("@ParamName",paramName);
			#region
			// Any failure is rethrown as a new Exception with a fixed message, and the original
			// error is dropped.
			try
			{
				Parameter entity=new Parameter();
				entity.MetaDataTable=Access.Access.GetList(sql,paras);
				return entity;
			}
			catch
			{throw new Exception("读取Parameter错误");}
			#endregion
		}
		#endregion
		#region 获取数据集合
		/// <summary>
		/// 获取全部参数
		/// </summary>
		public static DataTable GetList()
		{
			string sql="Select * From [Parameter]";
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
			{throw new Exception("读取Parameter错误");}
			finally
			{ if(!dbaccess.IsClosed)    dbaccess.Close();}
			#endregion
		}

		#endregion
	}
}
