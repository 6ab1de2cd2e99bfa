/*
 * Manages User_Mst accounts: login checking, inserts, full and partial updates, deletes, and
 * username and mail validation. CheckLogin checks credentials either against an external user
 * table described by appSettings keys or against the local User_Mst row. For an existing local
 * user who passes, it awards a once-a-day login point record through User_PointRul, recomputes
 * point totals from User_PointFac and saves the row with UpdateEntity. On the external path, a
 * first login instead creates the local row plus a registration point record. Writes use
 * parameterised SQL through Minedor.Access.Access and return its bool.
 */
using System;
using System.Data;
using Websharp.Data;
using Minedor.Entity;
using Minedor.BusFacade;
using System.Web;
namespace Minedor.BusRule
{
	/// <summary>
	/// User_MstRul
	/// </summary>
	public class User_MstRul
	{
		public User_MstRul()
		{
		}
		/// <summary>
		/// 检查登陆信息
		/// </summary>
		/// <param name="username"></param>
		/// <param name="pwd"></param>
		/// <returns></returns>
		public string CheckLogin(string username,string pwd)
		{
            // A non-blank userdatatype setting selects the external user table; its value is only
            // tested for presence, and null or whitespace falls through to the local User_Mst
            // check.
            if(System.Configuration.ConfigurationManager.AppSettings["userdatatype"] !=null && System.Configuration.ConfigurationManager.AppSettings["userdatatype"].Trim()!="")
            {                
                #region 验证其他数据库的补全方案
                // These settings name the external table and its columns, and they are pasted into
                // the SQL text as they stand, so they must be valid identifiers for that database.
                string cfusername = System.Configuration.ConfigurationManager.AppSettings["username"];
                string cfuserpassword = System.Configuration.ConfigurationManager.AppSettings["password"];
                string cfuserdatabase = System.Configuration.ConfigurationManager.AppSettings["userdatabase"];

                //密码加密模式
                string cfencrypt=System.Configuration.ConfigurationManager.AppSettings["encrypt"];
                //是否有mail字段
                string cfmail=System.Configuration.ConfigurationManager.AppSettings["email"];
                //是否有头像字段
                string cfuserhead=System.Configuration.ConfigurationManager.AppSettings["userhead"];
                string cfwhere=System.Configuration.ConfigurationManager.AppSettings["loginwhere"];
                string cfhead=System.Configuration.ConfigurationManager.AppSettings["linkurl"];

                // Defaults the filter to 1=1 so the query always has a WHERE clause that the " and
                // ..." conditions below can follow; a configured loginwhere is used as raw SQL.
                if(cfwhere ==null || cfwhere.Trim()=="")cfwhere = " 1=1 ";

                string sql="";

                //头像字段不存在的情况,查询sql
                if(cfuserhead == null || cfuserhead=="")
                {
                    // Without a head column, the query selects the username, password and mail
                    // columns.
                    sql="select " + cfusername+ " ,"+ cfuserpassword +" ,"+cfmail + "  from " + cfuserdatabase + " where "+ cfwhere ;
                }
                else
                {
                    // With a head column configured, the query also selects it as a fourth column.
                    sql="select " + cfusername+ " ,"+ cfuserpassword +" ,"+cfmail+", "+cfuserhead + "  from " + cfuserdatabase + " where "+ cfwhere ;
                }

                //mail字段不存在的情况下
                if(cfmail == null || cfmail.Trim()=="")
                {
                    // This runs after the head choice and overwrites it: with no mail column, the
                    // query keeps only username and password, whatever userhead says.
                    sql="select " + cfusername+ " ,"+ cfuserpassword +"  from " + cfuserdatabase + " where "+ cfwhere ;
                }

                //密码的加密判断
                string userpassword=""; //密码

                // A blank encrypt setting means plain-text comparison; doubling single quotes
                // keeps the password inside the quoted literal built below, for example a'b
                // becomes a''b.
                if(cfencrypt==null || cfencrypt.Trim()=="")
                {
                    //未加密,直接比较明文密码
                    userpassword = pwd.Replace("'", "''");
                }
                else
                {                 
                    // Both hashed modes use FormsAuthentication's MD5, which yields 32 hex
                    // characters, so no quote doubling is needed; any encrypt value other than
                    // md5-16 compares the full 32-character hash.
                    if(cfencrypt=="md5-16")
                    {
                        //asp.net方式加密
                        userpassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");
                        //删除左边8位,删除右边8位，得到结果16位md5过的密码
                        userpassword = userpassword.Remove(0, 8);
                        // After the first Remove the string is 24 characters long, so Remove(16,
                        // 8) drops its last 8; the result is characters 8 to 23 of the original
                        // 32-character hash.
                        userpassword = userpassword.Remove(16, 8);
                    }
                    else
                    {
                        //asp.net方式加密
                        userpassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");
                    }
                } 
                string sql1="";
                // The username passes through commFacade.CheckSqlStr before being quoted, and the
                // password is the value prepared above; both become equality conditions on the
                // configured columns.
                sql1 = sql + " and " + cfusername + " ='" + commFacade.CheckSqlStr(username) + "' and " + cfuserpassword + " ='"+userpassword+"'";
                // The query runs through the static GetUserDBList against the user database, not
                // through the instance ExecuteSql used by the write methods.
                System.Data.DataTable cftb=Minedor.Access.Access.GetUserDBList(sql1);
                // Exactly one matching row counts as a valid login; zero rows or several rows both
                // return the failure message.
                if(cftb.Rows.Count == 1)
                {               
                    //更新本地用户数据
                    User_Mst muc=User_MstFac.GetEntity(username);
                    SystemConfig sco= new SystemConfig();
                    // The credentials were already checked externally, so for an existing local
                    // row only the forbidden flag is tested; the local password and AuditState are
                    // not consulted on this path.
                    if(!muc.IsEmpty)
                    {
                        if(muc.IsForbidden)return "用户已被禁用";
                        muc.LoginTimes += 1;//登入累次增1
                        // Days are compared as yyyyMMdd strings, so a login at 00:01 after one at
                        // 23:59 the day before earns PointLogin, while a second login on the same
                        // day earns nothing. LoginTime is updated only after this test, which
                        // keeps the comparison against the previous login.
                        if(System.DateTime.Now.ToString("yyyyMMdd")!= muc.LoginTime.ToString("yyyyMMdd"))
                        {
                            User_Point up= new Minedor.Entity.User_Point();
                            up.CreateTime=System.DateTime.Now;
                            up.Point=sco.PointLogin;
                            up.Remark="登陆送分";
                            up.Username= muc.Username;
                            new Minedor.BusRule.User_PointRul().InsertEntity(up);                            
                        }
                        // The totals are recomputed after the possible point insert, so the day's
                        // login bonus is already included in EPoint and TitlePoint.
                        muc.EPoint=User_PointFac.countUserPoint(muc.Username);
                        muc.TitlePoint = User_PointFac.countUserTitlePoint(muc.Username);
                        muc.LoginTime=System.DateTime.Now;//登入时间更新
                        // Reads the client address from HttpContext.Current, so this method needs
                        // an active HTTP request.
                        muc.LaskUserIP = System.Web.HttpContext.Current.Request.UserHostAddress;
                        // UpdateEntity rewrites every column keyed by Username, which is why muc
                        // must be the full entity loaded above rather than a partial object.
                        new User_MstRul().UpdateEntity(muc);
                    }
                    else
                    {
                        //转换数据。
                        //用户帐号、密码、电子邮件(用来管理员接收验证邮件或其他通知)、注册时所在的远程IP等信息 
                        try			
                        {
                            // On a first external login, a local row is built from the external
                            // row. The entered password is stored through commRul.Encrypt, the
                            // same form the local login path compares against.
                            User_Mst um=new Minedor.Entity.User_Mst();
                            // The username is taken from the external row rather than from the
                            // typed name, so its stored form follows the external table.
                            um.Username=cftb.Rows[0][cfusername].ToString();
                            um.LoginPwd=commRul.Encrypt(pwd);
                            um.IsForbidden=false;
                            um.AuditState=1;
                            // A new account starts with PointReg in both point totals and gets the
                            // role from SystemConfig.DefaultUserRole.
                            um.EPoint=sco.PointReg;
                            um.TitlePoint=sco.PointReg;
                            um.RoleID=sco.DefaultUserRole.RoleID;                            
                            um.RegTime=System.DateTime.Now;
                            um.LoginTime=System.DateTime.Now;
                            um.TaskJoinNum=0;
                            um.TaskPublishNum=0;
                            um.TaskSignNum=0;
                            um.IsKeepSecret=1;
                            um.CardType=-1;
                            um.Realname="";
                            um.GetMoneyID=-1;                            
                            // IsKeepSecret is assigned twice; the later value, 0, is the one
                            // stored.
                            um.IsKeepSecret=0;
                            um.IsAdmin=false;
                            um.IsDelete=0;
                            um.LaskUserIP = System.Web.HttpContext.Current.Request.UserHostAddress;

                            //头像路径转换为全路径														
                            //1.检查有没有配置linkurl
                            //2.检查是不是头像有数据
                            if(cfhead != null && cfuserhead != null && cfuserhead != "" && cftb.Rows[0][cfuserhead]!=null) um.Head=cfhead + cftb.Rows[0][cfuserhead].ToString();
                
                            // Mail is copied only when an email column is configured, which is the
                            // same condition that put it into the select list.
                            if(cfmail!=null && cfmail.Trim()!="")
                            {
                                um.Mail=cftb.Rows[0][cfmail].ToString();
                            }
                            // InsertEntity assigns a fresh UserID; the account then gets a
                            // PointReg registration point record, but no login bonus on this first
                            // login.
                            new User_MstRul().InsertEntity(um);

                            User_Point up= new Minedor.Entity.User_Point();
                            up.CreateTime=System.DateTime.Now;
                            up.Point=sco.PointReg;
                            up.Remark="注册送分";
                            up.Username= um.Username;
                            new Minedor.BusRule.User_PointRul().InsertEntity(up);                            
                        }
                        catch(Exception ex)
                        {
                            // Any failure while creating the local user is logged and turned into
                            // a returned message instead of an exception.
                            LogRul.WriteLog(ex.Message, LogType.Error);
                            return "创建本地用户出错";
                        }
                    }
                    // The string "ok" is the only success value; every other return value is a
                    // message meant for the user, so callers must compare against "ok".
                    return "ok";
                }
                else
                {
                    return "密码错误或者用户不存在";
                }
                #endregion
            }
            else
            {
                #region 本地数据库验证方式			
                //获取用户对象 
                Minedor.Entity.User_Mst muc=Minedor.BusFacade.User_MstFac.GetEntity(username);
                //获取系统配置对象		
                SystemConfig sco= new SystemConfig();
                //用户不为空
                if(!muc.IsEmpty)
                {
                    //密码错误
                    if(muc.LoginPwd != commRul.Encrypt(pwd))return "密码错误";
                    //是否禁用用户
                    if(muc.IsForbidden)return "用户已被禁用";
                    //审核通过
                    if(muc.AuditState != 1)return "用户未经审核";
                    
                    // This is reached only when the password matches, the user is not forbidden
                    // and AuditState is 1; each failed check returned its own message above.
                    muc.LoginTimes += 1;//登入累次增1
                    // This uses the same once-per-calendar-day rule as the external path, and it
                    // must come before LoginTime is overwritten below.
                    if(System.DateTime.Now.ToString("yyyyMMdd")!= muc.LoginTime.ToString("yyyyMMdd"))
                    {
                        //增加系统设置的登陆送分                                      
                        User_Point up= new Minedor.Entity.User_Point();
                        up.CreateTime=System.DateTime.Now;
                        up.Point=sco.PointLogin;
                        up.Remark="登陆送分";
                        up.Username= muc.Username;
                        new Minedor.BusRule.User_PointRul().InsertEntity(up);                  
                    }
                    // Totals are recomputed from the point records, so they include any login
                    // bonus just inserted.
                    muc.EPoint=User_PointFac.countUserPoint(muc.Username);
                    muc.TitlePoint = User_PointFac.countUserTitlePoint(muc.Username);
                    muc.LaskUserIP = System.Web.HttpContext.Current.Request.UserHostAddress;
                    muc.LoginTime=System.DateTime.Now;//登入时间更新
                    // Saves the incremented LoginTimes, the totals, the IP and the new LoginTime
                    // in one full-row update keyed by Username.
                    new User_MstRul().UpdateEntity(muc);
                    return "ok";
                }
                else
                {
                    // An unknown username gets a message different from the wrong-password one.
                    return "没有这个用户";
                }     
                #endregion
            }
		}
		
