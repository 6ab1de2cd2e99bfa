/*
 * Reads Shop_pordertail rows: single rows by pdetailid or by username plus pgoodsid, and lists
 * with point and money totals. Rows in pdetailstate 0 are looked up by username, and rows in any
 * other state by porderid; the list and username lookups skip rows with a nonzero delflag. Methods
 * that create their own DataAccess run all their queries on one opened connection, close it on
 * success, and close it again in finally if an exception left it open.
 */
using System;
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;


namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //积分订单表
	public class Shop_pordertailFac
	{
        /// <summary>
        /// 获取Shop_pordertail实体
        /// </summary>
        /// <param name="pdetailid">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.Shop_pordertail GetEntity(int pdetailid)
        {
            // pdetailid is an int, so its digits are joined into the SQL text.
            string sql ="Select * From [Shop_pordertail] Where [pdetailid] = " + pdetailid + "";
            try
            {
                Minedor.Entity.Shop_pordertail Entity = new Minedor.Entity.Shop_pordertail();
                Entity.MetaDataTable = Access.GetList(sql);
                return Entity;
            }
            catch
            {
                throw new Exception("读取Shop_pordertail错误");
            }
            
        }



        public static Minedor.Entity.Shop_pordertail GetEntity(string username,string pgoodsid)
        {
            // This matches only the row for this username and pgoodsid that is still in
            // pdetailstate 0 with delflag 0. Both strings first pass through CheckSqlStr, which
            // replaces punctuation with spaces.
            string sql ="Select * From [Shop_pordertail] Where [username] = '" + commFacade.CheckSqlStr(username) + "' and pgoodsid='" + commFacade.CheckSqlStr(pgoodsid) + "' and pdetailstate=0 and delflag=0";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                Minedor.Entity.Shop_pordertail entity = new Minedor.Entity.Shop_pordertail();
                // A null DataSet leaves the entity without a table; otherwise its first table is
                // assigned.
                if(ds!=null) entity.MetaDataTable=ds.Tables[0];
                dba.Close();
                return entity;
            }
            catch
            {
                throw new Exception("读取Pordertail错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }

        public static System.Data.DataTable GetList(string porderid,out float allprice,out int allpoint)
        {
            // Each row gets sumpoint = point*num and sumprice = money*num, and the two sum queries
            // total the same products under the same filter, so the out values equal the column
            // sums. For example, rows (point 5, num 2) and (point 10, num 1) give sumpoint 10 and
            // 10, and allpoint is 20.
            string sql ="Select *,(point*num) as sumpoint ,(money*num) as sumprice From [Shop_pordertail] where delflag=0 and  porderid='"+commFacade.CheckSqlStr(porderid)+"' and pdetailstate<>0";
            string sqlpoint="select sum(point*num) From [Shop_pordertail] where delflag=0 and  porderid='"+commFacade.CheckSqlStr(porderid)+"' and pdetailstate<>0";
            string sqlprice="select sum(money*num) From [Shop_pordertail] where delflag=0 and  porderid='"+commFacade.CheckSqlStr(porderid)+"' and pdetailstate<>0";
            // Both totals start at 0 so they stay 0 when a sum query yields no value.
            allprice=0;allpoint=0;
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                object allpoints = dba.ExecuteScalar(System.Data.CommandType.Text,sqlpoint);
                // With no matching rows SUM yields a database null whose text is empty, so the
                // check keeps allpoint at 0 instead of parsing "".
                if(allpoints!=null && allpoints.ToString()!="") allpoint=int.Parse(allpoints.ToString());
                object allmoney = dba.ExecuteScalar(System.Data.CommandType.Text,sqlprice);
                if(allmoney!=null && allmoney.ToString()!="") allprice=float.Parse(allmoney.ToString());
                dba.Close();
                // The detail rows are returned only after both totals have been read on the same
                // open connection.
                if(ds!=null) return ds.Tables[0];
                return null;
            }
            catch(Exception x)
            {
                throw new Exception("读取Shop_pordertail错误"+x.Message);
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }

        public static System.Data.DataTable GetList(string orderid)
        {
            // Uses the same filter as the totals overload, but binds the order id as @porderid and
            // adds no product columns or totals.
            string sql ="Select * From [Shop_pordertail] where delflag=0 and  porderid=@porderid and pdetailstate<>0";
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@porderid",orderid);

            try
            {
                return Access.GetList(sql,pc);
            }
            catch
            {
                throw new Exception("读取Shop_pordertail错误");
            }
        }

        public static System.Data.DataTable GetCatList(string username,out float allprice,out int allpoint)
        {
            // Mirrors the porderid overload, but is keyed on username and restricted to
            // pdetailstate 0, with the same sumpoint and sumprice columns and the same handling of
            // empty sums.
            string sql ="Select *,(point*num) as sumpoint ,(money*num) as sumprice From [Shop_pordertail] where delflag=0 and  username='"+commFacade.CheckSqlStr(username)+"' and pdetailstate=0";
            string sqlpoint="select sum(point*num) From [Shop_pordertail] where delflag=0 and  username='"+commFacade.CheckSqlStr(username)+"' and pdetailstate=0";
            string sqlprice="select sum(money*num) From [Shop_pordertail] where delflag=0 and  username='"+commFacade.CheckSqlStr(username)+"' and pdetailstate=0";
            allprice=0;allpoint=0;
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                object allpoints = dba.ExecuteScalar(System.Data.CommandType.Text,sqlpoint);
                if(allpoints!=null && allpoints.ToString()!="") allpoint=int.Parse(allpoints.ToString());
                object allmoney = dba.ExecuteScalar(System.Data.CommandType.Text,sqlprice);
                if(allmoney!=null && allmoney.ToString()!="") allprice=float.Parse(allmoney.ToString());
                dba.Close();
                if(ds!=null) return ds.Tables[0];
                return null;
            }
            catch(Exception x)
            {
                throw new Exception("读取Shop_pordertail错误"+x.Message);
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }
    }
}
