/*
 * Inserts, renames and deletes rows of Shop_ptype, the table of type IDs and names, with
 * parameterized SQL run through a new Minedor.Access.Access instance per call. InsertEntity draws
 * the key from CreateID. Each failure is logged with its SQL through LogRul, then replaced by an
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


namespace Minedor.BusRule
{
    /// <summary>
    ///Shop_ptypeRul 的摘要说明
    /// </summary>
    public class Shop_ptypeRul
    {
        public Shop_ptypeRul()
        {
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertEntity( Shop_ptype obj)
        {
            // The generated ptypeid is not written back onto obj, so callers cannot read the new
            // key from obj.
            string id = CreateID.GetStringID("Shop_ptype","ptypeid",6);
            
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@ptypeid",id);
            pc.Add("@ptypename",obj.Ptypename);

            string strSQL = "Insert Into [Shop_ptype] ( [ptypeid], [ptypename] ) Values( @ptypeid,@ptypename ) ";

            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                // Callers see only this fixed text; the original error and its SQL are kept in the
                // log.
                throw new Exception("操作Shop_ptype表出错");
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        public bool UpdateEntity(Shop_ptype obj)
        {
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@ptypename",obj.Ptypename);
            pc.Add("@ptypeid",obj.Ptypeid);

            // Only the name column changes; the key identifies the row and is never rewritten.
            string strSQL = "Update [Shop_ptype] Set [ptypename]=@ptypename Where  [ptypeid]=@ptypeid ";

            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Shop_ptype表出错");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="typeid"></param>
        public bool DeleteEntity(string  typeid)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@ptypeid",typeid);

            // Deletes by ptypeid and returns ExecuteSql's result as is.
            string strSQL = "Delete From [Shop_ptype] Where [ptypeid]=@ptypeid ";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Shop_ptype表出错");
            }
        }

    }
}
