/*
 * Reads articles from Article_Mst: one by ArtID, all rows not marked deleted, or a filtered page
 * ordered by CreateTime. The paged methods build a WHERE string starting with 1=1 so each optional
 * filter can be appended with "and". They pass text filters through commFacade.CheckSqlStr and
 * hand the clause to commFacade.GetRecordFromPage, which reports the total match count through
 * recordcount.
 */
using System;
using System.Data;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	public class Article_MstFac
	{
		#region 获取实体
		/// <summary>
		/// 根据主键ID编号获取某个类别的对象实体
		/// </summary>
		public static Article_Mst GetEntity(int artID)
		{
			QueryParameterCollection paras=new QueryParameterCollection();
			paras.Add("@ArtID",artID);
			string sql="Select * From [Article_Mst] Where [ArtID] = @ArtID";
			#region
			// Any failure is rethrown as a new Exception with a fixed message, and the original
			// error is dropped.
			try
			{
				Article_Mst entity=new Article_Mst();
				entity.MetaDataTable=Access.Access.GetList(sql,paras);
				return entity;
			}
			catch
			{throw new Exception("读取Article_Cat错误");}
			#endregion
		}
		#endregion
		#region 获取数据集合
		/// <summary>
		/// 获取全部未删除的文章
		/// </summary>
		public static DataTable GetList()
		{
			string sql="Select * From [Article_Mst] Where [IsDelete] = 0";

			#region
			DatabaseProperty mydp=Minedor.Access.Access.GetDatabaseProperty();
			DataAccess dbaccess=DataAccessFactory.CreateDataAccess(mydp);
			try
			{
				return Access.Access.GetList(sql);
			}
			catch
			{throw new Exception("读取Article_Cat错误");}
			#endregion
		}

		public static DataTable GetList(int pagesize, int pageindex, string catid, string title, string isdelete, out int recordcount)
		{
			// An empty catid or title skips that filter. For isdelete, "-1" skips the deleted
			// filter, "1" keeps only deleted rows, and any other value keeps only undeleted rows.
			string strWhere="1=1 ";
			if(catid!="")
			{
				strWhere+=" and ArtCatID='"+commFacade.CheckSqlStr(catid)+"' ";
			}
			if(title!="")
			{
				strWhere+="and Title like '%"+commFacade.CheckSqlStr(title)+"%' ";
			}
			if(isdelete!="-1")
			{
				if(isdelete=="1")
					strWhere+=" and IsDelete=1";
				else
					strWhere+=" and IsDelete=0";
			}
			return commFacade.GetRecordFromPage("Article_Mst","CreateTime",pagesize,pageindex,true,strWhere,out recordcount);
		}
		public static DataTable GetListhasPic(int pagesize, int pageindex, string catid, string title, string isdelete, out int recordcount)
		{
			// Uses the same filters as GetList, but rows must also have a non-null, non-empty
			// ArtTitleImg.
			string strWhere="1=1 and ArtTitleImg<>'' and ArtTitleImg is not null ";
			if(catid!="")
			{
				strWhere+=" and ArtCatID='"+commFacade.CheckSqlStr(catid)+"' ";
			}
			if(title!="")
			{
				strWhere+="and Title like '%"+commFacade.CheckSqlStr(title)+"%' ";
			}
			if(isdelete!="-1")
			{
				if(isdelete=="1")
					strWhere+=" and IsDelete=1";
				else
					strWhere+=" and IsDelete=0";
			}
			return commFacade.GetRecordFromPage("Article_Mst","CreateTime",pagesize,pageindex,true,strWhere,out recordcount);
		}
		#endregion
	}
}
