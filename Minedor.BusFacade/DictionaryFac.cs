/*
 * Reads the Dictionary table through the shared Access helper. It can return one row, found by ID,
 * wrapped in a Dictionary entity, or the whole table as a DataTable. Both methods turn any failure
 * into a new Exception with a fixed message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Websharp.Data;
using Minedor.ClassLibrary;
using Minedor.Access;
namespace Minedor.BusFacade
{
	/// <summary>
	/// DictionaryFac
	/// </summary>
	public class DictionaryFac
	{
		public DictionaryFac()
		{
		}
        public static Dictionary GetEntity(int ID)
        {
            string sql = "Select * From [Dictionary] Where [ID] = @ID ";
            QueryParameterCollection param = new QueryParameterCollection();
            param.Add("@ID", ID);
            try
            {
                DataTable table = Minedor.Access.Access.GetList(sql, param);
                Dictionary entity = new Dictionary();
                if (table != null) entity.MetaDataTable = table;
                return entity;
            }
            catch
            {
                throw new Exception("读取Dictionary错误");
            }
        }

		/// <summary>
		/// 得到字典列表
		/// </summary>
		/// <returns></returns>
		public static DataTable GetList()
		{
			string sql = "Select * From [Dictionary]";
			try
			{
                return Minedor.Access.Access.GetList(sql);
			}
			catch
			{
				throw new Exception("读取Dictionary错误");
			}
		}
 
	}
}
