/*
 * Writes orders to Shop_porder. InsertEntity builds a date-prefixed order ID and stores it back on
 * the entity, and UpdateEntity rewrites every column by ID. DeleteEntity only sets delflag to 1,
 * while DeleteEntityPhy removes the row. add runs InsertEntity and then updates Shop_pordertail to
 * link the user's open detail rows to the new order, which relies on InsertEntity having already
 * written Porderid onto obj. Each statement runs on a new Access instance, and failures are logged
 * with their SQL before a new Exception is thrown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;
using Minedor.Access;

namespace Minedor.BusRule
{
    /// <summary>
    ///Shop_porderRul 的摘要说明
    /// </summary>
    public class Shop_porderRul
    {
        public Shop_porderRul()
        {
           
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertEntity(Shop_porder obj)
        {
            // CreateID supplies the part after the date. The next line prepends the current date
            // as yyyyMMdd, which is eight digits, so the stored ID is that date followed by the
            // generated text.
            string id = CreateID.GetStringTimeID("Shop_porder", "porderid", 12);
            id = System.DateTime.Now.ToString("yyyyMMdd") + id;
            // The ID is written back before the insert so that add can read it from obj once this
            // method returns.
            obj.Porderid = id;
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@porderid",obj.Porderid);
            pc.Add("@username",obj.Username);
            pc.Add("@tel",obj.Tel);
            pc.Add("@address",obj.Address);
            pc.Add("@postcode",obj.Postcode);
            pc.Add("@comment",obj.Comment);
            pc.Add("@IsneedTick",obj.IsneedTick);
            pc.Add("@tickcontent",obj.Tickcontent);
            pc.Add("@realname",obj.Realname);
            pc.Add("@sendtype",obj.Sendtype);
            pc.Add("@sendmoney",obj.Sendmoney);
            pc.Add("@pointsum",obj.Pointsum);
            pc.Add("@moneysum",obj.Moneysum);
            pc.Add("@orderstate",obj.Orderstate);
            // Addtime, Delflag and Deltime are taken from obj as given; nothing in this method
            // sets default values for them.
            pc.Add("@addtime",obj.Addtime);
            pc.Add("@delflag",obj.Delflag);
            pc.Add("@deltime",obj.Deltime);

            string strSQL = "Insert Into [Shop_porder] ( [porderid], [username],[tel],[address],[postcode],[comment],[IsneedTick],[tickcontent],[realname],[sendtype],[sendmoney],[pointsum],[moneysum],[orderstate],[addtime],[delflag],[deltime] ) Values(@porderid, @username,@tel,@address,@postcode,@comment,@IsneedTick,@tickcontent,@realname,@sendtype,@sendmoney,@pointsum,@moneysum,@orderstate,@addtime,@delflag,@deltime ) ";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception(strSQL);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        public bool UpdateEntity( Shop_porder  obj)
        {
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@username",obj.Username);
            pc.Add("@tel",obj.Tel);
            pc.Add("@address",obj.Address);
            pc.Add("@postcode",obj.Postcode);
            pc.Add("@comment",obj.Comment);
            pc.Add("@IsneedTick",obj.IsneedTick);
            pc.Add("@tickcontent",obj.Tickcontent);
            pc.Add("@realname",obj.Realname);
            pc.Add("@sendtype",obj.Sendtype);
            pc.Add("@sendmoney",obj.Sendmoney);
            pc.Add("@pointsum",obj.Pointsum);
            pc.Add("@moneysum",obj.Moneysum);
            pc.Add("@orderstate",obj.Orderstate);
            pc.Add("@addtime",obj.Addtime);
            pc.Add("@delflag",obj.Delflag);
            pc.Add("@deltime",obj.Deltime);
            // Every column, including addtime, delflag and deltime, is overwritten from obj, so
            // obj must be fully loaded before it is saved; the key goes last for the WHERE clause.
            pc.Add("@porderid",obj.Porderid);

            string strSQL = "Update [Shop_porder] Set [username]=@username,[tel]=@tel,[address]=@address,[postcode]=@postcode,[comment]=@comment,[IsneedTick]=@IsneedTick,[tickcontent]=@tickcontent,[realname]=@realname,[sendtype]=@sendtype,[sendmoney]=@sendmoney,[pointsum]=@pointsum,[moneysum]=@moneysum,orderstate=@orderstate,[addtime]=@addtime,[delflag]=@delflag,[deltime]=@deltime Where [porderid]=@porderid ";
            
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Shop_porder表出错");
            }
        }

        /// <summary>
        /// When InsertEntity returns false, add returns false and leaves detail rows untouched; an
        /// exception from InsertEntity passes through unchanged.
        /// </summary>
        public bool add(Shop_porder obj)
        {
            if (InsertEntity(obj))
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@porderid", obj.Porderid);
                pc.Add("@username", obj.Username);

                // Moves the user's live detail rows (delflag 0) from state 0 to state 1 and stamps
                // them with the new porderid. For example, if a user has rows in states 0, 0 and
                // 1, the two rows in state 0 join this order and the other keeps its old link.
                string strSQL = "update [Shop_pordertail] set pdetailstate=1,[porderid]=@porderid where delflag=0 and  username=@username and pdetailstate=0";
                try
                {
                    Minedor.Access.Access a = new Minedor.Access.Access();
                    // add reports this update's ExecuteSql result, not the insert's.
                    return a.ExecuteSql(strSQL, pc);
                }
                catch (Exception ex)
                {
                    LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                    throw new Exception("操作Shop_porder表出错");
                }
            }
            else

                return false;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="pid"></param>
        public bool DeleteEntityPhy(string pid)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@porderid", pid);
            // The 1=1 adds no condition, so the row is removed by porderid alone, whatever its
            // delflag is.
            string strSQL = "Delete From [Shop_porder] Where 1=1 And [porderid]=@porderid ";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL, pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Pgoods表出错");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="pid"></param>
        public bool DeleteEntity(string   pid)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@porderid",pid);
            // This is a soft delete: the row stays and only delflag becomes 1, and deltime is not
            // set by this statement.
            string strSQL = "update [Shop_porder] set [delflag]=1 Where  [porderid]=@porderid "; 
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作Shop_porder表出错");
            }
        }
    }
}
