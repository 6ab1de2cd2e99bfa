/*
 * Writes User_Lod rows: an insert with a generated integer ID, an update by ID, and a hard delete.
 * Every method builds named parameters, runs one parameterised statement on a new Access.Access
 * instance and returns ExecuteSql's result. No state is shared between calls. A database failure
 * is logged with the SQL text through LogRul.WriteLog and rethrown as a new Exception with a fixed
 * message, so the original detail is kept only in the log.
 */
using System;
using Minedor.Access;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	public class User_LodRul
	{
		public User_LodRul()
		{
		}

		public bool InsertEntity(User_Lod obj)
		{
            // The new ID from CreateID.GetIntID is only passed as @ID and obj.ID is not set, so
            // the caller cannot read the key from obj after the insert. LodedExplain is not in the
            // column list, so it starts with the table's default for that column.
            int newID = CreateID.GetIntID("User_Lod", "ID");            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@ID", newID);            colParas.Add("@Username", obj.Username);            colParas.Add("@UsernameLoded", obj.UsernameLoded);            colParas.Add("@Title", obj.Title);            colParas.Add("@Content", obj.Content);            colParas.Add("@CreateTime", obj.CreateTime);            colParas.Add("@AuditState", obj.AuditState);            colParas.Add("@AuditRemark", obj.AuditRemark);            colParas.Add("@AuditTime", obj.AuditTime);            colParas.Add("@IsDelete", obj.IsDelete);            colParas.Add("@DeleteTime", obj.DeleteTime);
            string sql = "Insert Into [User_Lod] ( [ID], [Username], [UsernameLoded], [Title], [Content], [CreateTime], [AuditState], [AuditRemark], [AuditTime], [IsDelete], [DeleteTime] ) Values(@ID, @Username, @UsernameLoded, @Title, @Content, @CreateTime, @AuditState, @AuditRemark, @AuditTime, @IsDelete, @DeleteTime )";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作User_Lod出错");
            }
		}

		/// <summary>
		/// Updates every column except CreateTime, which keeps its inserted value, and writes
		/// LodedExplain, which InsertEntity does not set. Fields left unset on obj overwrite the
		/// stored values.
		/// </summary>
		public bool UpdateEntity(User_Lod obj)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@Username", obj.Username);            colParas.Add("@UsernameLoded", obj.UsernameLoded);            colParas.Add("@Title", obj.Title);            colParas.Add("@Content", obj.Content);            colParas.Add("@AuditState", obj.AuditState);            colParas.Add("@AuditRemark", obj.AuditRemark);            colParas.Add("@AuditTime", obj.AuditTime);            colParas.Add("@IsDelete", obj.IsDelete);            colParas.Add("@DeleteTime", obj.DeleteTime);            colParas.Add("@LodedExplain", obj.LodedExplain);            colParas.Add("@ID", obj.ID);
            string sql="Update [User_Lod] Set [Username]=@Username, [UsernameLoded]=@UsernameLoded, [Title]=@Title, [Content]=@Content,[AuditState]=@AuditState, [AuditRemark]=@AuditRemark, [AuditTime]=@AuditTime, [IsDelete]=@IsDelete, [DeleteTime]=@DeleteTime ,[LodedExplain]=@LodedExplain Where  [ID]=@ID";
            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作User_Lod出错");
            }
		}

		/// <summary>
		/// Deletes the row by ID for good. The IsDelete and DeleteTime columns are not touched
		/// here; only UpdateEntity writes them.
		/// </summary>
		public bool DeleteEntity(int ID)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@ID", ID);
            string sql="Delete From [User_Lod] Where [ID] =@ID";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作User_Lod出错");
            }
		}
	}
}