		/// <summary>
		/// 新增一条记录
		///本方法生成新的UserID
		/// </summary>
		/// <param name="obj">对象</param>
		/// <returns></returns>
		public bool InsertEntity(User_Mst obj)
		{
			// The key comes from CreateID.GetStringID for User_Mst.UserID; obj.UserID is ignored,
			// and the generated key is not written back to obj.
			string uId= CreateID.GetStringID("User_Mst","UserID",12);
         
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			#region 字段绑定值
			param.Add("@UserID", uId);
			param.Add("@Username", obj.Username);
			param.Add("@RoleID", obj.RoleID);
			param.Add("@LoginPwd", obj.LoginPwd);
			param.Add("@PayPwd", obj.PayPwd);
			param.Add("@Realname", obj.Realname);
			param.Add("@Nominater", obj.Nominater);
			param.Add("@Mail", obj.Mail);
			param.Add("@IsInceptMail", obj.IsInceptMail);
			param.Add("@Sex", obj.Sex);
			param.Add("@Birthday", obj.Birthday);
			param.Add("@GetMoneyID", obj.GetMoneyID);
			param.Add("@GetMoneyRemark", obj.GetMoneyRemark);
			param.Add("@CardType", obj.CardType);
			param.Add("@CardID", obj.CardID);
			param.Add("@IsAuthedCard", obj.IsAuthedCard);
			param.Add("@Question", obj.Question);
			param.Add("@Answer", obj.Answer);
			param.Add("@TaskSignNum", obj.TaskSignNum);
			param.Add("@TaskJoinNum", obj.TaskJoinNum);
			param.Add("@TaskPublishNum", obj.TaskPublishNum);
			param.Add("@EPoint", obj.EPoint);
			param.Add("@Phone", obj.Phone);
			param.Add("@Mobel", obj.Mobel);
			param.Add("@IsAuthedMobel", obj.IsAuthedMobel);
			param.Add("@IsInceptMMS", obj.IsInceptMMS);
			param.Add("@Province", obj.Province);
			param.Add("@City", obj.City);
			param.Add("@Area", obj.Area);
			param.Add("@Address", obj.Address);
			param.Add("@Postcode", obj.Postcode);
			param.Add("@HomePage", obj.HomePage);
			param.Add("@Head", obj.Head);
			param.Add("@MSN", obj.MSN);
			param.Add("@QQ", obj.QQ);
			param.Add("@IsKeepSecret", obj.IsKeepSecret);
			param.Add("@Remark", obj.Remark);
			param.Add("@RegTime", obj.RegTime);
			param.Add("@LoginTime", obj.LoginTime);
			param.Add("@LoginTimes", obj.LoginTimes);
			param.Add("@AuditTime", obj.AuditTime);
			param.Add("@Auditer", obj.Auditer);
			param.Add("@AuditState", obj.AuditState);
			param.Add("@IsAdmin", obj.IsAdmin);
			param.Add("@IsForbidden", obj.IsForbidden);
			param.Add("@IsDelete", obj.IsDelete);
			param.Add("@DeleteTime", obj.DeleteTime);
			param.Add("@ClassBelong", obj.ClassBelong);
			param.Add("@TagNo", obj.TagNo);
			param.Add("@TagUserID", obj.TagUserID);
			param.Add("@Realchecktype", obj.Realchecktype);
			param.Add("@LaskUserIP", obj.LaskUserIP);
			param.Add("@TitlePoint", obj.TitlePoint);

			#endregion

			//插入记录的SQL文本
			string sql = "Insert Into ";
			sql += "[User_Mst] ";
			sql += "( ";
			// Columns and values are paired by position; adding a field means adding a column, a
			// placeholder and a param.Add with the same name. RealNameChk and adminintro are not
			// part of this insert.
			sql += "[UserID], [Username], [RoleID], [LoginPwd], [PayPwd], [Realname], [Nominater], [Mail], [IsInceptMail], [Sex], [Birthday], [GetMoneyID], [GetMoneyRemark], [CardType], [CardID], [IsAuthedCard], [Question], [Answer], [TaskSignNum], [TaskJoinNum], [TaskPublishNum], [EPoint], [Phone], [Mobel], [IsAuthedMobel], [IsInceptMMS], [Province], [City], [Area], [Address], [Postcode], [HomePage], [Head], [MSN], [QQ], [IsKeepSecret], [Remark], [RegTime], [LoginTime], [LoginTimes], [AuditTime], [Auditer], [AuditState], [IsAdmin], [IsForbidden], [IsDelete], [DeleteTime],[ClassBelong],[TagNo],[TagUserID],[Realchecktype] ,[LaskUserIP] ,[TitlePoint]";
			sql += ") ";
			sql += "Values";
			sql += "(";
			sql += " @UserID, @Username, @RoleID, @LoginPwd, @PayPwd, @Realname, @Nominater, @Mail, @IsInceptMail, @Sex, @Birthday, @GetMoneyID, @GetMoneyRemark, @CardType, @CardID, @IsAuthedCard, @Question, @Answer, @TaskSignNum, @TaskJoinNum, @TaskPublishNum, @EPoint, @Phone, @Mobel, @IsAuthedMobel, @IsInceptMMS, @Province, @City, @Area, @Address, @Postcode, @HomePage, @Head, @MSN, @QQ, @IsKeepSecret, @Remark, @RegTime, @LoginTime, @LoginTimes, @AuditTime, @Auditer, @AuditState, @IsAdmin, @IsForbidden, @IsDelete, @DeleteTime,@ClassBelong,@TagNo,@TagUserID,@Realchecktype ,@LaskUserIP ,@TitlePoint ";
			sql += ")";
            try
            {
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                // Unlike the other write methods, the thrown message here includes the SQL text.
                throw new Exception("操作User_Mst出错:" + sql);
            }
		}
		
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="obj">对象.修改对像中的属性为新修改过的.再把该对象传入本方法</param>
		/// <returns></returns>
		public bool UpdateEntity(User_Mst obj)
		{
			// Every column except UserID and Username is rewritten, so obj must be a fully loaded
			// entity; a property left at its default overwrites the stored value.
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			#region 字段绑定值
			param.Add("@RoleID", obj.RoleID);
			param.Add("@LoginPwd", obj.LoginPwd);
			param.Add("@PayPwd", obj.PayPwd);
			param.Add("@Realname", obj.Realname);
			param.Add("@Nominater", obj.Nominater);
			param.Add("@Mail", obj.Mail);
			param.Add("@IsInceptMail", obj.IsInceptMail);
			param.Add("@Sex", obj.Sex);
			param.Add("@Birthday", obj.Birthday);
			param.Add("@GetMoneyID", obj.GetMoneyID);
			param.Add("@GetMoneyRemark", obj.GetMoneyRemark);
			param.Add("@CardType", obj.CardType);
			param.Add("@CardID", obj.CardID);
			param.Add("@IsAuthedCard", obj.IsAuthedCard);
			param.Add("@Question", obj.Question);
			param.Add("@Answer", obj.Answer);
			param.Add("@TaskSignNum", obj.TaskSignNum);
			param.Add("@TaskJoinNum", obj.TaskJoinNum);
			param.Add("@TaskPublishNum", obj.TaskPublishNum);
			param.Add("@EPoint", obj.EPoint);
			param.Add("@Phone", obj.Phone);
			param.Add("@Mobel", obj.Mobel);
			param.Add("@IsAuthedMobel", obj.IsAuthedMobel);
			param.Add("@IsInceptMMS", obj.IsInceptMMS);
			param.Add("@Province", obj.Province);
			param.Add("@City", obj.City);
			param.Add("@Area", obj.Area);
			param.Add("@Address", obj.Address);
			param.Add("@Postcode", obj.Postcode);
			param.Add("@HomePage", obj.HomePage);
			param.Add("@Head", obj.Head);
			param.Add("@MSN", obj.MSN);
			param.Add("@QQ", obj.QQ);
			param.Add("@IsKeepSecret", obj.IsKeepSecret);
			param.Add("@Remark", obj.Remark);
			param.Add("@RegTime", obj.RegTime);
			param.Add("@LoginTime", obj.LoginTime);
			param.Add("@LoginTimes", obj.LoginTimes);
			param.Add("@AuditTime", obj.AuditTime);
			param.Add("@Auditer", obj.Auditer);
			param.Add("@AuditState", obj.AuditState);
			param.Add("@IsAdmin", obj.IsAdmin);
			param.Add("@IsForbidden", obj.IsForbidden);
			param.Add("@IsDelete", obj.IsDelete);
			param.Add("@DeleteTime", obj.DeleteTime);
			param.Add("@RealNameChk", obj.RealNameChk);
			param.Add("@adminintro", obj.AdminIntro);
			param.Add("@TagNo", obj.TagNo);
			param.Add("@TagUserID", obj.TagUserID);
			param.Add("@Realchecktype", obj.Realchecktype);
			param.Add("@ClassBelong", obj.ClassBelong);
			param.Add("@LaskUserIP", obj.LaskUserIP);
			param.Add("@TitlePoint", obj.TitlePoint);

			param.Add("@Username", obj.Username);
			#endregion
			string sql;
			//更新所有字段,以用户名为条件

			sql = "Update ";
			sql += "[User_Mst] ";
			sql += "Set ";
			sql += "[RoleID]=@RoleID, [LoginPwd]=@LoginPwd, [PayPwd]=@PayPwd, [Realname]=@Realname, [Nominater]=@Nominater, [Mail]=@Mail, [IsInceptMail]=@IsInceptMail, [Sex]=@Sex, [Birthday]=@Birthday, [GetMoneyID]=@GetMoneyID, [GetMoneyRemark]=@GetMoneyRemark, [CardType]=@CardType, [CardID]=@CardID, [IsAuthedCard]=@IsAuthedCard, [Question]=@Question, [Answer]=@Answer, [TaskSignNum]=@TaskSignNum, [TaskJoinNum]=@TaskJoinNum, [TaskPublishNum]=@TaskPublishNum, [EPoint]=@EPoint, [Phone]=@Phone, [Mobel]=@Mobel, [IsAuthedMobel]=@IsAuthedMobel, [IsInceptMMS]=@IsInceptMMS, [Province]=@Province, [City]=@City, [Area]=@Area, [Address]=@Address, [Postcode]=@Postcode, [HomePage]=@HomePage, [Head]=@Head, [MSN]=@MSN, [QQ]=@QQ, [IsKeepSecret]=@IsKeepSecret, [Remark]=@Remark,[RegTime]=@RegTime, [LoginTime]=@LoginTime, [LoginTimes]=@LoginTimes, [AuditTime]=@AuditTime, [Auditer]=@Auditer, [AuditState]=@AuditState, [IsAdmin]=@IsAdmin, [IsForbidden]=@IsForbidden, [IsDelete]=@IsDelete, [DeleteTime]=@DeleteTime , RealNameChk=@RealNameChk,[adminintro]=@adminintro,TagNo=@TagNo,[TagUserID]=@TagUserID,Realchecktype=@Realchecktype,[ClassBelong]=@ClassBelong,[LaskUserIP]=@LaskUserIP ,[TitlePoint]=@TitlePoint ";
			sql += "Where ";
			// Rows are found by Username, not UserID, so a user cannot be renamed through this
			// method; @Username is bound last to match this condition.
			sql += " [Username]=@Username";
            try
            {
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                // The thrown message carries the original error text, but the SQL text goes only
                // to the log.
                throw new Exception("操作User_Mst出错" + ex.Message);
            }
		}

