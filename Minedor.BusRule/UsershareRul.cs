/*
 * Maintains Usershare rows keyed by an int ShareID: insert, full update, delete, and flag updates
 * for AdminIntro and IsAudit. Insert and update derive the ShareType column from the file name
 * through getShareType. Audit also credits the sharing user. It reads the share, adds a User_Point
 * record and raises the user's EPoint and TitlePoint by SystemConfig.PointShare, and only then
 * marks the share audited.
 */
using System;
using Websharp.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.BusFacade;
using System.Data.SqlClient;

namespace Minedor.BusRule
{
	/// <summary>
	/// UsershareRul 的规则。
	/// </summary>
	public class UsershareRul
	{
		public UsershareRul()
		{
		}
		/// <summary>
		/// 添加新的记录
		/// </summary>
        /// <param name="obj">实体类对象</param>
		public bool InsertEntity(Minedor.Entity.Usershare obj)
		{
			// The key comes from CreateID.GetIntID and is written back to obj.ShareID before
			// binding, so the caller can read it after the insert.
			int newID=Minedor.BusFacade.CreateID.GetIntID("Usershare","Shareid");
			obj.ShareID=newID;
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@ShareID",obj.ShareID);
			sqlparams.Add("@Username",obj.UserName);
			sqlparams.Add("@ShareTitle",obj.ShareTitle);
			sqlparams.Add("@ShareTime",obj.ShareTime);
			sqlparams.Add("@ShareComment",obj.ShareComment);
			sqlparams.Add("@ShareFile",obj.ShareFile);
			sqlparams.Add("@ViewCount",obj.ViewCount);
			sqlparams.Add("@Downloadcount",obj.Downloadcount);
			sqlparams.Add("@VoteYes",obj.VoteYes);
			sqlparams.Add("@VoteNo",obj.VoteNo);
			sqlparams.Add("@DownLoadPoint",obj.Downloadpoint);	
			sqlparams.Add("@AdminIntro",obj.AdminIntro);
			sqlparams.Add("@IsAudit",obj.IsAudit);
			sqlparams.Add("@IaskCat",obj.IaskCat);
			// ShareType is never taken from obj; it is recomputed from ShareFile on every insert
			// and update.
			sqlparams.Add("@ShareType",getShareType(obj));
				
			string sql = "Insert Into [Usershare] ( [Shareid], [Username], [ShareTitle], [ShareTime], [ShareComment], [ShareFile], [ViewCount], [Downloadcount], [VoteYes], [VoteNo] ,[DownLoadPoint],[AdminIntro],[IsAudit],[IaskCat],[ShareType]) Values( @ShareID, @Username, @ShareTitle, @ShareTime, @ShareComment, @ShareFile, @ViewCount, @Downloadcount, @VoteYes, @VoteNo ,@DownLoadPoint,@AdminIntro,@IsAudit,@IaskCat,@ShareType)";
			try
			{
				Minedor.Access.Access addAccess = new Minedor.Access.Access();
				return addAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作Usershare出错");
			}
		}
		/// <summary>
		/// Returns the lower-case extension of ShareFile without its dot, or an empty string when
		/// there is none. Example: "Report.PDF" gives ".PDF" from GetExtension, ".pdf" after
		/// ToLower, and "pdf" after cutting at the dot at index 0. "readme" gives "" from
		/// GetExtension, IndexOf returns -1, and the result is "".
		/// </summary>
		public string getShareType(Minedor.Entity.Usershare obj)
		{
			// Null or empty names return early, so Path.GetExtension never sees them.
			if(obj.ShareFile==null||obj.ShareFile.Length==0)
				return "";
			string ext=System.IO.Path.GetExtension(obj.ShareFile).ToLower();
			if(ext.IndexOf(".")>=0)
				return ext.Substring(ext.IndexOf(".")+1);
			else
				return "";
		}

		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool UpdateEntity(Minedor.Entity.Usershare obj)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@Username",obj.UserName);
			sqlparams.Add("@ShareTitle",obj.ShareTitle);
			sqlparams.Add("@ShareTime",obj.ShareTime);
			sqlparams.Add("@ShareComment",obj.ShareComment);
			sqlparams.Add("@ShareFile",obj.ShareFile);
			sqlparams.Add("@ViewCount",obj.ViewCount);
			sqlparams.Add("@Downloadcount",obj.Downloadcount);
			sqlparams.Add("@VoteYes",obj.VoteYes);
			sqlparams.Add("@VoteNo",obj.VoteNo);
			sqlparams.Add("@DownLoadPoint",obj.Downloadpoint);
            sqlparams.Add("@AdminIntro",obj.AdminIntro);
            sqlparams.Add("@IsAudit", obj.IsAudit);
            sqlparams.Add("@IaskCat", obj.IaskCat);
            sqlparams.Add("@ShareType", getShareType(obj));
			sqlparams.Add("@ShareID",obj.ShareID);
			string sql = "Update [Usershare] Set [Username]=@Username, [ShareTitle]=@ShareTitle,[ShareTime]=@ShareTime, [ShareComment]=@ShareComment, [ShareFile]=@ShareFile, [ViewCount]=@ViewCount, [Downloadcount]=@Downloadcount, [VoteYes]=@VoteYes, [VoteNo]=@VoteNo,[DownLoadPoint]=@DownLoadPoint,AdminIntro=@AdminIntro,IsAudit=@IsAudit,[IaskCat]=@IaskCat ,[ShareType]=@ShareType Where  [ShareID]=@ShareID";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				// Unlike the other methods here, the caught exception itself is rethrown after
				// logging instead of a new one with fixed text.
				throw ex;
			}
		}

		/// <summary>
		/// 删除一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntity(int ID)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@ShareID",ID);
			string sql = "Delete From [Usershare] Where [Shareid]= @ShareID";
			try
			{
				Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
				return deleteAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作Usershare出错");	
			}
		}
        public bool AdminIntro(int ID)
        {
            QueryParameterCollection sqlparams = new QueryParameterCollection();
            sqlparams.Add("@ShareID", ID);
            // Only AdminIntro is set to 1; IsAudit and the other columns are left unchanged.
            string sql = "Update [Usershare] set AdminIntro=1   Where [Shareid] = @ShareID";
            try
            {
                Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
                return deleteAccess.ExecuteSql(sql, sqlparams);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作Usershare出错");
            }
        }
        public bool Audit(int ID)
        {
            // These point steps run before the try block, so their exceptions are not logged here
            // and propagate as they are. If the final status update fails, the points have already
            // been granted.
            Minedor.Entity.Usershare shareFile = Minedor.BusFacade.UsershareFac.GetEntity(ID);
            Minedor.Entity.User_Point opoint = new User_Point();
            opoint.CreateTime = DateTime.Now;
            // Each use builds a new SystemConfig and reads PointShare. With PointShare 5 and a
            // user at EPoint 20 and TitlePoint 30, this records a User_Point of 5 and sets EPoint
            // to 25 and TitlePoint to 35 before User_MstRul.UpdateEntity.
            opoint.Point =new Minedor.BusRule.SystemConfig().PointShare;
            opoint.Remark = "分享获取";
            opoint.Username =shareFile.UserName;
            new User_PointRul().InsertEntity(opoint);
            Minedor.Entity.User_Mst userinfo = Minedor.BusFacade.User_MstFac.GetEntity(shareFile.UserName);
            userinfo.EPoint = userinfo.EPoint +new Minedor.BusRule.SystemConfig().PointShare;
            userinfo.TitlePoint = userinfo.TitlePoint + new Minedor.BusRule.SystemConfig().PointShare;
            // Nothing here checks whether the share was already audited, so each call adds the
            // points again.
            new Minedor.BusRule.User_MstRul().UpdateEntity(userinfo);
            QueryParameterCollection sqlparams = new QueryParameterCollection();
            sqlparams.Add("@ShareID", ID);
            string sql = "Update [Usershare] set IsAudit=1   Where [Shareid] =@ShareID";
            try
            {
                Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
                return deleteAccess.ExecuteSql(sql,sqlparams);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作Usershare出错");
            }
        }
	}
}
