/*
 * Reads user favourite records from the User_Fav table for the business layer. Each query method
 * builds SQL text, creates a DataAccess from the shared database settings, opens it, runs the
 * query, closes it inline, and closes it again in finally when an exception skipped that call. The
 * paged list only assembles a where clause and hands it to commFacade. Any failure is rethrown as
 * a new Exception with a fixed message.
 */
using System;
using System.Data;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;

namespace Minedor.BusFacade
{
    /// <summary>
    /// Description of the class.
    /// </summary>
    public class User_FavFac
    {

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
		public static User_Fav GetEntity(int id)
		{
			// Selects every column of the rows whose ID equals id; zero, one or several rows can
			// end up in the returned entity.
			string sqlStr = "Select * From [User_Fav] Where [ID] = " + id + "";
			Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
			Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
			try
			{
				dataAccess.Open();

				DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

				User_Fav model = new User_Fav();
				// When ExecuteDataset returns null, the entity comes back with MetaDataTable
				// unassigned. Otherwise it gets the first result table even if that table has no
				// rows, so callers must check for an empty table.
				if(ds != null)
					model.MetaDataTable = ds.Tables[0];
				dataAccess.Close();
				return model;
			}
			catch
			{
				throw new Exception("读取User_Fav错误");
			}
			finally
			{
				// On success Close already ran in the try block, so this guard only closes the
				// connection when an exception jumped past that call.
				if(!dataAccess.IsClosed)
					dataAccess.Close();
			}

		}

        /// <summary>
        /// Gets the is exist.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="taskID">The task ID.</param>
        /// <returns>A bool.</returns>
        public static bool GetIsExist(string username, int taskID)
        {
            string ApplicationPath = Minedor.WebCtrlLib.FileClass.GetApplicationPath();//获取应用程序的路径

            // The favourite is matched on its full stored URL, so FavURL must equal the
            // application path followed by iaskdetail.aspx?id= and the task id exactly; for task
            // 42 the compared value ends in iaskdetail.aspx?id=42.
            string sqlStr = "Select * From [User_Fav] Where [Username] = '" + commFacade.CheckSqlStr(username) + "' And [FavURL] = '" + ApplicationPath + "" + "iaskdetail.aspx?id=" + taskID + "'";
			Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
			Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
			try
			{
				dataAccess.Open();

				DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

				dataAccess.Close();
				User_Fav model = new User_Fav();
				if(ds != null)
				{
                    // Any matching row counts as existing, including several duplicate rows for
                    // the same user and task.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
				}
				else
					return false;
			}
			catch
			{
				throw new Exception("读取User_Fav错误");
			}
			finally
			{
				if(!dataAccess.IsClosed)
					dataAccess.Close();
			}
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>A list.</returns>
		public static DataTable GetList()
		{
			// Returns every non-deleted favourite of all users, unpaged.
			string sqlStr = "Select * From [User_Fav] Where [IsDelete] = 0";
			Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp);;
            try
			{
				dataAccess.Open();

				DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

				dataAccess.Close();
				if(ds != null)
					return ds.Tables[0];
				else
					return null;
			}
			catch
			{
				throw new Exception("读取User_Fav错误");
			}
			finally
			{
				if(!dataAccess.IsClosed)
					dataAccess.Close();
			}
		}
        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(string username, int pagesize, int pageindex,out int recordcount)
        {
            // The where clause always keeps IsDelete=0. A non-empty username adds a substring
            // match, so ann also matches any username containing it. The clause goes to
            // commFacade.GetRecordFromPage with table User_Fav and key column ID, which assigns
            // recordcount.
            string sqlStr = "IsDelete=0 ";
            if (username != "")
            {
                sqlStr = sqlStr + " and Username like '%" + commFacade.CheckSqlStr(username) + "%' ";
            }
            return commFacade.GetRecordFromPage("User_Fav", "ID", pagesize, pageindex, true, sqlStr, out recordcount);
        }

    }

}
