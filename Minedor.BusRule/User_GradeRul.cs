/*
 * Inserts, updates and deletes User_Grade rows, each holding a name, a point value and a sign
 * picture, using parameterized SQL run through a new Minedor.Access.Access instance per call.
 * InsertEntity asks CreateID for the next integer key. Every failure is logged with its SQL
 * through LogRul before a new Exception with a fixed message is thrown.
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

namespace Minedor.BusRule
{
    /// <summary>
    ///User_GradeRul 的摘要说明
    /// </summary>
    public class User_GradeRul
    {
        public User_GradeRul()
        {
           
        }
        /// <summary>
        /// 添加
        /// </summary>  
        /// <param name="obj"></param>
        public bool InsertEntity( User_Grade  obj)
        {
            
            // The generated GradeID is only sent as a parameter and is not copied onto obj, so
            // callers cannot read the new key from it.
            int id = CreateID.GetIntID("User_Grade","GradeID");

            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@GradeID",id);
            pc.Add("@Name",obj.Name);
            pc.Add("@Point",obj.Point);
            pc.Add("@SignPic",obj.SignPic);

            string strSQL = "Insert Into [User_Grade] ( [GradeID], [Name], [Point], [SignPic] ) Values(@GradeID,@Name,@Point,@SignPic )";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                // Returns ExecuteSql's result unchanged; errors are handled in the catch.
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                // Only this log entry keeps the original error and SQL, because the thrown
                // exception carries just the fixed text.
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作User_Grade出错");
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        public bool UpdateEntity( User_Grade  obj)
        {
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@Name",obj.Name);
            pc.Add("@Point",obj.Point);
            pc.Add("@SignPic",obj.SignPic);
            pc.Add("@GradeID",obj.GradeID);
            
            // Name, Point and SignPic are all overwritten, so obj must hold current values for
            // each of them.
            string strSQL = "Update [User_Grade] Set [Name]=@Name, [Point]=@Point, [SignPic]=@SignPic Where [GradeID]=@GradeID";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作User_Grade出错");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="gradeID"></param>
        public bool DeleteEntity(int gradeID)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@GradeID",gradeID);

            // Removes the grade by its integer key only.
            string strSQL = "Delete From [User_Grade] Where [GradeID] =@GradeID";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作User_Grade出错");
            }
        }

    }
}
