/*
 * Reads records from the Template table and returns them either as raw DataTables or wrapped in a
 * Template entity through its MetaDataTable. Every method builds literal SQL text, creates a
 * DataAccess from the configured database property, opens it, runs ExecuteDataset or
 * ExecuteScalar, and closes the connection in finally, checking IsClosed so that an earlier
 * explicit Close is not repeated. Queries on the IsDefault flag are written with the literal True
 * and rewritten to 1 when the configured database type is SqlClient, because T-SQL has no boolean
 * literal. Any failure is replaced by a new Exception with a fixed message.
 */
using System;
using Websharp.Data;
using System.Data;
using Minedor.Entity;

namespace Minedor.BusFacade
{
    public class TemplateFac
    {
        public static Minedor.Entity.Template GetEntity(int tepID)
        {
            // The integer ID is concatenated directly into the query text.
            string sql = "Select * From [Template] Where [TepID] = " + tepID + "";
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);
            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                Template adTemplate = new Template();
                // Only the first table of the result is attached; when the dataset is null the
                // entity is returned without a table.
                if (ds != null)
                    adTemplate.MetaDataTable = ds.Tables[0];
                // Closed explicitly before returning; the finally block then sees IsClosed and
                // skips a second Close.
                da.Close();
                return adTemplate;
            }
            catch
            {
                throw new Exception("读取Template错误");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }
        }
        public static string GetDefaultTemplateDir()
        {
            string sql = "Select [TepUrl] From [Template] Where [Type] = 0 And [IsDefault] = True";
            // Replace rewrites every "True" in the statement, and the boolean literal is the only
            // place it occurs.
            if (Access.Access.getDBType() == Access.DataBaseType.SqlClient)
                sql = sql.Replace("True", "1");
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);
            try
            {
                da.Open();
                object o = da.ExecuteScalar(CommandType.Text, sql);
                // Returns the TepUrl of a default row with Type 0, or an empty string when no such
                // row exists.
                if (o != null)
                    return o.ToString();
                else
                    return "";
            }
            catch
            {
                throw new Exception("读取Template错误");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }

        }
        public static DataTable GetList()
        {
            string sql = "Select * From [Template]";
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);
            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                da.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取Template错误");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }
        }

        public static DataTable GetListbyType(int type)
        {
            // The always-true seed lets optional filters be appended uniformly with " and".
            string wherestr = "1=1 ";
            
            // A type of -1 disables the filter and returns every template; any other value gives,
            // for example, "where 1=1  and type=2".
            if (type != -1)
            {
                 wherestr += " and type=" + type;
            }
           
            string sql = "Select * From [Template] where "+wherestr ;
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);
            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                da.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取Template错误");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }
        }




        public static Minedor.Entity.Template GetDefaultFloarEntity()
        {
            // Top 1 picks a single row even if several Type 0 rows are marked default.
            string sql = "Select top 1 * From [Template] Where IsDefault=True and [Type] = 0";
            if (Access.Access.getDBType() == Access.DataBaseType.SqlClient)
                sql = sql.Replace("True", "1");
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);


            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                Template adTemplate = new Template();
                if (ds != null)
                    adTemplate.MetaDataTable = ds.Tables[0];
                else
                    throw new Exception("无默认模板目录地址,请手工导入模板信息");
                da.Close();
                return adTemplate;
            }
            catch (Exception ex)
            {
                // Unlike the other readers, this keeps the inner message by appending it to the
                // fixed text.
                throw new Exception("读取Template错误" + ex.Message);
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }
        }

        public static Minedor.Entity.Template GetDefaultListEntity()
        {
            // Same lookup as the Type 0 default, but for Type 1, and it also swaps True for 1 on
            // SqlClient.
            string sql = "Select top 1 * From [Template] Where IsDefault=True and [Type] = 1";
            if (Access.Access.getDBType() == Access.DataBaseType.SqlClient)
                sql = sql.Replace("True", "1");
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);


            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                Template adTemplate = new Template();
                // Unlike GetDefaultFloarEntity, a null dataset does not raise an error here; the
                // entity is returned without a table.
                if (ds != null)
                    adTemplate.MetaDataTable = ds.Tables[0];
                da.Close();
                return adTemplate;
            }
            catch
            {
                throw new Exception("读取Template错误");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }
        }


    }
}
