/*
 * Stores answers to questions in the IAskAnswer table and marks an answer as the best one for its
 * question. Insert, update and two kinds of delete each run one parameterised statement through a
 * new Access instance, logging and throwing a generic exception on failure. SetBestAnswer ties
 * these together: it loads the answer and its question through the facade classes and copies the
 * answer onto the question. It awards points once through User_PointRul and User_MstRul, then
 * saves both records with the update methods.
 */
using System;
using System.Web;
using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
using Websharp.Data.Adapter;
using Minedor.ClassLibrary;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// 表[IAskAnswer]的Entity
    /// 
    /// </summary>
    public class IAskAnswerRul
    {
        public IAskAnswerRul()
        { }


        /// <summary>
        /// 插入表[IAskAnswer] 信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool InsertEntity(IAskAnswer obj)
        {
			//生成主键
			string AnswerID = CreateID.getlongTimeid();
            // AnswerID comes from CreateID.getlongTimeid() and is written back to obj, so after
            // the call the caller holds the key that was inserted.
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
			obj.AnswerID = AnswerID;
			paramsCollection.Add("@AnswerID", AnswerID);
            paramsCollection.Add("@UserName", obj.UserName);
            paramsCollection.Add("@AnswerTime", obj.AnswerTime);
            paramsCollection.Add("@IAskContentID", obj.IAskContentID);
            paramsCollection.Add("@AnswerContent", obj.AnswerContent);
            paramsCollection.Add("@DelFlag", obj.DelFlag);
            paramsCollection.Add("@DelTime", obj.DelTime);
            paramsCollection.Add("@RefURL", obj.RefURL);
            paramsCollection.Add("@IsBest", obj.IsBest);
            // The IP is read from the current HTTP request, not from obj, so this method needs an
            // active request. Outside one, HttpContext.Current is null and the call fails before
            // the try block, so nothing is logged.
            paramsCollection.Add("@UserIP", System.Web.HttpContext.Current.Request.UserHostAddress);
            string strSql = "Insert Into [IAskAnswer] ([AnswerID], [UserName], [AnswerTime], [IAskContentID], [AnswerContent], [DelFlag], [DelTime], [RefURL], [IsBest],[UserIP]) Values( @AnswerID, @UserName, @AnswerTime, @IAskContentID, @AnswerContent, @DelFlag, @DelTime, @RefURL, @IsBest,@UserIP)";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作IAskAnswer出错");
            }
        }

        /// <summary>
        /// 更新 表[IAskAnswer]信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateEntity(IAskAnswer obj)
        {
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
            paramsCollection.Add("@UserName", obj.UserName);
            paramsCollection.Add("@AnswerTime", obj.AnswerTime);
            paramsCollection.Add("@IAskContentID", obj.IAskContentID);
            paramsCollection.Add("@AnswerContent", obj.AnswerContent);
            paramsCollection.Add("@DelFlag", obj.DelFlag);
            paramsCollection.Add("@DelTime", obj.DelTime);
            paramsCollection.Add("@RefURL", obj.RefURL);
            paramsCollection.Add("@IsBest", obj.IsBest);
            // Unlike insert, the update writes obj.UserIP as given, so the IP stored at insert
            // time is kept as long as the caller passes back the loaded value.
            paramsCollection.Add("@UserIP", obj.UserIP);
            paramsCollection.Add("@AnswerID", obj.AnswerID);
            string strSql = "Update [IAskAnswer] Set [UserName]=@UserName, [AnswerTime]=@AnswerTime, [IAskContentID]=@IAskContentID, [AnswerContent]=@AnswerContent, [DelFlag]=@DelFlag, [DelTime]=@DelTime, [RefURL]=@RefURL, [IsBest]=@IsBest,[UserIP]=@UserIP Where [AnswerID]=@AnswerID";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作IAskAnswer出错");
            }
        }

        /// <summary>
        /// 删除表[IAskAnswer]
        /// </summary>
        /// <param name="AnswerID"></param>
        /// <returns></returns>
        public bool DeleteEntity(string AnswerID)
        {
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
            paramsCollection.Add("@AnswerID", AnswerID);
            // Hard delete: the row is removed, whereas DeleteEntityRule below keeps the row and
            // flags it instead.
            string strSql = "Delete From [IAskAnswer] Where [AnswerID] =@AnswerID";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作IAskAnswer出错");
            }
        }
        /// <summary>
        /// 删除表[IAskAnswer]的同时设置标记和删除时间
        /// </summary>
        /// <param name="AnswerID"></param>
        /// <returns></returns>
        public bool DeleteEntityRule(string AnswerID)
        {
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
            // Soft delete: DelFlag becomes 1 and DelTime the current server time, while the row
            // and its content stay in the table.
            paramsCollection.Add("@DelFlag", 1);
            paramsCollection.Add("@DelTime", DateTime.Now);
            paramsCollection.Add("@AnswerID", AnswerID);
            string strSql = "update [IAskAnswer] set DelFlag=@DelFlag,DelTime=@DelTime Where [AnswerID] =@AnswerID";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作IAskAnswer出错");
            }
        }
        /// <summary>
        /// Returns false without writing anything when either the answer or its question loads as
        /// empty; otherwise it returns true whatever the updates at the end report.
        /// </summary>
        public bool SetBestAnswer(string AnswerID, string comment)
        {
            Minedor.Entity.IAskAnswer ask = Minedor.BusFacade.IAskAnswerFac.GetEntity(AnswerID);
            if (ask.IsEmpty)
                return false;
            Minedor.Entity.IAskContent content = Minedor.BusFacade.IAskContentFac.GetEntity(ask.IAskContentID);
            if (content.IsEmpty)
                return false;

            // The question receives the answer's text, author and IP plus the caller's comment,
            // and its AskState is set to 2.
            content.BestAnswer = ask.AnswerContent;
            content.Comment = comment;
            content.AnswerUserName = ask.UserName;
            content.AskState = 2;
            content.BestAnswerIP = ask.UserIP;
            // Points are granted only while the answer is not yet flagged best, so calling this
            // twice for the same answer refreshes the question but awards points once.
            if (!ask.IsBest)
            {
                Minedor.Entity.User_Point up = new User_Point();
                up.CreateTime = DateTime.Now;
                up.Point = content.AskIntegral;
                up.Remark = "回答提问加分";
                up.Username = ask.UserName;
                // The user's totals change only if the point record was inserted; for example,
                // AskIntegral 20 with EPoint 100 and TitlePoint 50 gives 120 and 70.
                if (new User_PointRul().InsertEntity(up))
                {
                    Minedor.Entity.User_Mst mst = Minedor.BusFacade.User_MstFac.GetEntity(ask.UserName);
                    mst.EPoint = mst.EPoint + up.Point;
                    mst.TitlePoint = mst.TitlePoint + up.Point;
                    new Minedor.BusRule.User_MstRul().UpdateEntity(mst);
                }
                // IsBest is set even when the point insert returned false, so points are not
                // retried on a later call.
                ask.IsBest = true;
            }
            // The question is saved before the answer, and the answer's update writes IsBest back
            // to the table.
            Minedor.BusRule.IAskContentRul conrul = new IAskContentRul();
            conrul.UpdateEntity(content);
            Minedor.BusRule.IAskAnswerRul rul = new IAskAnswerRul();
            rul.UpdateEntity(ask);
            return true;
        }
    }
}
