/*
 * Reads the User_Grade table, where each row carries a Point threshold, a Name and a SignPic.
 * Besides lookup by GradeID and a list sorted by Point, three methods map a point total to a grade
 * by taking the row with the largest Point not above it, and return its name, an HTML label or the
 * entity. Every method creates its own DataAccess, closes it after use and closes it again in
 * finally if an exception interrupted.
 */
using System;
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //会员等级业务逻辑层
	public class User_GradeFac
	{
        /// <summary>
        /// 获取User_Grade实体
        /// </summary>
        /// <param name="gradeID">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.User_Grade GetEntity(int gradeID)
        {
            // gradeID is an int, so its digits go straight into the SQL text.
            string sql ="Select * From [User_Grade] Where [GradeID] = " + gradeID + "";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                Minedor.Entity.User_Grade entity = new Minedor.Entity.User_Grade();
                // Only a non-null DataSet hands its first table to the entity; otherwise the
                // entity is returned without one.
                if(ds!=null) entity.MetaDataTable=ds.Tables[0];
                dba.Close();
                return entity;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }

        /// <summary>
        /// 获取User_Grade列表
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetList()
        {
            // Ascending Point puts the lowest threshold first.
            string sql ="Select * From [User_Grade] order by Point";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                dba.Close();
                if(ds!=null) return ds.Tables[0];
                return null;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }
        public static string GetUserGrade(int point)
        {
            string mytips;
            // Filtering on Point<=point and sorting descending picks the highest grade reached;
            // with thresholds 0, 100 and 500, a point value of 250 selects the 100 row. A point
            // value below every threshold matches nothing, so ExecuteScalar gives null and the
            // method returns "".
            string strSQL = "Select top 1 [Name] From [User_Grade] where Point<="+point.ToString()+"  order by Point desc";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                object  re = dba.ExecuteScalar(System.Data.CommandType.Text,strSQL);
                dba.Close();
                if(re==null)  mytips="";else mytips = re.ToString();
                return mytips;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }

        public static string GetUserGradePic(int point)
        {
            string PicTitle;
            // Uses the same selection rule as GetUserGrade, but reads the whole row so that
            // SignPic and Name are both available.
            string strSQL = "Select top 1 * From [User_Grade] where Point<="+point.ToString()+"  order by Point desc";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet  ds = dba.ExecuteDataset(System.Data.CommandType.Text,strSQL);
                Minedor.Entity.User_Grade mygrade = new Minedor.Entity.User_Grade();
                if(ds!=null)
                {
                    mygrade.MetaDataTable = ds.Tables[0];
                    // A non-blank SignPic yields an img tag with SignPic as src and Name as alt,
                    // such as "<img src='g1.gif' alt='A'/>"; otherwise the bare Name is returned.
                    if(mygrade.SignPic!=null && mygrade.SignPic.Trim()!="")
                        PicTitle = string.Format("<img src='{0}' alt='{1}'/>",mygrade.SignPic,mygrade.Name);
                    else
                        PicTitle = mygrade.Name;
                 }
                else
                {
                    // Only a null DataSet gives the empty string here.
                    PicTitle ="";
                }
                dba.Close();
                return PicTitle;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }
        public static Minedor.Entity.User_Grade GetUserGradeEntity(int point)
        {
            Minedor.Entity.User_Grade mygrade = new Minedor.Entity.User_Grade();
            // Uses the same highest-reached-grade query as GetUserGrade; because the entity is
            // created before the query, a null DataSet still returns an entity, just without a
            // table.
            string strSQL = "Select top 1 * From [User_Grade] where Point<="+point.ToString()+"  order by Point desc";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet  ds = dba.ExecuteDataset(System.Data.CommandType.Text,strSQL);
               if(ds!=null)
                {
                    mygrade.MetaDataTable = ds.Tables[0];
                }
                dba.Close();
                return mygrade;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
           }
    }
}
