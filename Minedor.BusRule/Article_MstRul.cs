/*
 * Writes rows of [Article_Mst], one article per row. Insert and update go through the private
 * Execute with a full entity. Delete comes in two forms: DeleteEntity only sets IsDelete to 1, so
 * the row stays and can be brought back through UpdateEntity, while DeleteEntityPhy removes the
 * row. Every statement is logged on failure and rethrown as a generic exception.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// Article_Mst Rule 规则类,实现对数据库表[Article_Mst]的数据操作
    /// </summary>
    public class Article_MstRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Article_MstRul() { }

        /// <summary>
        /// 插入记录到[Article_Mst]表中
        /// </summary>
        public bool InsertEntity(Article_Mst obj)
        {
            // ArtID is always taken from CreateID.GetIntID, replacing any value the caller set.
            obj.ArtID = CreateID.GetIntID("Article_Mst", "ArtID");
            return Execute("Insert Into [Article_Mst] ([ArtID], [ArtCatID], [Title], [Content], [CreateTime], [IsDelete], [OutUrl], [Username], [ArtTitleImg], [ArtSummery]) Values(@ArtID, @ArtCatID, @Title, @Content, @CreateTime, @IsDelete, @OutUrl, @Username, @ArtTitleImg, @ArtSummery)", obj);
        }

        /// <summary>
        /// 更新[Article_Mst]的记录
        /// </summary>
        public bool UpdateEntity(Article_Mst obj)
        {
            // Every column is rewritten, so a caller must load the full entity first; a partly
            // filled object would blank the missing columns.
            return Execute("Update [Article_Mst] Set [ArtCatID]=@ArtCatID, [Title]=@Title, [Content]=@Content, [CreateTime]=@CreateTime, [IsDelete]=@IsDelete, [OutUrl]=@OutUrl, [Username]=@Username, [ArtTitleImg]=@ArtTitleImg, [ArtSummery]=@ArtSummery Where [ArtID]=@ArtID", obj);
        }

        /// <summary>
        /// 删除文章到回收站(IsDelete=1)
        /// </summary>
        public bool DeleteEntity(int artID)
        {
            Article_Mst obj = new Article_Mst();
            obj.ArtID = artID;
            // This is a soft delete, and only the IsDelete column changes. The entity is otherwise
            // empty, but since the SQL names only @ArtID, the other bound values are ignored.
            return Execute("Update [Article_Mst] Set [IsDelete]=1 Where [ArtID]=@ArtID", obj);
        }

        /// <summary>
        /// 彻底删除[Article_Mst]表中的记录
        /// </summary>
        public bool DeleteEntityPhy(int artID)
        {
            Article_Mst obj = new Article_Mst();
            obj.ArtID = artID;
            // The row is removed outright, with no IsDelete step before it.
            return Execute("Delete From [Article_Mst] Where [ArtID]=@ArtID", obj);
        }

        /// <summary>
        /// All ten parameters are added for each statement, whatever the SQL uses, so each
        /// placeholder name in the SQL strings must match one added here.
        /// </summary>
        bool Execute(string strSql, Article_Mst obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@ArtID", obj.ArtID);
            p.Add("@ArtCatID", obj.ArtCatID);
            p.Add("@Title", obj.Title);
            p.Add("@Content", obj.Content);
            p.Add("@CreateTime", obj.CreateTime);
            p.Add("@IsDelete", obj.IsDelete);
            p.Add("@OutUrl", obj.OutUrl);
            p.Add("@Username", obj.Username);
            p.Add("@ArtTitleImg", obj.ArtTitleImg);
            p.Add("@ArtSummery", obj.ArtSummery);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                // The caller sees only this fixed message; the cause is in the Log table.
                throw new Exception("操作Article_Mst表出错");
            }
        }
    }
}
