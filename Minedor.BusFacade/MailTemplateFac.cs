/*
 * Reads MailTemplate rows and builds message bodies from them. BulidmailContent loads one template
 * by MailID and fills its placeholders in memory, and Getlist pages the table through
 * commFacade.GetRecordFromPage ordered by MailID.
 */
using System;
using System.Text;
using Websharp.Data;
using Minedor.Access;
using Minedor.BusFacade;
using Websharp.Data.Oledb;
using Websharp.Data.Sql;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    public class MailTemplateFac
    {
        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [MailTemplate]";
            return Access.GetList(sql);
        }

        public static Minedor.Entity.MailTemplate GetEntity(string MailID)
        {
            string sql = "Select * From [MailTemplate] Where [MailID] =@MailID";
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@MailID",MailID);
            System.Data.DataTable dt = Access.GetList(sql,pc);
            Minedor.Entity.MailTemplate Entity = new Minedor.Entity.MailTemplate();
            Entity.MetaDataTable = dt;
            return Entity;
        }
        public static System.Data.DataTable Getlist( int pagesize, int pageindex, out int recordcount)
        {
            // false asks ComPaging for ascending order and "" means no filter, so every template
            // is paged in MailID order.
            return commFacade.GetRecordFromPage("MailTemplate","MailID",pagesize,pageindex,false,"",out recordcount);
        }

        public static Minedor.Entity.MailTemplate BulidmailContent(string MailID,string username,string password,string url)
        {
            string sql = "Select * From [MailTemplate] Where [MailID] = @MailID";
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@MailID",MailID);
            System.Data.DataTable dt = Access.GetList(sql,pc);
            Minedor.Entity.MailTemplate Entity = new Minedor.Entity.MailTemplate();
            Entity.MetaDataTable = dt;
            // MailContent is copied into a builder, every {username}, {password} and {url} marker
            // is replaced, and the text is written back into the same entity. For "Hi {username},
            // see {url}" with "ann" and "x.htm" the body becomes "Hi ann, see x.htm". The change
            // exists only on the returned object; nothing here writes it to the table.
            StringBuilder sb = new StringBuilder(Entity.MailContent);
            sb.Replace("{username}",username).Replace("{password}",password).Replace("{url}",url);
            Entity.MailContent= sb.ToString();
            return  Entity;
        }
    }
}
