/*
 * Writes, updates and deletes rows of the IAskApp table through Access.Access using named
 * parameters, one call per operation with nothing shared between instances. On insert, the key
 * comes from CreateID and the client IP from the current HTTP request, not from the entity. Any
 * failure is logged with its SQL through LogRul and replaced by one generic exception.
 */
using System;
using Minedor.Access;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	public class IAskAppRul
	{
		public IAskAppRul()
		{
		}

		/// <summary>
		/// The new AppID comes from CreateID.GetIntID and obj.AppID is ignored. UserIP is read from
		/// the current request, so this needs a live HttpContext. Parameters are added in the order
		/// their placeholders appear in the SQL.
		/// </summary>
		public bool InsertEntity(IAskApp obj)
		{
            int newID = CreateID.GetIntID("IAskApp", "AppID");            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@AppID", newID);            colParas.Add("@UserName", obj.UserName);            colParas.Add("@AppTime", obj.AppTime);            colParas.Add("@IAskContentID", obj.IAskContentID);            colParas.Add("@AppContent", obj.AppContent);            colParas.Add("@AppType", obj.AppType);
            colParas.Add("@UserIP", System.Web.HttpContext.Current.Request.UserHostAddress);
            
            string sql="Insert Into [IAskApp] ( [AppID], [UserName], [AppTime], [IAskContentID], [AppContent], [AppType],[UserIP]) Values(@AppID, @UserName, @AppTime, @IAskContentID, @AppContent, @AppType,@UserIP)";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                // The original error and the SQL text go to the log at level 7, and callers see
                // only the generic message.
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAskApp出错");
            }
		}

		public bool UpdateEntity(IAskApp obj)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@UserName", obj.UserName);            colParas.Add("@AppTime", obj.AppTime);            colParas.Add("@IAskContentID", obj.IAskContentID);            colParas.Add("@AppContent", obj.AppContent);            colParas.Add("@AppType", obj.AppType);            colParas.Add("@UserIP", obj.UserIP);            colParas.Add("@AppID", obj.AppID);
            string sql="Update [IAskApp] Set [UserName]=@UserName, [AppTime]=@AppTime, [IAskContentID]=@IAskContentID, [AppContent]=@AppContent, [AppType]=@AppType,[UserIP]=@UserIP Where [AppID]=@AppID";
            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAskApp出错");
            }
		}

		/// <summary>
		/// Deletes by key alone, and its failures are handled the same way as insert's.
		/// </summary>
		public bool DeleteEntity(int AppID)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@AppID", AppID);
            string sql="Delete From [IAskApp] Where [AppID] =@AppID";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAskApp出错");
            }
		}
	}
}