		/// <summary>
		/// 更新一条记录.用户自己的
		/// </summary>
		/// <param name="obj">对象.修改对像中的属性为新修改过的.再把该对象传入本方法</param>
		/// <returns></returns>
		public bool UpdateEntityAccountInfo(User_Mst obj)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			#region 字段绑定值
			param.Add("@PayPwd", obj.PayPwd);
			param.Add("@Realname", obj.Realname);
			param.Add("@GetMoneyID", obj.GetMoneyID);
			param.Add("@LoginPwd", obj.LoginPwd);
			param.Add("@PayPwd", obj.PayPwd);
			param.Add("@Realname", obj.Realname);
			param.Add("@GetMoneyRemark", obj.GetMoneyRemark);
			param.Add("@CardType", obj.CardType);
			param.Add("@CardID", obj.CardID);
			param.Add("@IsAuthedCard", obj.IsAuthedCard);
			param.Add("@Phone", obj.Phone);
			param.Add("@Address", obj.Address);
			param.Add("@Postcode", obj.Postcode);
			param.Add("@Username", obj.Username);
			#endregion
			string sql;
			sql = "Update ";
			sql += "[User_Mst] ";
			sql += "Set ";
			// Only these ten payment, identity and contact columns change; the login password,
			// points, flags and every other column keep their stored values.
			sql += "[PayPwd]=@PayPwd, [Realname]=@Realname, [GetMoneyID]=@GetMoneyID, [GetMoneyRemark]=@GetMoneyRemark, [CardType]=@CardType, [CardID]=@CardID, [IsAuthedCard]=@IsAuthedCard, [Phone]=@Phone, [Address]=@Address, [Postcode]=@Postcode ";
			sql += "Where ";
			// Like UpdateEntity, this finds the row by Username.
			sql += "[Username]=@Username";
            try
            {
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作User_Mst出错");
            }
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="username"></param>
		/// <returns></returns>
		public bool DeleteEntity(string username)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			param.Add("@Username",username);
			// Removes the account row by name; this method touches no other table.
			string sql = "Delete From [User_Mst] Where [UserName] =@UserName";
            try
            {
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql,param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作User_Mst出错");
            }
		}

