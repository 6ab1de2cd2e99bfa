/*
 * Reads the Links table: every row, one row by LinkID, or a capped list of audited links filtered
 * by whether they carry a logo or link text.
 */
using Websharp.Data;
using Minedor.Access;
using Minedor.BusFacade;
using Websharp.Data.Oledb;
using Websharp.Data.Sql;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    public class LinksFac
    {
        //获取链接列表
        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [Links]";
            return Access.GetList(sql);
        }

        //获取链接
        public static Minedor.Entity.Links GetEntity(int linkID)
        {
            // linkID is an int, so its digits are joined into the SQL text directly.
            string sql ="Select * From [Links] Where [LinkID] = " + linkID;
            System.Data.DataTable dt = Access.GetList(sql);
            Minedor.Entity.Links Entity = new Minedor.Entity.Links();
            Entity.MetaDataTable = dt;
            return Entity;
        }
        /// <summary>
        /// 获取链接列表
        /// </summary>
        /// <param name="num">读取数目</param>
        /// <param name="showType">显示类型
        /// 0 图片和文字都读取
        /// 1 只读取文字
        /// 2 只读取图片
        /// </param>
        /// <returns></returns>
        public static System.Data.DataTable GetList(int num,short showType)
        {
            // The default keeps audited rows only, highest LinkID first, capped at num rows;
            // showType 2 swaps in a query that also requires a non-empty Logo, 1 one that requires
            // non-empty LinkText, and 0 or any other value keeps this one. For num 5 and showType
            // 1 the SQL starts "Select Top 5 * From [Links] Where [IsAudit]=True And
            // len([LinkText])>0".
            string sql = "Select Top " + num + " * From [Links] Where [IsAudit]=True Order By [LinkID] Desc";
            if(showType==2)sql = "Select Top " + num + " * From [Links] Where [IsAudit]=True And len([Logo])>0 Order By [LinkID] Desc";
            if(showType==1)sql = "Select Top " + num + " * From [Links] Where [IsAudit]=True And len([LinkText])>0  Order By [LinkID] Desc";
            return Access.GetList(sql);
        }
    }
}
