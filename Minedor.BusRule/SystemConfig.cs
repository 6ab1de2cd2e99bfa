/*
 * Holds site-wide settings loaded from the Parameter table, where each row's ParamName names a
 * public property and ParamValue holds its value. The constructor takes that table from DataCache
 * under "config", or reads it through GetAllparams and caches it, then Initdata assigns each row
 * by reflection. UpdateSysConfig() walks the same rows the other way, turning each property back
 * into text and writing it with Buildsql; updateConfig writes one named parameter. CheckUserName
 * and CheckUserInput build a fresh instance and test text against blocked-word lists separated by
 * commas or bars.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;
using Minedor.Access;
using Minedor.ClassLibrary;

namespace Minedor.BusRule
{
    /// <summary>
    ///SystemConfig 的摘要说明
    /// </summary>
    [Serializable]
    public class SystemConfig
    {
        /// <summary>
        /// Each field backs the public property of the same name. Initdata fills it by matching a
        /// Parameter row's ParamName to that property name, so renaming a property breaks loading
        /// and saving of its row.
        /// </summary>
        private bool _allowreg; //参数AllowReg
        private bool _autoRegFinish;//参数AutoRegFinish
        private User_Role _defaultUserRole;//参数DefaultUserRole
        private bool _hasLoginNumber;//参数HasLoginNumber
        private string _pauseRegPage;//参数PauseRegPage
        private int _PointReg;//参数PointReg
        private int _pointIntro; //参数PointIntro
        private int _PointLogin;//参数PointLogin
        private string _regText;//参数RegText
        private int _iaskMaxDay;//参数iaskMaxDay
        private int _uploadSize;//参数UploadSize
        private string _uploadType;//参数UploadType
        private string _userNameShift;//参数UserNameShift
        private string _userTextShift;//参数UserTextShift
        private string _webSiteCopyright;//参数WebSiteCopyright
        private string _webSiteDescription;//参数WebSiteDescription
        private string _webSiteLogo;//参数WebSiteLogo
        private string _webSiteMeta;//参数WebSiteMeta
        private string _webSiteName;//参数WebSiteName
        private string _webSiteURL;//参数WebSiteURL

        private bool _EmailReg;//参数EmailReg
        private bool _EmailGetPwd;//参数EmailGetPwd
        private string _EmailFrom;//参数EmailFrom
        private string _EmailSmtp;//参数EmailSmtp
        private int _EmailSmtpPort;//参数EmailSmtpPort
        private string _EmailUserName;//参数EmailUserName
        private string _EmailPassword;//参数EmailPassword
        private bool _OpenRealName;//参数OpenRealName
        private bool _IAskAutoPost;//IAskAutoPost
        private int _PointAskMin;//PointAskMin
        private int _PointCancelAsk;//PointCancelAsk
        private int _PointAddAnswer;//PointAddAnswer
        private int _PointPrase;//PointPrase
        private bool _IAskAnswerAutoPost;//IAskAnswerAutoPost
        private int _PointShare;//PointShare
        private int _EmailSendPowerUser;//EmailSendPowerUser
        private int _Pointanonymous;//Pointanonymous
        private int _RefrushDefaultTime;//RefrushDefaultTime
        private bool _OpenPresent;//OpenPresent
        private string _HtmlPath;//HtmlPath
        private bool _ViewUserIP;//ViewUserIP
        private bool _OpenUploadFile;//OpenUploadFile
        private bool _UseCharSplit;//UseCharSplit

        /// <summary>
        /// These two have no 参数 comment, but they load and save like the others whenever Parameter
        /// holds rows with matching names.
        /// </summary>
        private bool _MailSendAnswer;
        public bool MailSendAnswer
        {
            set { _MailSendAnswer = value; }
            get { return _MailSendAnswer; }
        }

        private bool _MailSendTimeOut;
        public bool MailSendTimeOut
        {
            set { _MailSendTimeOut = value; }
            get { return _MailSendTimeOut; }
        }

        /// <summary>
        /// This field backs the TaskBeginOnAudit property declared near the end of the class.
        /// </summary>
        private bool _TaskBeginOnAudit;
        public bool OpenUploadFile
        {
            set { _OpenUploadFile = value; }
            get { return _OpenUploadFile; }
        }

        public bool ViewUserIP
        {
            set { _ViewUserIP = value; }
            get { return _ViewUserIP; }
        }
        public string HtmlPath
        {
            set { _HtmlPath = value; }
            get { return _HtmlPath; }
        }
        public bool OpenPresent
        {
            set { _OpenPresent = value; }
            get { return _OpenPresent; }
        }
        public int RefrushDefaultTime
        {
            set { _RefrushDefaultTime = value; }
            get { return _RefrushDefaultTime; }
        }
        public int Pointanonymous
        {
            set { _Pointanonymous = value; }
            get { return _Pointanonymous; }
        }
        public int EmailSendPowerUser
        {
            set { _EmailSendPowerUser = value; }
            get { return _EmailSendPowerUser; }
        }

        public bool IAskAnswerAutoPost
        {
            set { _IAskAnswerAutoPost = value; }
            get { return _IAskAnswerAutoPost; }
        }
        public int PointShare
        {
            set { _PointShare = value; }
            get { return _PointShare; }
        }
        public int PointCancelAsk
        {
            set { _PointCancelAsk = value; }
            get { return _PointCancelAsk; }
        }
        public int PointPrase
        {
            set { _PointPrase = value; }
            get { return _PointPrase; }
        }
        public int PointAddAnswer
        {
            set { _PointAddAnswer = value; }
            get { return _PointAddAnswer; }
        }
        public bool OpenRealName
        {
            set { _OpenRealName = value; }
            get { return _OpenRealName; }
        }
        public bool IAskAutoPost
        {
            set { _IAskAutoPost = value; }
            get { return _IAskAutoPost; }
        }
        public int PointAskMin
        {
            set { _PointAskMin = value; }
            get { return _PointAskMin; }
        }
        public string EmailPassword
        {
            set { _EmailPassword = value; }
            get { return _EmailPassword; }
        }
        public string EmailUserName
        {
            set { _EmailUserName = value; }
            get { return _EmailUserName; }
        }
        public int EmailSmtpPort
        {
            set { _EmailSmtpPort = value; }
            get { return _EmailSmtpPort; }
        }
        public string EmailSmtp
        {
            set { _EmailSmtp = value; }
            get { return _EmailSmtp; }
        }
        public string EmailFrom
        {
            set { _EmailFrom = value; }
            get { return _EmailFrom; }
        }
        public bool EmailGetPwd
        {
            set { _EmailGetPwd = value; }
            get { return _EmailGetPwd; }
        }
        public bool EmailReg
        {
            set { _EmailReg = value; }
            get { return _EmailReg; }
        }
        public bool AllowReg
        {
            set { _allowreg = value; }
            get { return _allowreg; }
        }
        public bool AutoRegFinish
        {
            set { _autoRegFinish = value; }
            get { return _autoRegFinish; }
        }
        /// <summary>
        /// The role is loaded through User_RoleFac from an integer ID and is written back to
        /// Parameter as that role's RoleID.
        /// </summary>
        public User_Role DefaultUserRole
        {
            set { _defaultUserRole = value; }
            get { return _defaultUserRole; }
        }
        public bool HasLoginNumber
        {
            set { _hasLoginNumber = value; }
            get { return _hasLoginNumber; }
        }
        public string PauseRegPage
        {
            set { _pauseRegPage = value; }
            get { return _pauseRegPage; }
        }
        public int PointReg
        {
            set { _PointReg = value; }
            get { return _PointReg; }
        }
        public int PointIntro
        {
            set { _pointIntro = value; }
            get { return _pointIntro; }
        }
        public int PointLogin
        {
            set { _PointLogin = value; }
            get { return _PointLogin; }
        }
        public string RegText
        {
            get { return _regText; }
            set { _regText = value; }
        }
        public int IaskMaxDay
        {
            set { _iaskMaxDay = value; }
            get { return _iaskMaxDay; }
        }
        public int UploadSize
        {
            set { _uploadSize = value; }
            get { return _uploadSize; }
        }
        public string UploadType
        {
            set { _uploadType = value; }
            get { return _uploadType; }
        }
        public string UserNameShift
        {
            set { _userNameShift = value; }
            get { return _userNameShift; }
        }
        public string UserTextShift
        {
            get { return _userTextShift; }
            set { _userTextShift = value; }
        }
        public string WebSiteCopyright
        {
            set { _webSiteCopyright = value; }
            get { return _webSiteCopyright; }
        }
        public string WebSiteDescription
        {
            set { _webSiteDescription = value; }
            get { return _webSiteDescription; }
        }
        public string WebSiteLogo
        {
            set { _webSiteLogo = value; }
            get { return _webSiteLogo; }
        }
        public string WebSiteMeta
        {
            set { _webSiteMeta = value; }
            get { return _webSiteMeta; }
        }
        public string WebSiteName
        {
            set { _webSiteName = value; }
            get { return _webSiteName; }
        }
        public string WebSiteURL
        {
            set { _webSiteURL = value; }
            get { return _webSiteURL; }
        }
        public bool TaskBeginOnAudit
        {
            set { _TaskBeginOnAudit = value; }
            get { return _TaskBeginOnAudit; }
        }
        public bool UseCharSplit
        {
            set { _UseCharSplit = value; }
            get { return _UseCharSplit; }
        }
        /// <summary>
        /// 是否整合论坛:web.config中设置了论坛数据库BBSDataSource
        /// </summary>
        public bool OpenBBS
        {
            // This value is read from web.config on every access and not from Parameter. A
            // Parameter row named OpenBBS would make Initdata fail, because the property has no
            // setter.
            get { return !string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["BBSDataSource"]); }
        }
        private DataTable GetAllparams()
        {
            // The whole table is returned; the constructor caches exactly this result.
            string strSQL = "Select * From [Parameter]";

            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();

            DataAccess accessData = DataAccessFactory.CreateDataAccess(property);
            DataSet ds;
            try
            {
                // Close is also called on the success path; the finally block closes again only
                // when an exception has left the connection open.
                accessData.Open();
                ds = accessData.ExecuteDataset(CommandType.Text, strSQL);
                accessData.Close();
                // Returns the first table, or null when no DataSet came back.
                if (ds != null)
                    return ds.Tables[0];
                return null;
            }
            catch (Exception ex)
            {
                // The wrapped message keeps the underlying error text appended.
                throw new Exception("操作Parameter表出错" + ex.Message);
            }
            finally
            {
                if (!accessData.IsClosed)
                    accessData.Close();
            }
        }


        //系统设置构造函数
        public SystemConfig()
        {
            // All instances share the cache key "config", and 600 is passed as the cache argument.
            // Changes to Parameter rows are not seen by new instances until that entry is
            // replaced.
            if (DataCache.Get("config") != null)
            {
                DataTable dt = (DataTable)DataCache.Get("config");
                Initdata(dt);
            }
            else
            {
                DataTable dt = GetAllparams();
                Initdata(dt);
                DataCache.Insert("config", dt, 600);
            }
        }

        /// <summary>
        /// 数据库字段替换配置文件的默认字段
        /// </summary>
        private void Initdata(DataTable dt)
        {
            try
            {
                // Any failing row stops the loop, so settings from rows after it keep their field
                // defaults.
                foreach (DataRow dr in dt.Rows)
                {

                    try
                    {
                        if (dr["ParamName"] != null)
                        {
                            // Only this name check ignores case. GetProperty below still needs the
                            // exact casing "DefaultUserRole", and ParamValue must be an integer
                            // role ID.
                            if (dr["ParamName"].ToString().ToLower() == "defaultuserrole")
                            {
                                GetType().GetProperty(dr["ParamName"].ToString()).SetValue(this, User_RoleFac.GetEntity(int.Parse(dr["ParamValue"].ToString())), null);
                            }
                            else if (GetType().GetProperty(dr["ParamName"].ToString()).PropertyType.ToString() == "System.Int32")
                            {
                                GetType().GetProperty(dr["ParamName"].ToString()).SetValue(this, Convert.ToInt32(dr["ParamValue"]), null);
                            }
                            else if (GetType().GetProperty(dr["ParamName"].ToString()).PropertyType.ToString() == "System.Boolean")
                            {
                                // Booleans are stored as integers: "0" gives false, while "1" or
                                // any other nonzero integer such as "2" gives true. Text such as
                                // "true" fails int.Parse.
                                GetType().GetProperty(dr["ParamName"].ToString()).SetValue(this, Convert.ToBoolean(int.Parse(dr["ParamValue"].ToString())), null);
                            }
                            else if (GetType().GetProperty(dr["ParamName"].ToString()).PropertyType.ToString() == "System.Single")
                            {
                                GetType().GetProperty(dr["ParamName"].ToString()).SetValue(this, float.Parse(dr["ParamValue"].ToString()), null);
                            }
                            else
                            {
                                // Every other type, which here means string, receives the raw
                                // ParamValue object without conversion.
                                GetType().GetProperty(dr["ParamName"].ToString()).SetValue(this, dr["ParamValue"], null);
                            }
                        }
                    }
                    catch
                    {
                        // The message is only the parameter name, and the outer catch prefixes it.
                        // For example, a bad row "Foo" surfaces as "系统配置参数类型出错Foo".
                        throw new Exception(dr["ParamName"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("系统配置参数类型出错" + e.Message);
            }
        }

        /// <summary>
        /// 组合SQL语句
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="paramValue">参数值</param>
        private bool Buildsql(string paramName, string paramValue)
        {
            // There is no catch here, so errors reach UpdateSysConfig(), which replaces them with
            // its own message.
            Minedor.Access.Access a = new Minedor.Access.Access();
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@ParamValue", paramValue);
            pc.Add("@ParamName", paramName);
            return a.ExecuteSql("update [Parameter] set ParamValue=@ParamValue where ParamName=@ParamName ", pc);
        }

        /// <summary>
        /// 更新系统参数
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="paramValue">参数值</param>
        static private bool UpdateSysConfig(string paramName, string paramValue)
        {
            // This is the same statement as Buildsql, but failures are swapped for a fixed
            // message.
            Minedor.Access.Access a = new Minedor.Access.Access();
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@ParamValue", paramValue);
                pc.Add("@ParamName", paramName);
                return a.ExecuteSql("update [Parameter] set ParamValue=@ParamValue where ParamName=@ParamName ", pc);
            }
            catch
            {
                throw new Exception("更新系统配置出错");
            }
        }

        /// <summary>
        /// 更新全部参数
        /// </summary>
        public bool UpdateSysConfig()
        {
            // The parameter names come fresh from the database, not from the cache, so every
            // current row is saved.
            DataTable dt = GetAllparams();
            string[] s = new string[dt.Rows.Count];
            string pane;
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).PropertyType.ToString() == "System.Boolean")
                    {
                        // Booleans are written as "1" or "0", the form that Initdata parses back.
                        pane = Convert.ToInt32(GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).GetValue(this, null)).ToString();
                    }
                    else if (GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).PropertyType.ToString() == "Minedor.Entity.Dictionary")
                    {
                        // No property of this class has that type; the branch would write KeyValue
                        // for one that did.
                        pane = ((Minedor.Entity.Dictionary)GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).GetValue(this, null)).KeyValue;
                    }
                    else if (GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).PropertyType.ToString() == "Minedor.Entity.User_Role")
                    {
                        pane = ((Minedor.Entity.User_Role)GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).GetValue(this, null)).RoleID.ToString();
                    }
                    else
                    {
                        // All remaining types are saved with ToString, so a string property left
                        // null makes this throw and ends the loop.
                        pane = (GetType().GetProperty(dt.Rows[i]["ParamName"].ToString()).GetValue(this, null)).ToString();
                    }

                    // Buildsql's result is ignored, so the method returns true whenever nothing
                    // threw. The cached "config" table is not refreshed here.
                    Buildsql(dt.Rows[i]["ParamName"].ToString(), pane);
                }
                return true;
            }
            catch
            {
                // Rows already written before a failure are not reverted by this method.
                throw new Exception("更新数据参数时出错.");
            }
        }


        /// <summary>
        /// 修改配置
        /// </summary>
        public static bool updateConfig(string paramName, string paramValue)
        {
            // Writes one row directly; fields of existing instances and the cached table keep
            // their old values.
            return UpdateSysConfig(paramName, paramValue);
        }

        /// <summary>
        /// 检测用户名是否冲突
        /// </summary>
        public static string[] CheckUserName(string username)
        {
            SystemConfig sc = new SystemConfig();
            string userName_shift = sc.UserNameShift; //获得用户名屏蔽字
            // For example, "admin,,root|test" splits into "admin", "", "root" and "test", and the
            // empty entry is skipped below.
            string[] userName_shifts = userName_shift.Split(',', '|');

            for (int i = 0; i < userName_shifts.Length; i++)
            {
                string u = userName_shifts[i];
                // This is a case-sensitive substring test that returns the first listed word
                // found. For example, "superadmin" checked against "admin|root" gives
                // {"false","admin"}.
                if (username.IndexOf(u) >= 0 && u.Trim() != "")
                    return new string[] { "false", u };
            }

            return new string[] { "true", "" };
        }

        /// <summary>
        /// 检测输入文本是否冲突
        /// </summary>
        /// <param name="txt"></param>
        static public string[] CheckUserInput(string txt)
        {
            // Blank input returns {"true","true"}, whose second element differs from the
            // {"true",""} returned when text passes, although both start with "true".
            if (txt == null || txt.Trim() == "")
                return new string[] { "true", "true" };
            SystemConfig sc = new SystemConfig();
            string userText_shift = sc.UserTextShift; //获得用户输入屏蔽字

            string[] userText_shifts = userText_shift.Split(',', '|');

            for (int i = 0; i < userText_shifts.Length; i++)
            {
                string u = userText_shifts[i];
                // Empty or whitespace-only entries are skipped, since every string contains the
                // empty string.
                if (u.Trim() != "")
                    if (txt.IndexOf(u) >= 0)
                        return new string[] { "false", u };
            }

            return new string[] { "true", "" };
        }

        public static string getVersion()
        {
            // Returns a fixed literal; it is not read from Parameter.
            return "爱问 2008.02.15";
        }
    }
}
