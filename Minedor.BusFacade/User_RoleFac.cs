/*
 * Reads the User_Role table: one role by RoleID, the full list, or a display label for a role.
 * GetUserRolePic builds on GetEntity, so it has no connection handling of its own. GetEntity and
 * GetList each create a DataAccess, close it after the query and close it again in finally if an
 * exception came first.
 */
using System;
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //用户组业务逻辑层
	public class User_RoleFac
	{
        /// <summary>
        /// 获取User_Role实体
        /// </summary>
        /// <param name="roleID">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.User_Role GetEntity(int roleID)
        {
            // roleID is an int, so its digits are joined into the SQL text.
            string sql ="Select * From [User_Role] Where [RoleID] = " + roleID + "";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                Minedor.Entity.User_Role entity = new Minedor.Entity.User_Role();
                if(ds!=null) entity.MetaDataTable=ds.Tables[0];
                dba.Close();
                return entity;
            }
            catch
            {
                throw new Exception("读取User_Role错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }

        /// <summary>
        /// 获取User_Role列表
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [User_Role]";
            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                dba.Close();
                // A null DataSet returns null instead of an empty table, so callers must check for
                // null.
                if(ds!=null) return ds.Tables[0];
                return null;
            }
            catch
            {
                throw new Exception("读取User_Role错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }


        public static string GetUserRolePic(int roleID)
        {
            string PicTitle;
            // This call opens and closes its own connection, and its failures surface as
            // GetEntity's fixed-message exception.
            Minedor.Entity.User_Role myrole = Minedor.BusFacade.User_RoleFac.GetEntity(roleID);
                // A missing or empty role gives ""; a role with a non-empty TitlePic gives an img
                // tag with TitlePic as src and Name as alt; any other role gives its Name.
                if(myrole!=null && !myrole.IsEmpty)//添加等级图片
                {
                    if(myrole.TitlePic!=null && myrole.TitlePic!="")
                        PicTitle = string.Format("<img src='{0}' alt='{1}'/>",myrole.TitlePic,myrole.Name);
                    else
                        PicTitle = myrole.Name;
                 }
                else
                {
                    PicTitle ="";
                }
            return PicTitle;
           }
          
           
    }
}