		/// <summary>
		/// 删除一条记录(根据用户ID)
		/// </summary>
		/// <param name="UserID"></param>
		/// <returns></returns>
		public bool DeleteEntityByID(string UserID)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			param.Add("@UserID",UserID);
			// Removes the account row by its generated UserID instead of by name.
			string sql = "Delete From [User_Mst] Where [UserID] = @UserID";
            try
            {
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql,param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作User_Mst出错");
            }
		}
		/// <summary>
		/// 取消权威认证
		/// </summary>
		/// <param name="username"></param>
		/// <returns></returns>
		public bool adminintro(string username)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			param.Add("@Username",username);
			// Sets AdminIntro to 1 for the named user and changes no other column.
			string sql = "Update [User_Mst] Set [AdminIntro]=1 where [UserName]=@UserName";
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql,param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw ex;
            }
		}

		
		/// <summary>
		/// 检查用户的邮件
		/// </summary>
		/// <param name="mail"></param>
		/// <returns>如果已存在，返回true</returns>
		public static bool checkUserMail(string mail)
		{
			Minedor.Entity.User_Mst um=Minedor.BusFacade.User_MstFac.GetEntityByMail(mail);
			// Any non-empty entity returned for the address means the mail is already in use.
			if(!um.IsEmpty)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 检查用户名重复
		/// </summary>
		/// <param name="uname">用户名</param>
		/// <returns></returns>
		public static string[] checkUserName(string uname)
		{
			// Element 0 is "true" or "false" and element 1 holds the message; on success both are
			// "true". Checks stop at the first failure, and the database lookups come last.
			string[] strback=new string[2];
			//默认gb2312编码
			System.Text.Encoding chracterEncoding=System.Text.Encoding.GetEncoding("GB2312");
			if(System.Configuration.ConfigurationManager.AppSettings["charset"] !=null)
			{
				// A charset setting overrides the GB2312 default; a name that Encoding.GetEncoding
				// does not recognise makes it throw.
				chracterEncoding=System.Text.Encoding.GetEncoding(System.Configuration.ConfigurationManager.AppSettings["charset"]);
			}
				
			//配置文件，没有设置charset的话
			if(chracterEncoding == System.Text.Encoding.GetEncoding("GB2312"))
			{
				// When the effective encoding is GB2312, the name must be 4 to 10 bytes, counted
				// with Encoding.Default (the process's default code page), not with
				// chracterEncoding. Under a GB2312 code page a Chinese character counts 2 bytes,
				// so 5 characters (10 bytes) pass, 6 (12) fail, and abc (3) fails.
				int lenth=System.Text.Encoding.Default.GetByteCount(uname);
				if(lenth>10 || lenth<4)
				{
					strback[0]="false";
					strback[1]="最少4个字符最多10个字符(5个汉字)";
					return strback;
				}
			}
			else
			{
				// Other encodings count characters instead, from 2 to 10, so "ab" passes here but
				// would fail the byte rule above.
				if(uname.Length >10 || uname.Length <2)
				{
					strback[0]="false";
					strback[1]="用户名只能有2~10个字符.并无法使用特殊字符";
					return strback;
				}

			}

			// Only this reserved-name test trims the name, and the comparison is case-sensitive,
			// so "Admin" is not caught.
			if(uname.Trim() =="system" || uname.Trim()=="admin")
			{
				strback[0]="false";
				strback[1]="系统帐户.禁止使用";
				return strback;
			}
			// Rejects <, >, &, ?, % and a space anywhere in the name; other punctuation is left to
			// the banned-word check below.
			if(uname.IndexOf("<")>=0 || uname.IndexOf(">")>=0 || uname.IndexOf("&")>=0 || uname.IndexOf("?")>=0
				|| uname.IndexOf("%")>=0 || uname.IndexOf(" ")>=0)
			{
				strback[0]="false";
				strback[1]="用户名中有非法字符或空格";
				return strback;
			}
			// An existing User_Mst row with this name makes the name unavailable, and the
			// banned-word check is then skipped.
			Minedor.Entity.User_Mst muser=User_MstFac.GetEntity(uname);
			if(!muser.IsEmpty) 
			{
                strback[0] = "false";
                strback[1] = "该用户名已经被使用";
			}
            else
            {
                // SystemConfig.CheckUserName returns the same two-element shape; its second
                // element is appended to the rejection message.
                string[] chkResult = SystemConfig.CheckUserName(uname);
                if (chkResult[0] == "false")
                {
                    strback[0] = "false";
                    strback[1] = "该用户名有禁用的字符:" + chkResult[1];
                }
                else
                {
                    strback[0] = "true";
                    strback[1] = "true";
                }
            }
			return strback;
		}
	}
}
