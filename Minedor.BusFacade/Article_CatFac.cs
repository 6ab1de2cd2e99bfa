/*
 * Reads Article_Cat rows through Access.Access.GetList. GetEntity looks up one category by ID and
 * wraps the result table in an Article_Cat entity. GetList returns the whole table. Both replace
 * any failure with a generic Exception carrying a fixed message.
 */
using System;
using Websharp.Data;
using System.Data;
using Minedor.Entity;

namespace Minedor.BusFacade
{
    public class Article_CatFac
    {
        public static Minedor.Entity.Article_Cat GetEntity(string artCatID)
        {
            QueryParameterCollection qp = new QueryParameterCollection();
            // The ID goes to the query as the @ArtCatID parameter, not as text inside the SQL
            // string.
            qp.Add("@ArtCatID", artCatID);
            string sql = "Select * From [Article_Cat] Where [ArtCatID] =@ArtCatID";
            try
            {
                Article_Cat article_Cat = new Article_Cat();
                // The entity holds the whole result table, whatever number of rows the query
                // returns.
                article_Cat.MetaDataTable = Access.Access.GetList(sql, qp);
                return article_Cat;
            }
            catch
            {
                throw new Exception("读取Article_Cat错误");
            }
        }

        public static DataTable GetList()
        {
            string sql = "Select * From [Article_Cat]";
            DatabaseProperty property = Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);

            try
            {
                return Access.Access.GetList(sql);
            }
            catch
            {
                throw new Exception("读取Article_Cat错误");
            }

        }
    }
}
