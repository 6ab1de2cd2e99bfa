/*
 * Provides write operations on the IAskContent table: insert, full-row update, hard delete, soft
 * delete and setting IsTitle. Each method builds a QueryParameterCollection of named parameters
 * and pairs it with a fixed parameterised SQL string. It passes both to a new Access.Access
 * instance created for that call and returns whatever ExecuteSql returns. No state is kept between
 * calls, so the methods can be called in any order. On a database failure each method writes the
 * error message and the SQL text through LogRul.WriteLog and then throws.
 */
using System;
using Minedor.Access;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	public class IAskContentRul
	{
		public IAskContentRul()
		{
		}

		/// <summary>
		/// Assigns a new key before inserting and writes it into obj.AskContentID so the caller can
		/// read it afterwards. The key is set on obj even if the insert then fails.
		/// </summary>
		public bool InsertEntity(IAskContent obj)
		{
            string newID = CreateID.getlongTimeid();
            // UserIP is taken from the current HTTP request rather than from obj.UserIP, so this
            // method needs HttpContext.Current to be available. All parameters are added before
            // the try block, so a failure while building them is not logged by the catch below.
            // The column list and the Values list must stay in the same order when a field is
            // added.
            obj.AskContentID = newID;            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@AskContentID", obj.AskContentID);            colParas.Add("@UserName", obj.UserName);            colParas.Add("@AskTime", obj.AskTime);            colParas.Add("@AskTitle", obj.AskTitle);            colParas.Add("@AskContent", obj.AskContent);            colParas.Add("@AskState", obj.AskState);            colParas.Add("@LastUpdate", obj.LastUpdate);            colParas.Add("@DelFlag", obj.DelFlag);            colParas.Add("@DelTime", obj.DelTime);            colParas.Add("@AskIntegral", obj.AskIntegral);            colParas.Add("@ViewCount", obj.ViewCount);            colParas.Add("@AskClass", obj.AskClass);            colParas.Add("@IsTitle", obj.IsTitle);            colParas.Add("@Comment", obj.Comment);            colParas.Add("@IsOverClose", obj.IsOverClose);            colParas.Add("@VoteYes", obj.VoteYes);            colParas.Add("@VoteNo", obj.VoteNo);            colParas.Add("@BestAnswer", obj.BestAnswer);            colParas.Add("@AnswerUserName", obj.AnswerUserName);            colParas.Add("@PowerUserName", obj.PowerUserName);            colParas.Add("@UserIP", System.Web.HttpContext.Current.Request.UserHostAddress);            colParas.Add("@BestAnswerIP", obj.BestAnswerIP);            colParas.Add("@IsSendMail", obj.IsSendMail);            string sql="Insert Into [IAskContent] ( [AskContentID], [UserName], [AskTime], [AskTitle],[AskContent],[AskState],[LastUpdate],[DelFlag],[DelTime],[AskIntegral],[ViewCount],[AskClass] ,[IsTitle],[Comment],[IsOverClose],[VoteYes],[VoteNo],[BestAnswer],[AnswerUserName],[PowerUserName],[UserIP],[BestAnswerIP],[IsSendMail]) Values( @AskContentID, @UserName, @AskTime, @AskTitle,@AskContent,@AskState,@LastUpdate,@DelFlag,@DelTime,@AskIntegral,@ViewCount,@AskClass ,@IsTitle,@Comment,@IsOverClose,@VoteYes,@VoteNo,@BestAnswer,@AnswerUserName,@PowerUserName,@UserIP,@BestAnswerIP,@IsSendMail)";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                // Rethrows the caught exception object itself, whereas the other methods replace
                // it with a generic message, so callers of InsertEntity see the database error.
                throw (err);
            }
		}

		/// <summary>
		/// Overwrites every column except the key with obj's values, so obj must be fully loaded
		/// first; any property left at its default replaces the stored value. Here UserIP comes
		/// from obj, not from the request.
		/// </summary>
		public bool UpdateEntity(IAskContent obj)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@UserName", obj.UserName);            colParas.Add("@AskTime", obj.AskTime);            colParas.Add("@AskTitle", obj.AskTitle);            colParas.Add("@AskContent", obj.AskContent);            colParas.Add("@AskState", obj.AskState);            colParas.Add("@LastUpdate", obj.LastUpdate);            colParas.Add("@DelFlag", obj.DelFlag);            colParas.Add("@DelTime", obj.DelTime);            colParas.Add("@AskIntegral", obj.AskIntegral);            colParas.Add("@ViewCount", obj.ViewCount);            colParas.Add("@AskClass", obj.AskClass);            colParas.Add("@IsTitle", obj.IsTitle);            colParas.Add("@Comment", obj.Comment);            colParas.Add("@IsOverClose", obj.IsOverClose);            colParas.Add("@VoteYes", obj.VoteYes);            colParas.Add("@VoteNo", obj.VoteNo);            colParas.Add("@BestAnswer", obj.BestAnswer);            colParas.Add("@AnswerUserName", obj.AnswerUserName);            colParas.Add("@PowerUserName", obj.PowerUserName);            colParas.Add("@UserIP", obj.UserIP);            colParas.Add("@BestAnswerIP", obj.BestAnswerIP);            colParas.Add("@IsSendMail", obj.IsSendMail);            colParas.Add("@AskContentID", obj.AskContentID);
            // @AskContentID is added last, matching its place in the Where clause after all the
            // Set parameters.
            string sql="Update [IAskContent] Set [UserName]=@UserName, [AskTime]=@AskTime, [AskTitle]=@AskTitle, [AskContent]=@AskContent,[AskState]=@AskState,[LastUpdate]=@LastUpdate,[DelFlag]=@DelFlag,[DelTime]=@DelTime,[AskIntegral]=@AskIntegral,[ViewCount]=@ViewCount,[AskClass]=@AskClass,[IsTitle]=@IsTitle,[Comment]=@Comment,[IsOverClose]=@IsOverClose,[VoteYes]=@VoteYes,[VoteNo]=@VoteNo,[BestAnswer]=@BestAnswer,[AnswerUserName]=@AnswerUserName,[PowerUserName]=@PowerUserName,[UserIP]=@UserIP,[BestAnswerIP]=@BestAnswerIP,[IsSendMail]=@IsSendMail Where [AskContentID]=@AskContentID";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                // The caught exception is replaced by one with a fixed message, so its detail
                // survives only in the log entry written above.
                throw new Exception("操作IAskContent出错");
            }
		}

		/// <summary>
		/// Removes the row permanently, unlike DeleteEntityRule, which keeps the row and only marks
		/// it deleted.
		/// </summary>
		public bool DeleteEntity(string AskContentID)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@AskContentID", AskContentID);
            string sql="Delete From [IAskContent] Where [AskContentID] =@AskContentID";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAskContent出错");
            }
		}
         /// <summary>
         /// Soft delete: sets DelFlag to 1 and DelTime to the web server's current local time and
         /// leaves all other columns intact. The time comes from DateTime.Now here, not from the
         /// database clock.
         /// </summary>
         public bool DeleteEntityRule(string AskContentID)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@DelTime", DateTime.Now);            colParas.Add("@AskContentID", AskContentID);
            string sql="Update [IAskContent] set DelFlag=1 ,DelTime=@DelTime Where [AskContentID] =@AskContentID";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAskContent出错");
            }
		}
         /// <summary>
         /// Sets only IsTitle to 1 for the given row. Clearing it again takes a call to
         /// UpdateEntity with a fully loaded object.
         /// </summary>
         public bool AdminIntro(string AskContentID)
         {           QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@AskContentID", AskContentID);
            string sql = "Update [IAskContent] set IsTitle=1  Where [AskContentID] =@AskContentID";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql, colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message + "SQL:" + sql, 7);
                throw new Exception("操作IAskContent出错");
            }	
         
         }
	}
}
