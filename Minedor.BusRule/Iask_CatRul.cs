/*
 * Maintains the Iask_Cat category tree and reads the Dictionary lookup table. Iask_CatRul stores
 * each category with a CatPath, a comma-joined list of IDs from the top category down to itself,
 * built from the parent's stored CatPath. It uses that path to update question counts across the
 * tree. DictionaryRul groups Dictionary rows by ParentID: each group of three public methods
 * passes one DectionaryValue member, cast to int, to private helpers that list the group, fetch
 * one entry by KeyName or fetch one by KeyValue. Every Dictionary query goes through BaseGetList,
 * which opens and closes its own DataAccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
	/// 表[Iask_Cat]的Entity
	///
	/// </summary>
	public class Iask_CatRul
	{
		public Iask_CatRul()
		{
		}

		/// <summary>
		/// 插入表[Iask_Cat] 信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool InsertEntity(Iask_Cat obj)
		{
			//生成主键
			string CatID = CreateID.GetStringID("Iask_Cat","IaskCatID",6);
			string parentpath="";
			string catpath="";
			// "000000" as ParentID marks a top-level category, whose CatPath is just its own ID.
			// Any other parent is loaded through Iask_CatFac and its CatPath extended; for
			// example, parent path "a,b" with new ID "c" gives "a,b,c".
			if(obj.ParentID!="000000")
			{
			// The parent must already exist with a CatPath set, because the child's path is built
			// from what is stored for the parent at this moment.
			parentpath=Iask_CatFac.GetEntity(obj.ParentID).CatPath;
			catpath=parentpath+","+CatID;
			}
			else
			{
				catpath=CatID;
			}
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@IaskCatID", CatID);
			paramsCollection.Add("@ParentID", obj.ParentID);
			paramsCollection.Add("@IaskCatName", obj.IaskCatName);
			paramsCollection.Add("@IaskCatCode", obj.IaskCatCode);
			paramsCollection.Add("@CatPath", catpath);
			paramsCollection.Add("@IsShow",obj.IsShow);
			paramsCollection.Add("@TepID", obj.TepID);
			paramsCollection.Add("@IaskNum",obj.IaskNum);
			paramsCollection.Add("@MetaKeyword", obj.MetaKeyword);
			paramsCollection.Add("@MetaDes", obj.MetaDes);
			paramsCollection.Add("@Pri", obj.Pri);
			paramsCollection.Add("@Remark", obj.Remark);
			// CreateTime is always the server's current time; no creation time is taken from obj.
			paramsCollection.Add("@CreateTime", DateTime.Now);
			paramsCollection.Add("@UserGroupCanAsk", obj.UserGroupCanAsk);
			paramsCollection.Add("@UserGroupCanAnswer", obj.UserGroupCanAnswer);
			paramsCollection.Add("@OnlyPowerUser", obj.OnlyPowerUser);
			paramsCollection.Add("@CartAd", obj.CartAd);
			paramsCollection.Add("@AskAd", obj.AskAd);
			paramsCollection.Add("@ShareAd",obj.ShareAd);
			string strSql = "Insert Into [Iask_Cat] ([IaskCatID], [ParentID], [IaskCatName], [IaskCatCode], [CatPath], [IsShow], [TepID], [IaskNum], [MetaKeyword], [MetaDes], [Pri], [Remark], [CreateTime],[UserGroupCanAsk],[UserGroupCanAnswer],[OnlyPowerUser] ,[CartAd],[AskAd],[ShareAd]) Values( @IaskCatID, @ParentID, @IaskCatName, @IaskCatCode, @CatPath, @IsShow, @TepID, @IaskNum, @MetaKeyword, @MetaDes, @Pri, @Remark, @CreateTime,@UserGroupCanAsk,@UserGroupCanAnswer ,@OnlyPowerUser,@CartAd,@AskAd,@ShareAd)";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql,paramsCollection);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				// Unlike the other methods here, this message carries the original exception text
				// as well.
				throw new Exception("操作Iask_Cat出错" + ex.Message);
			}
		}

		/// <summary>
		/// 更新 表[Iask_Cat]信息
		/// </summary>
		/// <param name="obj">CatObject</param>
		/// <returns></returns>
		public bool UpdateEntity(Iask_Cat obj)
		{
			// CatPath is recomputed from the parent on every update, so changing ParentID rewrites
			// this category's own path, while rows beneath it keep the paths they were stored
			// with.
			string parentpath="";
			string catpath="";
			if(obj.ParentID!="000000")
			{
			parentpath=Iask_CatFac.GetEntity(obj.ParentID).CatPath;
			catpath=parentpath+","+obj.IaskCatID;
			}
			else
			{
				catpath=obj.IaskCatID;
			}
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@ParentID", obj.ParentID);
			paramsCollection.Add("@IaskCatName", obj.IaskCatName);
			paramsCollection.Add("@IaskCatCode", obj.IaskCatCode);
			paramsCollection.Add("@CatPath", catpath);
			paramsCollection.Add("@IsShow",obj.IsShow);
			paramsCollection.Add("@TepID", obj.TepID);
			paramsCollection.Add("@IaskNum",obj.IaskNum);
			paramsCollection.Add("@MetaKeyword", obj.MetaKeyword);
			paramsCollection.Add("@MetaDes", obj.MetaDes);
			paramsCollection.Add("@Pri", obj.Pri);
			paramsCollection.Add("@Remark", obj.Remark);
			// CreateTime is overwritten with the current time on every update too, so after a save
			// it holds the time of that save.
			paramsCollection.Add("@CreateTime", DateTime.Now);
			paramsCollection.Add("@UserGroupCanAsk", obj.UserGroupCanAsk);
			paramsCollection.Add("@UserGroupCanAnswer", obj.UserGroupCanAnswer);
			paramsCollection.Add("@OnlyPowerUser", obj.OnlyPowerUser);
			paramsCollection.Add("@CartAd", obj.CartAd);
			paramsCollection.Add("@AskAd", obj.AskAd);
			paramsCollection.Add("@ShareAd",obj.ShareAd);
			// The key goes last to match its place in the Where clause, after all the Set
			// placeholders.
			paramsCollection.Add("@IaskCatID", obj.IaskCatID);
			string strSql = "Update [Iask_Cat] Set [ParentID]=@ParentID, [IaskCatName]=@IaskCatName, [IaskCatCode]=@IaskCatCode, [CatPath]=@CatPath, [IsShow]=@IsShow, [TepID]=@TepID, [IaskNum]=@IaskNum, [MetaKeyword]=@MetaKeyword, [MetaDes]=@MetaDes, [Pri]=@Pri, [Remark]=@Remark,[CreateTime]=@CreateTime ,[UserGroupCanAsk]=@UserGroupCanAsk,[UserGroupCanAnswer]=@UserGroupCanAnswer,[OnlyPowerUser]=@OnlyPowerUser,[CartAd]=@CartAd,[AskAd]=@AskAd,[ShareAd]=@ShareAd Where [IaskCatID]=@IaskCatID";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql,paramsCollection);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作Iask_Cat出错");
			}
		}
		/// <summary>
		/// 提问类别的问题数更新
		/// </summary>
		/// <param name="catid"></param>
		/// <returns></returns>
		public bool UpdateNum(string catid)
		{
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			// Wrapping the ID in % makes the LIKE match any CatPath containing it, so the category
			// itself and every category whose path includes its ID are incremented by one. With
			// paths "a", "a,b" and "c", catid "a" updates the first two.
			paramsCollection.Add("@IaskCatID", "%"+catid+"%");
			// The increment is applied in SQL to the stored value, so no prior read of IaskNum is
			// needed.
			string strSql = "Update [Iask_Cat] Set [IaskNum]=[IaskNum]+1 Where  [CatPath] like @IaskCatID";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql,paramsCollection);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作Iask_Cat出错");
			}
		}
		/// <summary>
		/// 删除表[Iask_Cat]
		/// </summary>
		/// <param name="IaskCatID"></param>
		/// <returns></returns>
		public bool DeleteEntity(string IaskCatID)
		{
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@IaskCatID", IaskCatID);
			// Only the named row is deleted; child categories and their CatPath values, which
			// contain this ID, are left as they are.
			string strSql = "Delete From [Iask_Cat] Where [IaskCatID] =@IaskCatID";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql,paramsCollection);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作Iask_Cat出错");
			}
		}
		/// <summary>
		/// 更新比例表[Iask_Cat]中的分类的问题总数
		/// </summary>
		/// <param name="catid"></param>
		/// <returns></returns>
		public bool UpdateAskNum( string catid)
		{
			string strSql;
			Minedor.Access.Access myAccess;
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@IaskCatID", catid);
			 // The count is computed by Iask_CatFac.countIask before the try block and placed into
			 // the statement text, while the ID stays a parameter; an exception from countIask is
			 // therefore not logged here.
			 strSql = "Update [Iask_Cat]  set IaskNum ="+Iask_CatFac.countIask(catid)+" Where [IaskCatID] =@IaskCatID";
			try
			{
				myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql, paramsCollection);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作Iask_Cat出错");
			}
		}
	}

    /// <summary>
    /// 字典表操作
    /// </summary>
    [Serializable]
    public class DictionaryRul
    {
        #region 辅助方法
        /// <summary>
        /// Runs Select * on Dictionary with the given condition, sorted by Pri, and returns the
        /// first table of the result, or null when the data set is null.
        /// </summary>
        static DataTable BaseGetList(string wheresql)
        {
            // wheresql is placed into the statement as raw text, so callers must supply a complete
            // condition with any string values already quoted and escaped, as the helpers below
            // do.
            string strSql = "Select * From [Dictionary] Where " + wheresql + " order by Pri";
            DatabaseProperty dbProperty = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(dbProperty);
            try
            {
                // The connection is closed right after the query; the finally block closes it
                // again only if an exception left it open.
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, strSql);
                da.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                // The original exception is discarded without logging, unlike the Rul classes
                // above, so only this fixed message reaches the caller.
                throw new Exception("操作Dictionary出错");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }

        }
        #endregion

        #region 字典方法
        static DataTable GetList(int type)
        {
            // The group's ParentID is an integer, so it is compared without quotes.
            string sqlw = "[ParentID] = " + type.ToString();
            DataTable myTbl = BaseGetList(sqlw);
            // A null table means the query produced no data set; an empty table is returned as it
            // is, without error.
            if (myTbl == null)
            {
                throw new Exception("没有相应参数列表");
            }
            return myTbl;
        }
        static Dictionary GetKeyByName(int type, string name)
        {
            // Single quotes in name are doubled so the value stays inside its SQL string literal;
            // a null name becomes an empty literal because null concatenates as an empty string.
            string sqlw = "[ParentID] = " + type.ToString() + " and [KeyName]='" + (name == null ? null : name.Replace("'", "''")) + "'";
            DataTable myTbl = BaseGetList(sqlw);
            // Exactly one matching row is accepted, wrapped in a Dictionary; zero or several
            // matches throw, with the row count in the message.
            if (myTbl != null && myTbl.Rows.Count > 0 && myTbl.Rows.Count <= 1)
            {
                Dictionary dict = new Dictionary();
                // The one-row table is handed to the Dictionary through MetaDataTable rather than
                // by setting its fields one at a time.
                dict.MetaDataTable = myTbl;
                return dict;
            }
            else
            {
                throw new Exception("没有相应参数值或有多个参数值.参数查询结果:" + myTbl.Rows.Count.ToString());
            }

        }
        static Dictionary GetKeyByValue(int type, string value)
        {
            // Same quoting and null handling as GetKeyByName, but matched against KeyValue.
            string sqlw = "[ParentID] = " + type.ToString() + " and [KeyValue]='" + (value == null ? null : value.Replace("'", "''")) + "'";
            DataTable myTbl = BaseGetList(sqlw);
            Dictionary dict = new Dictionary();
            // Where GetKeyByName throws, this returns a Dictionary with empty KeyName and KeyValue
            // for zero or several matches, so callers get empty strings rather than an exception.
            if (!(myTbl != null && myTbl.Rows.Count > 0 && myTbl.Rows.Count <= 1))
            {
                dict.KeyName = "";
                dict.KeyValue = "";
                return dict;
            }
            else
            {
                dict.MetaDataTable = myTbl;
                return dict;
            }

        }
        #endregion 

        #region 日志类型


        /// <summary>
        /// 列出所有日志类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetLogTypesDictionaryList()
        {
            // The enum member's integer value is used as the ParentID of the group, so it must
            // equal the ParentID stored on that group's Dictionary rows.
            return DictionaryRul.GetList((int)DectionaryValue.LogTypes);
        }


        /// <summary>
        /// 根据日志类型标签返回日志类型
        /// </summary>
        /// <param name="name">日志类型标签</param>
        /// <returns></returns>
        public static Dictionary GetLogTypesDictionaryByName(string name)
        {
            // Throws when no row, or more than one row, in the group has this KeyName.
            return GetKeyByName((int)DectionaryValue.LogTypes, name);
        }
        /// <summary>
        /// 根据日志类型
        /// </summary>
        /// <param name="value">日志类型字符</param>
        /// <returns></returns>
        public static Dictionary GetLogTypesDictionaryByValue(string value)
        {
            // Does not throw for an unknown value; an empty KeyName and KeyValue signal that there
            // was no single match.
            return GetKeyByValue((int)DectionaryValue.LogTypes, value);
        }
        #endregion

        #region 定制状态
        /// <summary>
        /// 列出所有定制状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetLodStateDictionaryList()
        {
            // Throws only if the query yields no data set; an empty group comes back as an empty
            // table.
            return DictionaryRul.GetList((int)DectionaryValue.LodState);
        }
        /// <summary>
        /// 根据定制状态标签返回定制状态
        /// </summary>
        /// <param name="name">定制状态标签</param>
        /// <returns></returns>
        public static Dictionary GetLodStateDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.LodState, name);
        }
        /// <summary>
        /// 根据定制状态
        /// </summary>
        /// <param name="value">定制状态</param>
        /// <returns></returns>
        public static Dictionary GetLodStateDictionaryByValue(string value)
        {
            return GetKeyByValue((int)DectionaryValue.LodState, value);
        }
        #endregion

        #region 评论状态
        /// <summary>
        /// 列出所有评论状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMarketStateDictionaryList()
        {
            // Rows come back in Pri order, because BaseGetList sorts every query by that column.
            return DictionaryRul.GetList((int)DectionaryValue.MarketState);
        }
        /// <summary>
        /// 根据评论状态标签返回评论状态
        /// </summary>
        /// <param name="name">评论状态标签</param>
        /// <returns></returns>
        public static Dictionary GetMarketStateDictionaryByName(string name)
        {
            // Apostrophes in the label are escaped by GetKeyByName before it reaches the SQL text.
            return GetKeyByName((int)DectionaryValue.MarketState, name);
        }
        /// <summary>
        /// 根据评论状态
        /// </summary>
        /// <param name="value">评论状态</param>
        /// <returns></returns>
        public static Dictionary GetMarketStateDictionaryByValue(string value)
        {
            // Returns an empty Dictionary rather than throwing when the value is missing or
            // repeated in the group.
            return GetKeyByValue((int)DectionaryValue.MarketState, value);
        }
        #endregion

        #region 卡类型
        /// <summary>
        /// 列出所有卡类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCardTypeDictionaryList()
        {
            // Lists every row under the CardType ParentID, ordered by Pri.
            return DictionaryRul.GetList((int)DectionaryValue.CardType);
        }
        /// <summary>
        /// 根据卡类型标签返回卡类型
        /// </summary>
        /// <param name="name">卡类型标签</param>
        /// <returns></returns>
        public static Dictionary GetCardTypeDictionaryByName(string name)
        {
            // Requires exactly one CardType row with this KeyName; otherwise the exception text
            // includes the number of rows found.
            return GetKeyByName((int)DectionaryValue.CardType, name);
        }
        /// <summary>
        /// 根据卡类型
        /// </summary>
        /// <param name="value">卡类型</param>
        /// <returns></returns>
        public static Dictionary GetCardTypeDictionaryByValue(string value)
        {
            return GetKeyByValue((int)DectionaryValue.CardType, value);
        }
        #endregion

        #region 审核状态

        /// <summary>
        /// 列出所有审核状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAuditStateTypeDictionaryList()
        {
            // Uses the AuditState member of DectionaryValue as the group's ParentID.
            return DictionaryRul.GetList((int)DectionaryValue.AuditState);
        }


        /// <summary>
        /// 根据审核状态标签返回审核状态
        /// </summary>
        /// <param name="name">审核状态标签</param>
        /// <returns></returns>
        public static Dictionary GetAuditStateTypeDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.AuditState, name);
        }
        /// <summary>
        /// 根据审核状态
        /// </summary>
        /// <param name="value">审核状态字符</param>
        /// <returns></returns>
        public static Dictionary GetAuditStateTypeDictionaryByValue(string value)
        {
            // A null value is searched as an empty KeyValue, since null concatenates as an empty
            // string.
            return GetKeyByValue((int)DectionaryValue.AuditState, value);
        }
        #endregion

        #region 实名验证类型

        /// <summary>
        /// 列出所有实名验证类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetRealNameChkTypeDictionaryList()
        {
            // Each call queries the database afresh through BaseGetList; nothing is cached in this
            // class.
            return DictionaryRul.GetList((int)DectionaryValue.RealNameChkType);
        }


        /// <summary>
        /// 根据实名验证类型标签返回实名验证类型
        /// </summary>
        /// <param name="name">实名验证类型标签</param>
        /// <returns></returns>
        public static Dictionary GetRealNameChkTypeDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.RealNameChkType, name);
        }
        /// <summary>
        /// 根据实名验证类型
        /// </summary>
        /// <param name="value">实名验证类型字符</param>
        /// <returns></returns>
        public static Dictionary GetRealNameChkTypeDictionaryByValue(string value)
        {
            return GetKeyByValue((int)DectionaryValue.RealNameChkType, value);
        }
        #endregion

        #region 问答状态

        /// <summary>
        /// 列出所有问题状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetIAskContentStatuDictionaryList()
        {
            // Throws only if the data set is null; a group with no rows gives an empty table.
            return DictionaryRul.GetList((int)DectionaryValue.IAskContentStatu);
        }


        /// <summary>
        /// 根据问题状态标签返回问题状态
        /// </summary>
        /// <param name="name">问题状态标签</param>
        /// <returns></returns>
        public static Dictionary GetIAskContentStatuDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.IAskContentStatu, name);
        }
        /// <summary>
        /// 根据问题状态
        /// </summary>
        /// <param name="value">问题状态字符</param>
        /// <returns></returns>
        public static Dictionary GetIAskContentStatuDictionaryByValue(string value)
        {
            // Looks up by KeyValue within the IAskContentStatu group; an unmatched value yields an
            // empty KeyName and KeyValue.
            return GetKeyByValue((int)DectionaryValue.IAskContentStatu, value);
        }
        #endregion

        #region 申请类型
        /// <summary>
        /// 列出所有申请类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAppTypeDictionaryList()
        {
            return DictionaryRul.GetList((int)DectionaryValue.AppType);
        }
        /// <summary>
        /// 根据申请类型标签返回申请类型
        /// </summary>
        /// <param name="name">申请类型标签</param>
        /// <returns></returns>
        public static Dictionary GetAppTypeDictionaryByName(string name)
        {
            // A label shared by two AppType rows counts as a failure, just like a missing one.
            return GetKeyByName((int)DectionaryValue.AppType, name);
        }
        /// <summary>
        /// 根据申请类型
        /// </summary>
        /// <param name="value">申请类型</param>
        /// <returns></returns>
        public static Dictionary GetAppTypeDictionaryByValue(string value)
        {
            return GetKeyByValue((int)DectionaryValue.AppType, value);
        }
        #endregion

        #region 订单状态
        /// <summary>
        /// 列出所有订单类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOrderStateDictionaryList()
        {
            return DictionaryRul.GetList((int)DectionaryValue.OrderState);
        }
        /// <summary>
        /// 根据订单类型标签返回订单类型
        /// </summary>
        /// <param name="name">订单类型标签</param>
        /// <returns></returns>
        public static Dictionary GetOrderStateDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.OrderState, name);
        }
        /// <summary>
        /// 根据订单类型
        /// </summary>
        /// <param name="value">订单类型</param>
        /// <returns></returns>
        public static Dictionary GetOrderStateDictionaryByValue(string value)
        {
            // OrderState, GoodsState and OrderDetailState are separate ParentID groups, so the
            // same KeyValue can belong to different entries in each.
            return GetKeyByValue((int)DectionaryValue.OrderState, value);
        }
  
  
        /// <summary>
        /// 列出所有订单详细类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetGoodsStateDictionaryList()
        {
            return DictionaryRul.GetList((int)DectionaryValue.GoodsState);
        }
        /// <summary>
        /// 根据订单详细类型标签返回订单详细类型
        /// </summary>
        /// <param name="name">订单详细类型标签</param>
        /// <returns></returns>
        public static Dictionary GetGoodsStateDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.GoodsState, name);
        }
        /// <summary>
        /// 根据订单详细类型
        /// </summary>
        /// <param name="value">订单详细类型</param>
        /// <returns></returns>
        public static Dictionary GetGoodsStateDictionaryByValue(string value)
        {
            return GetKeyByValue((int)DectionaryValue.GoodsState, value);
        }



        /// <summary>
        /// 列出所有订单详细状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOrderDetailStateDictionaryList()
        {
            // Lists the OrderDetailState group through the same GetList path, so a null data set
            // throws here as well.
            return DictionaryRul.GetList((int)DectionaryValue.OrderDetailState);
        }
        /// <summary>
        /// 根据订单详细类型标签返回订单详细状态
        /// </summary>
        /// <param name="name">订单详细类型标签</param>
        /// <returns></returns>
        public static Dictionary GetOrderDetailStateDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.OrderDetailState, name);
        }
        /// <summary>
        /// 根据订单详细类型
        /// </summary>
        /// <param name="value">订单详细类型</param>
        /// <returns></returns>
        public static Dictionary GetOrderDetailStateDictionaryByValue(string value)
        {
            return GetKeyByValue((int)DectionaryValue.OrderDetailState, value);
        }
        #endregion

        #region 短信类型
        /// <summary>
        /// 列出所有短信类型
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMsgTypeDictionaryList()
        {
            // Lists the MsgType group, the last of the groups handled by this class.
            return DictionaryRul.GetList((int)DectionaryValue.MsgType);
        }
        /// <summary>
        /// 根据短信类型标签返回短信类型
        /// </summary>
        /// <param name="name">短信类型标签</param>
        /// <returns></returns>
        public static Dictionary GetMsgTypeDictionaryByName(string name)
        {
            return GetKeyByName((int)DectionaryValue.MsgType, name);
        }
        /// <summary>
        /// 根据短信类型
        /// </summary>
        /// <param name="value">短信类型</param>
        /// <returns></returns>
        public static Dictionary GetMsgTypeDictionaryByValue(string value)
        {
            // As with the other groups, no match or several matches yield an empty Dictionary here
            // instead of an exception.
            return GetKeyByValue((int)DectionaryValue.MsgType, value);
        }
        #endregion

    }
}
