/*
 * Inserts, updates and deletes rows of the Article_Cat table using parameterized SQL run through a
 * new Minedor.Access.Access instance per call. InsertEntity gets the next key from CreateID. Every
 * method logs the database error together with its SQL text through LogRul, then throws a new
 * Exception with a fixed message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Websharp.Data;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.Access;

namespace Minedor.BusRule
{
    /// <summary>
    ///Article_CatRul 的摘要说明
    /// </summary>
    public class Article_CatRul
    {
        public Article_CatRul()
        {
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertEntity( Article_Cat  obj)
        {
            
            // The generated key is only sent as a parameter and is not copied onto obj, so callers
            // cannot read the new ArtCatID from obj after the call.
            string id = CreateID.GetStringID("Article_Cat","ArtCatID",6);

            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@ArtCatID",id);
            pc.Add("@ArtCatName",obj.ArtCatName);
            pc.Add("@ParentID",obj.ParentID);
            pc.Add("@IsLock",obj.IsLock);

            string strSQL = "Insert Into [Article_Cat] ( [ArtCatID], [ArtCatName], [ParentID], [IsLock] ) Values( @ArtCatID,@ArtCatName,@ParentID,@IsLock)";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                // Returns ExecuteSql's result unchanged; a database error goes to the catch
                // instead.
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                // The original exception is not attached to the one thrown below, so its message
                // and the SQL text survive only in this log entry.
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Article_Cat表出错");
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        public bool UpdateEntity( Article_Cat  obj)
        {
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@ArtCatName",obj.ArtCatName);
            pc.Add("@ParentID",obj.ParentID);
            pc.Add("@IsLock",obj.IsLock);
            // The key is added last, after the SET values; each name added here must match an @
            // placeholder in the statement.
            pc.Add("@ArtCatID",obj.ArtCatID);

            string strSQL = "Update [Article_Cat] Set [ArtCatName]=@ArtCatName, [ParentID]=@ParentID, [IsLock]=@IsLock Where  [ArtCatID]=@ArtCatID";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Article_Cat表出错");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool DeleteEntity(string  artCatID)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@ArtCatID",artCatID);

            // Removes the row by ArtCatID alone; rows whose ParentID holds this ID are not touched
            // by this statement.
            string strSQL = "Delete From [Article_Cat] Where [ArtCatID] =@ArtCatID";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Article_Cat表出错");
            }
        }
    }
}
