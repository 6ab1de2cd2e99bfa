/*
 * Reads user data from User_Mst for the business layer, plus point and task aggregates from
 * user_point and task_dare and one User_Grade lookup. Single-entity lookups either bind values as
 * named parameters for Access.Access.GetList or open a DataAccess themselves. List and aggregate
 * queries do the same: they run the SQL, close inline, and close again in finally if an exception
 * skipped it. Paged and counted queries only assemble a where clause and hand it to commFacade.
 * Every list, paging and count filter on User_Mst keeps IsDelete=0, while the single-entity
 * lookups do not.
 */
using System;
using System.Data;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.ClassLibrary;

namespace Minedor.BusFacade
{
    /// <summary>
    /// Description of the class.
    /// </summary>
    public class User_MstFac
    {
        /// <summary>
        /// Gets the entity by username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>The entity.</returns>
        public static User_Mst GetEntity(string username)
        {
            // Username is bound as @Username rather than placed in the text. The result table,
            // which may hold zero rows, becomes the entity's MetaDataTable. Any failure is
            // replaced with a new Exception carrying a fixed message.
            string sqlStr = "Select * From [User_Mst] Where  [Username] = @Username";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@Username", username);

            try
            {
                User_Mst model = new User_Mst();
                model.MetaDataTable = Access.Access.GetList(sqlStr, paras);
                return model;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
        }

        /// <summary>
        /// Gets the entity by id.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <returns>The entity.</returns>
		public static User_Mst GetEntityByID(string userid)
		{
			string sqlStr = "Select * From [User_Mst] Where [UserID] =@UserID";
			QueryParameterCollection paras = new QueryParameterCollection();
			paras.Add("@UserID", userid);
			
			try
			{
				User_Mst model = new User_Mst();
				model.MetaDataTable = Access.Access.GetList(sqlStr, paras);
				return model;
			}
			catch(Exception ex)
			{
				// Unlike GetEntity, the rethrown exception appends the inner exception's message
				// to the fixed text.
				throw new Exception("读取User_Mst错误" + ex.Message);
			}
		}

        /// <summary>
        /// Gets the toppoint user list.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="type">The type.</param>
        /// <returns>A list of user.</returns>
        public static DataTable GetTopPointUserList(int num, int type)
        {
            // sqlstr stays empty when the configured database type is neither SqlClient nor OleDb,
            // and that empty text is still passed to Access.Access.GetList.
            string sqlstr = "";
            if (Minedor.Access.Access.getDBType() == DataBaseType.SqlClient)
            {
                // For any type other than 1, this sums Point per UserName over the previous
                // calendar month, with num inserted as TOP. DATEDIFF(month,0,getdate()) counts
                // months since day 0. DATEADD of that count minus one gives the first day of last
                // month, and the count itself gives the first day of this month, which is an
                // exclusive bound.
                sqlstr = "select top " + num + " UserName, sum(Point) as sumpoint from user_point where   Createtime>=DATEADD(month,DATEDIFF(month,0,getdate())-1,0) and Createtime<DATEADD(month,DATEDIFF(month,0,getdate()),0) group by UserName order by  sumpoint desc";
                // Type 1 switches to the previous week. Day -1 of the SQL Server epoch is a Sunday
                // and DATEDIFF(week) counts Sunday boundaries, so the range runs from the Sunday
                // that began last week up to, but not including, the Sunday that began this week.
                if (type == 1)
                    sqlstr = "select top " + num + " UserName, sum(Point) as sumpoint from user_point where   Createtime>=DATEADD(week,DATEDIFF(week,-1,getdate())-1,-1) and Createtime<DATEADD(week,DATEDIFF(week,-1,getdate()),-1) group by UserName order by  sumpoint desc";

            }
            else if (Minedor.Access.Access.getDBType() == DataBaseType.OleDb)
            {
                // The OleDb month range uses DateSerial with Month(Date())-1 and day 1 for the
                // first of last month; in January month 0 rolls back into December of the prior
                // year. The first of this month is the exclusive upper bound. Sorting repeats the
                // aggregate expression instead of the sumpoint alias.
                sqlstr = "select top " + num + " UserName, sum(Point) as sumpoint from user_point where   Createtime>=DateSerial(Year(Date()),Month(Date())-1,1)  and Createtime<DateSerial(Year(Date()),Month(Date()),1) group by UserName order by  sum(Point) desc";
                // With default settings Weekday(Date()) is 1 on Sunday, so Date()-Weekday(Date())
                // is the Saturday before this week. Adding 1 gives this week's Sunday as the
                // exclusive bound, and subtracting 6 gives last week's Sunday. Example: on a
                // Wednesday (Weekday 4) the range is today-10 up to today-3.
                if (type == 1)
                    sqlstr = "select top " + num + " UserName, sum(Point) as sumpoint from user_point where   Createtime>=Date()-Weekday(Date())-6  and Createtime<Date()-Weekday(Date())+1 group by UserName order by  sum(Point) desc";
            }

            try
            {
                return Access.Access.GetList(sqlstr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="orderColumn">The order column.</param>
        /// <param name="orderType">if set to <c>true</c> [order type].</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(int num, string orderColumn, bool orderType)
        {
            // orderType true sorts descending and false ascending; orderColumn passes through
            // commFacade.CheckSqlStr before it is placed after Order By.
            string order = orderType ? " Order By " + commFacade.CheckSqlStr(orderColumn) + " Desc" : " Order By " + commFacade.CheckSqlStr(orderColumn) + " Asc";
            // Only non-deleted, non-admin users with AuditState exactly 1 qualify, at most num of
            // them through TOP.
            string sqlStr = "Select Top " + num + " * From [User_Mst] Where [IsDelete] = 0 And [IsAdmin] =0 And [AuditState]=1 " + order;
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                if (ds != null)
                {
                    // Clone copies the columns but no rows. If the result has at least num rows,
                    // the first num rows go into the clone and it is returned; otherwise the
                    // original table is returned. Example: num 5 with 5 rows gives a new 5-row
                    // table, num 0 gives an empty clone, and num 5 with 3 rows gives the original
                    // table.
                    DataTable dataTable = ds.Tables[0].Clone();
                    if (num <= ds.Tables[0].Rows.Count)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            dataTable.Rows.Add(ds.Tables[0].Rows[i].ItemArray);
                        }
                        return dataTable;
                    }
                    else
                        return ds.Tables[0];

                }
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
            finally
            {
                // Closes only when an exception skipped the inline Close in the try block.
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="num">The num.</param>
        /// <param name="orderColumn">The order column.</param>
        /// <param name="isintro">if set to <c>true</c> [isintro].</param>
        /// <param name="orderType">if set to <c>true</c> [order type].</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(int num, string orderColumn, bool isintro, bool orderType)
        {
            string order = orderType ? " Order By " + commFacade.CheckSqlStr(orderColumn) + " Desc" : " Order By " + commFacade.CheckSqlStr(orderColumn) + " Asc";
            // Unlike the three-argument overload, this accepts any AuditState other than 0 instead
            // of exactly 1; isintro additionally requires AdminIntro to be non-zero.
            string sqlStr = "Select Top " + num + " * From [User_Mst] Where [IsDelete] = 0 And [IsAdmin] =0 And [AuditState]<>0 " + order;
            if (isintro)
                sqlStr = "Select Top " + num + " * From [User_Mst] Where [IsDelete] = 0 And [IsAdmin] =0 And [AdminIntro]<>0 And [AuditState]<>0 " + order;

            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                if (ds != null)
                {
                    // Same trimming as the three-argument overload: the schema-only clone receives
                    // the first num rows when there are enough, otherwise the original table is
                    // returned.
                    DataTable dataTable = ds.Tables[0].Clone();
                    if (num <= ds.Tables[0].Rows.Count)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            dataTable.Rows.Add(ds.Tables[0].Rows[i].ItemArray);
                        }
                        return dataTable;
                    }
                    else
                        return ds.Tables[0];

                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

        /// <summary>
        /// Gets the user apps.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>A string.</returns>
        public static string GetUserApps(string username)
        {
            // An aggregate query without GROUP BY yields exactly one row, so Rows[0] exists.
            // apprise is NULL and acount is 0 when the user has no task_dare rows with tasktype 2
            // and auditstate of at least 2.
            string sqlStr = "select sum(apprise) as apprise,count(1) as acount from task_dare where tasktype=2 and auditstate>=2 and  [username] ='" + commFacade.CheckSqlStr(username) + "'";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {

                dataAccess.Open();
                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);
                dataAccess.Close();
                if (ds != null)
                {
                    // A NULL sum arrives as DBNull, whose ToString is empty. This test and the
                    // acount check send a user without matching tasks to the fixed 0.00% text
                    // before any division by zero can happen.
                    if (ds.Tables[0].Rows[0]["apprise"] != null && !ds.Tables[0].Rows[0]["apprise"].ToString().Equals("") && ds.Tables[0].Rows[0]["acount"].ToString() != "0")
                    {
                        float apprise;
                        float acount;
                        // The rate is the apprise sum divided by twice the row count, times 100.
                        // Example: an apprise sum of 5 over 5 rows gives 5 / 10 * 100 = 50,
                        // returned as 50% from float.ToString rather than in the two-decimal form
                        // of the fallback.
                        apprise = float.Parse(ds.Tables[0].Rows[0]["apprise"].ToString());
                        acount = float.Parse(ds.Tables[0].Rows[0]["acount"].ToString()) * 2;
                        return (apprise / acount * 100).ToString() + "%";
                    }
                    else
                    {
                        return "0.00%";
                    }

                }
                else
                    return "0.00%";
            }
            catch (Exception ex)
            {
                throw new Exception("读取User_Mst错误:" + ex.Message);
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

        /// <summary>
        /// Gets the entity by mail.
        /// </summary>
        /// <param name="mail">The mail.</param>
        /// <returns>The entity.</returns>
        public static User_Mst GetEntityByMail(string mail)
        {
            // Looks up by the mail column with a bound parameter. Like the other entity lookups,
            // it neither filters deleted rows nor checks that any row matched.
            string sqlStr = "Select * From [User_Mst] Where [mail] =@mail";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@mail", mail);
            try
            {
                User_Mst model = new User_Mst();
                model.MetaDataTable = Access.Access.GetList(sqlStr, paras);
                return model;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="topNum">The top num.</param>
        /// <param name="orderColumn">The order column.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(int topNum, string orderColumn)
        {
            // Returns all non-deleted, non-forbidden, non-admin users with AuditState 1, sorted
            // descending on orderColumn after CheckSqlStr.
            string sqlStr = "Select * From [User_Mst] Where [IsDelete] = 0 And [IsForbidden]=0 And [IsAdmin]=0 And [AuditState]=1 Order By " + commFacade.CheckSqlStr(orderColumn) + " desc";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

        /// <summary>
        /// Gets the entitya.
        /// </summary>
        /// <param name="gradeID">The grade ID.</param>
        /// <returns>The entity.</returns>
        public static User_Grade GetEntitya(int gradeID)
        {
            // Reads from User_Grade, not User_Mst, and returns a User_Grade. Its MetaDataTable is
            // the first result table, or is left unassigned if the DataSet is null.
            string sqlStr = "Select * From [User_Grade] Where [GradeID] = " + gradeID + "";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                User_Grade model = new User_Grade();
                if (ds != null)
                    model.MetaDataTable = ds.Tables[0];
                dataAccess.Close();
                return model;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }

        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="roleID">The role ID.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(string roleID)
        {
            // @RoleID is bound as a parameter, and users with any AuditState above 0 qualify.
            // GetListbyRole below applies no AuditState filter at all.
            string sqlStr = "Select * From [User_Mst] Where [IsDelete] = 0 And [RoleID] = @RoleID And [AuditState] > 0 ";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@RoleID", roleID);
            try
            {
                return Access.Access.GetList(sqlStr, paras);
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
        }

        /// <summary>
        /// Gets the listbyrole.
        /// </summary>
        /// <param name="roleID">The role ID.</param>
        /// <returns>A list by role.</returns>
        public static DataTable GetListbyRole(string roleID)
        {
            string sqlStr = "Select * From [User_Mst] Where [IsDelete] = 0 And [RoleID] = @RoleID";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@RoleID", roleID);
            try
            {
                return Access.Access.GetList(sqlStr, paras);
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>A list.</returns>
        public static DataTable GetList()
        {
            // Returns every non-deleted user regardless of the admin, forbidden or audit columns,
            // unpaged.
            string sqlStr = "Select * From [User_Mst] Where [IsDelete] = 0";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="nominater">The nominater.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(string nominater,int pagesize,int pageindex,out int recordcount)
        {
            // Only the empty string short-circuits, setting recordcount to 0 and returning null
            // without a query. Otherwise the page comes from user_mst keyed on RegTime. It is
            // limited to rows with IsDelete 0, IsForbidden 0 and AuditState 1 whose Nominater
            // equals the given value.
            if (nominater == "")
            {
                recordcount=0;
                return null;
            }
            return commFacade.GetRecordFromPage("[user_mst]", "RegTime", pagesize, pageindex, true, "IsDelete=0 and IsForbidden=0 and AuditState=1 and Nominater = '" + commFacade.CheckSqlStr(nominater) + "' ", out recordcount);
        }

        /// <summary>
        /// Gets the list by user name.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list by user name.</returns>
        public static DataTable GetListByUserName(string username, int pagesize, int pageindex, out int recordcount)
        {
            // The username is compared with LIKE but no % wildcards are added, so it matches whole
            // names unless the value itself carries LIKE wildcard characters. An empty username
            // lists every user passing the base filter.
            string sqlStr = " IsDelete=0 and IsForbidden=0 and AuditState=1 ";
            if (username != "")
            {
                sqlStr = sqlStr + " and username like '" + commFacade.CheckSqlStr(username) + "' ";
            }
            return commFacade.GetRecordFromPage("[user_mst]", "RegTime", pagesize, pageindex, true, sqlStr, out recordcount);
        }


        /// <summary>
        /// Counts the user.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The int.</returns>
        public static int countUser(int type)
        {
			// Maps type to a filter on non-deleted, non-admin users: -1 counts all of them, 0
			// counts AuditState 1, and 1 counts AuditState 0. Any other type returns 0 without
			// querying.
			if (type == -1)
				return commFacade.CountTableRows("User_mst", " IsDelete=0 and [IsAdmin] = 0 ");
			else if (type == 0)
				return commFacade.CountTableRows("User_mst", " IsDelete=0 and [IsAdmin] = 0 and AuditState=1");
			else if (type == 1)
				return commFacade.CountTableRows("User_mst", " IsDelete=0 and [IsAdmin] = 0 and AuditState=0");

			return 0;            
		}

        /// <summary>
        /// Counts the user by rule.
        /// </summary>
        /// <returns>A table.</returns>
        public static DataTable CountUserByRule()
        {
            // Passes RoleID as the column argument of a CountTableRows overload that returns a
            // DataTable. The usernames admin and system are excluded by name rather than through
            // IsAdmin.
            return commFacade.CountTableRows("User_mst", "RoleID", " IsDelete=0 and Username<>'admin' and Username<>'system' and AuditState=1");

        }

        /// <summary>
        /// Portals the search.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="signkey">The signkey.</param>
        /// <param name="adminintro">if set to <c>true</c> [adminintro].</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A table.</returns>
        public static DataTable PortalSearch(string username, string signkey, bool adminintro, int pagesize, int pageindex, out int recordcount)
        {
            // The base filter keeps non-deleted, non-forbidden, non-admin users with AuditState 1.
            // adminintro adds AdminIntro=1. Non-empty username and signkey each add a substring
            // LIKE on username and remark, so supplying both requires both to match.
            string sqlStr = " IsDelete=0 and IsForbidden=0 and IsAdmin=0 and AuditState=1 ";
            if (adminintro == true)
            {
                sqlStr += " and [AdminIntro]=1 ";
            }
            if (username != null && username != "")
            {
                sqlStr = sqlStr + " and username like '%" + commFacade.CheckSqlStr(username) + "%' ";
            }
            if (signkey != null && signkey != "")
            {
                sqlStr = sqlStr + " and remark like '%" + commFacade.CheckSqlStr(signkey) + "%' ";
            }
            // GetRecordFromPage2 receives UserID as the key, and the sort text puts higher EPoint
            // first with UserID as the secondary key.
            return commFacade.GetRecordFromPage2(" [user_mst] ", "UserID", "EPoint Desc,UserID ", pagesize, pageindex, true, sqlStr, out recordcount);
        }

        /// <summary>
        /// Portals the search.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="signkey">The signkey.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A table.</returns>
        public static DataTable PortalSearch(string username, string signkey, int pagesize, int pageindex, out int recordcount)
        {
            // Runs the same search without the AdminIntro filter.
            return PortalSearch(username, signkey, false, pagesize, pageindex, out recordcount);
        }

        /// <summary>
        /// Gets the entity by reg code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>The entity.</returns>
        public static User_Mst GetEntityByRegCode(string code)
        {
            // Matches the code against the ClassBelong column, only among rows with AuditState 0.
            string sqlStr = "Select * From [User_Mst] Where [ClassBelong] = '" + commFacade.CheckSqlStr(code) + "' and AuditState=0";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);
                User_Mst muser = new User_Mst();
                // The first result table becomes the entity even when it is empty; a null DataSet
                // leaves MetaDataTable unassigned.
                if (ds != null)
                    muser.MetaDataTable = ds.Tables[0];
                dataAccess.Close();
               
                return muser;
            }
            catch
            {
                throw new Exception("读取User_Mst错误");
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

    }

}
