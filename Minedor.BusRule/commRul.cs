/*
 * Shared static helpers for the web layer. Some doctor single quotes for SQL literals, hash or
 * Base64-convert strings, or strip and escape markup for display. Others copy, restore or compact
 * the database file found through Access.Access.GetDBPath. checkWebSite checks the request host
 * against DES-decrypted entries in Accredit and its port against a list. Province and city tables
 * are read with Websharp DataAccess, and getAreaScript turns them into a script that fills a city
 * drop-down when a province is chosen.
 */
using System;
using System.IO;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

using Websharp.Data;
using Minedor.Accredit;
using Minedor.Access;

namespace Minedor.BusRule
{
	public sealed class commRul
	{
		/// <summary>
		/// Doubling each single quote, as in O'Neil to O''Neil, keeps the value inside a
		/// single-quoted SQL literal. The getCity and getProvince queries below depend on this.
		/// </summary>
		public static string CheckSqlStr(string s)
		{
			return s.Replace("'","''");
		}
		public static string Encrypt(string str)
		{
			string strPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
			// FormsAuthentication gives 32 uppercase hex digits. Removing the first 8, then the 8
			// after index 16, leaves original positions 8 to 23: 16 digits, lowercased next.
			strPassword = strPassword.Remove(0, 8);
			strPassword = strPassword.Remove(16, 8);
			strPassword = strPassword.ToLower();
			return strPassword;
		}
		public static string DecodeBase64(string code_type,string code)
		{
			string decode = "";
			// Bad Base64 throws here, outside the try. Only an unknown encoding name falls back to
			// returning the input unchanged.
			byte[] bytes = Convert.FromBase64String(code);
			try
			{
				decode = Encoding.GetEncoding(code_type).GetString(bytes);
			}
			catch
			{
				decode = code;
			}
			return decode;
		}
		public string EncodeBase64(string code_type,string code)
		{
			string encode = "";
			// Unlike DecodeBase64, this is an instance method. An unknown encoding throws here,
			// before the try.
			byte[] bytes = Encoding.GetEncoding(code_type).GetBytes(code);
			try
			{
				encode = Convert.ToBase64String(bytes);
			}
			catch
			{
				encode = code;
			}
			return encode;
		}
		public static bool CompactDatabase()
		{
			string[] dbconn = Access.Access.GetDBPath();
			Interop.Msjro.JetEngineClass je = new Interop.Msjro.JetEngineClass();
			string connStr  = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+dbconn[0]+dbconn[1]; 
			// Compacts into a sibling file named with .bak.mdb added, with Encrypt Database set.
			string connStr_un = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+dbconn[0]+dbconn[1]+".bak.mdb;Encrypt Database=True"; 
			try
			{  
				je.CompactDatabase(connStr,connStr_un);
				// The original file is deleted only after compaction has succeeded, and the
				// compacted copy then takes its name.
				File.Delete(dbconn[0]+dbconn[1]);
				File.Move(dbconn[0]+dbconn[1]+".bak.mdb",dbconn[0]+dbconn[1]);
				return true;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		public static bool BackUpDataBase(string filePath,bool overwrite)
		{
			string[] dbconn = Access.Access.GetDBPath();
			try
			{
				if (Directory.Exists(filePath)) return false; // .NET's File.Copy refuses a folder; Mono's copies into it
				// Returns false, never an exception, on any copy failure. overwrite decides
				// whether an existing target is replaced.
				File.Copy(dbconn[0]+dbconn[1],filePath,overwrite);
				return true;
			}
			catch
			{
				return false;
			}
		}
		public static bool ReStoreDataBase(string filePath)
		{
			string[] dbconn = Access.Access.GetDBPath();
			try
			{
				// Overwrites the live database file with the given file and returns false on any
				// failure.
				File.Copy(filePath,dbconn[0]+dbconn[1],true);
				return true;
			}
			catch
			{
				return false;
			}
		}
        public static string TrantoHTML(string aTransString)
        {
            // Null or empty input gives "" before any conversion.
            if (aTransString == null || aTransString == "") return "";
            string aResult = "";
            aTransString = fromattexttohtml(aTransString);
            aResult = aTransString;
            return aResult;
        }
        public static string formathtml(string s)
        {
            char[] arrchar = s.ToCharArray();
            string Result = "";
            bool charOn = true;
            // Drops every character from '<' to the next '>', brackets included. "a<b>c</b>d"
            // becomes "acd". A '<' that is never closed drops the rest of the string.
            foreach (char c in arrchar)
            {
                if (c == '<')
                {
                    charOn = false;
                }
                else if (c == '>')
                {
                    charOn = true;
                }
                else
                {
                    if (charOn)
                    {
                        Result += c.ToString();
                    }
                }
            }
            return Result;
        }
        //文本内容转化为HTML
        private static string fromattexttohtml(string s)
        {
            // Only the listed casings of an opening script tag are escaped. Then each \n becomes
            // <br/>.
            StringBuilder sb = new StringBuilder(s);
            sb.Replace("<script", "&lt;script");
            sb.Replace("< script", "&lt;script");
            sb.Replace("< Script", "&lt;script");
            sb.Replace("< SCRIPT", "&lt;script");
            sb.Replace("<SCRIPT", "&lt;script");
            sb.Replace("<Script", "&lt;script");
            sb.Replace("\n","<br/>");
            return sb.ToString();
        }
        public static string subtitle(object ClassTitle, int titlelength)
        {
            // A null ClassTitle throws. "..." is added only when the text was longer, so "abcdef"
            // with 3 gives "abc...".
            string tmp = ClassTitle.ToString();
            if (tmp.Length > titlelength)
            {
                tmp = tmp.Substring(0, titlelength) + "...";
            }
            return tmp;
        }
        public static string subcat(object ClassTitle, int titlelength)
        {
            // Tags are stripped before the length is measured, and no ellipsis is added.
            string tmp = formathtml(ClassTitle.ToString());
            if (tmp.Length > titlelength)
            {
                tmp = tmp.Substring(0, titlelength);
            }
            return tmp;
        }

        public static bool checkWebSite()
        {
            bool hostcheck = false;
            bool portcheck = false;
            // Host and port must both match. An empty host list fails at once.
            if (Accredit.Accredit.websiteurl.Trim() == "") return false;
            foreach (string allowhost in Accredit.Accredit.websiteurl.Split('|'))
            {
                try
                {
                    // Each '|'-separated entry is decrypted and compared exactly with the request
                    // host. One match sets hostcheck, and the loop carries on.
                    if (HttpContext.Current.Request.Url.Host == Decrypt(allowhost))
                    {
                        hostcheck = true;
                    }
                }
                catch (CryptographicException)
                {
                    //不能解密的授权项不匹配任何主机
                }
            }
            // Port 80 passes without checking the list. Any other port must equal one entry of
            // websiteport, where empty entries are skipped and a non-numeric entry makes int.Parse
            // throw.
            if (HttpContext.Current.Request.Url.Port != 80)
            {
                foreach (string allowport in Accredit.Accredit.websiteport.Split('|'))
                {
                    if (allowport != "")
                    {
                        if (HttpContext.Current.Request.Url.Port == int.Parse(allowport))
                        {
                            portcheck = true;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                portcheck = true;
            }
            if (hostcheck == false || portcheck == false)
            {
                return false;
            }
            return true;
        }
       
        private static string Decrypt(string encryptedValue, string key, string IV)
        {
            string signature = "YOUR_SIGNATURE";
            // Padding with 8 characters and then cutting to 8 gives DES its 8-byte key and IV even
            // when the input is short.
            key += "12345678";
            IV += "12345678";
            key = key.Substring(0, 8);
            IV = IV.Substring(0, 8);
            DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
            // Set the cryptoServiceProvider.Key and IV to our key & initialization vector
           
            cryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
          
            cryptoServiceProvider.IV = Encoding.UTF8.GetBytes(IV);
           
            // Create our Transformations
            ICryptoTransform trans = cryptoServiceProvider.CreateDecryptor();
            // Set our buffer equal to the byte equilivent of our encrypted value
            byte[] buffer = Convert.FromBase64String(encryptedValue);
            MemoryStream memStream = new MemoryStream();
            CryptoStream transStream = new CryptoStream(memStream, trans, CryptoStreamMode.Write);
            
            //convert cipher text in buffer into plain text in memory stream
            transStream.Write(buffer, 0, buffer.Length);
            // FlushFinalBlock decrypts the final block and removes padding. A wrong key or corrupt
            // data throws CryptographicException here, which checkWebSite catches.
            // MemoryStream.ToArray still works after Close, and the signature text is removed from
            // the result.
            transStream.FlushFinalBlock();
            transStream.Close();
            // Return our decrypted value by converting our unencrypted MemoryStream
            // object into a string
            return Encoding.UTF8.GetString(memStream.ToArray()).Replace(signature, "");
        }

        private static string Decrypt(string encryptedValue)
        {
            // Uses the same fixed string as both key and IV.
            return Decrypt(encryptedValue, "YOUR_KEY", "YOUR_KEY");
        }

        /// <summary>
        /// Both tables are read over one connection. The out values are set only on success, and
        /// any failure becomes one generic exception.
        /// </summary>
        private static void getAreaTB(out DataTable dtProvince, out DataTable dtCity)
        {
            string sqlProvince = "select * from Area_Province";
            string sqlCity = "select * from Area_City";

            DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            DataAccess myCon = DataAccessFactory.CreateDataAccess(dp);

            try
            {
                myCon.Open();

                DataSet ds = myCon.ExecuteDataset(CommandType.Text, sqlProvince) as DataSet;
                dtProvince = ds.Tables[0];
                ds = myCon.ExecuteDataset(CommandType.Text, sqlCity) as DataSet;
                dtCity = ds.Tables[0];
                myCon.Close();
            }
            catch
            {
                throw new Exception("读取Province或City错误");
            }
            finally
            {
                // Closes the connection if an exception left it open.
                if (!myCon.IsClosed) myCon.Close();
            }
        }

        public static DataTable getProvinceTB()
        {
            string sqlProvince = "select * from Area_Province";
            DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            DataAccess myCon = DataAccessFactory.CreateDataAccess(dp);

            try
            {
                myCon.Open();
                DataSet ds = myCon.ExecuteDataset(CommandType.Text, sqlProvince) as DataSet;
                DataTable dtProvince = ds.Tables[0];
                myCon.Close();
                return dtProvince;
            }
            catch
            {
                throw new Exception("读取Province错误");
            }
            finally
            {
                if (!myCon.IsClosed) myCon.Close();
            }
        }

        public static DataTable getCityTB(string provinceid)
        {
            // A null provinceid is treated as "", which matches only rows with an empty
            // province_ID.
            string sqlCity = "select * from Area_City where province_ID='"+CheckSqlStr(provinceid ?? "")+"'";
            DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            DataAccess myCon = DataAccessFactory.CreateDataAccess(dp);

            try
            {
                myCon.Open();
                DataSet ds = myCon.ExecuteDataset(CommandType.Text, sqlCity) as DataSet;
                DataTable dtCity = ds.Tables[0];
                myCon.Close();
                return dtCity;
            }
            catch
            {
                throw new Exception("读取Area_City错误");
            }
            finally
            {
                if (!myCon.IsClosed) myCon.Close();
            }
        }
        /// <summary>
        /// 取城市名称
        /// </summary>
        /// <param name="cityid"></param>
        /// <returns></returns>
        public static string getCityString(string cityid)
        {
            // Returns the first column of the first matching row, or "" when no city has that ID.
            string sqlCity = "select citychinesename from Area_City where City_ID='" + CheckSqlStr(cityid ?? "") + "'";
            DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            DataAccess myCon = DataAccessFactory.CreateDataAccess(dp);

            try
            {
                myCon.Open();
                DataSet ds = myCon.ExecuteDataset(CommandType.Text, sqlCity) as DataSet;
                DataTable dtCity = ds.Tables[0];
                myCon.Close();
                if (dtCity.Rows.Count > 0)
                {
                    return dtCity.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                throw new Exception("读取Area_City错误");
            }
            finally
            {
                if (!myCon.IsClosed) myCon.Close();
            }
        }
        /// <summary>
        /// 取省份名称
        /// </summary>
        /// <param name="provinceid"></param>
        /// <returns></returns>
        public static string getProvinceString(string provinceid)
        {
            // Works like getCityString, but against Area_Province.
            string sqlCity = "select Provincechinesename from Area_Province where Province_ID='" + CheckSqlStr(provinceid ?? "") + "'";
            DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            DataAccess myCon = DataAccessFactory.CreateDataAccess(dp);

            try
            {
                myCon.Open();
                DataSet ds = myCon.ExecuteDataset(CommandType.Text, sqlCity) as DataSet;
                DataTable dtCity = ds.Tables[0];
                myCon.Close();
                if (dtCity.Rows.Count > 0)
                {
                    return dtCity.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                throw new Exception("读取Area_Province错误");
            }
            finally
            {
                if (!myCon.IsClosed) myCon.Close();
            }
        }
        public static string getAreaScript()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<script>\n");
            sb.Append("var citys=[,];\n");
            sb.Append(getScript());
            sb.Append("function selectchange(value)\n");
            sb.Append("{\n");
            // The ctl00_ ID is tried first and the bare ID second, so the script finds the
            // drop-down on pages that prefix control IDs and on pages that do not.
            sb.Append("     var obj =document.getElementById('ctl00_drpcity');\n");
            sb.Append("     if(obj==null)\n");
            sb.Append("          obj =document.getElementById('drpcity');\n");
            sb.Append("     obj.innerHTML='';\n");
            sb.Append("     if(citys[value]!=null)\n");
            sb.Append("     {\n");
            // Index 0 is the "no limit" option, whose value is a single space. Cities fill indexes
            // 1 to n, with name as text and ID as value. An unknown province leaves the list
            // empty.
            sb.Append("         obj.options[0]=new Option(\"不限定\",\" \");\n");
            sb.Append("         for(i=1;i<=citys[value].length;i++)\n");
            sb.Append("         {\n");
            sb.Append("             obj.options[i]=new Option(citys[value][i-1][1],citys[value][i-1][0]);\n");
            sb.Append("         }\n");
            sb.Append("     }\n");
            sb.Append("}\n");

            sb.Append("</script>\n");
            return sb.ToString();
        }
        private static string getScript()
        {
            string html = "";
            DataTable dtProvince;
            DataTable dtCity;
            getAreaTB(out dtProvince, out dtCity);
            foreach (DataRow dr in dtProvince.Rows)
            {
                // arrData is given a new array for each province, so each citys entry keeps its
                // own list.
                html += "var arrData=[];\n";
                int i = 0;
                // Only cities whose Province_ID equals this province's are used, in the order the
                // table returns them.
                DataRow[] rowsCity = dtCity.Select("Province_ID='" + dr["Province_ID"].ToString() + "'");
                foreach (DataRow row in rowsCity)
                {
                    // For province 01 with two cities, this emits arrData[0]=["id1","name1"]; and
                    // arrData[1]=["id2","name2"];, and then citys["01"]=arrData;.
                    html += "arrData[" + i.ToString() + "]=[\"" + row["City_id"].ToString() + "\",\"" + row["CityChineseName"].ToString() + "\"];\n";
                    i++;
                }
                html += "citys[\"" + dr["Province_ID"].ToString() + "\"]=arrData;";
            }
            return html;
        }
    }
}
