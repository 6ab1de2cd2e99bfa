/*
 * Shared query helpers for the facade classes: paged reads, row counts, column sums and the
 * CheckSqlStr filter applied to user text. GetRecordFromPage2 counts the matching rows, passes
 * that count to ComPaging to build a TOP-based page query, and runs that query on the same
 * DataAccess. ComPaging only builds SQL text and touches no database. The count and sum helpers
 * each create a DataAccess, read once, close it, and close it again in finally after an exception.
 */
using System;
using System.Text.RegularExpressions;
using Minedor;
using Minedor.Entity;
using Minedor.ClassLibrary;
using Minedor.Access;
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    public class commFacade
    {
        public commFacade()
        {
            
        }
        public static System.Data.DataTable GetRecordFromPage(string tblName,string queryFields,int PageSize,int PageIndex,bool OrderType,string strWhere,out int recordCount)
        {
            // Passing queryFields as both key and sort column means the page is ordered by that
            // key alone.
            return  GetRecordFromPage2(tblName,queryFields,queryFields,PageSize,PageIndex,OrderType,strWhere,out recordCount);
        }
        public static System.Data.DataTable GetRecordFromPage2(string tblName, string pkey,string queryFields,int PageSize,int PageIndex,bool OrderType,string strWhere,out int recordCount)
        {
            string strSQL="";string strc="";
                DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);
            
            try
            {
                // An empty strWhere counts the whole table; otherwise the same condition serves
                // the count and, through ComPaging, the page query, so recordCount matches what is
                // paged.
                if(strWhere!="") strc ="select count(*) as Total from " +tblName+" where "+strWhere; else strc ="select count(*) as Total from " +tblName+" ";
                dbProperty=Access.GetDatabaseProperty();
                dba = DataAccessFactory.CreateDataAccess(dbProperty);
                dba.Open();
                // The count must come first because ComPaging needs it to size the last page and
                // to choose which end of the table to read from.
                recordCount = int.Parse(dba.ExecuteScalar(System.Data.CommandType.Text,strc).ToString());
                strSQL =ComPaging(tblName," * ",PageSize ,PageIndex ,recordCount ,queryFields ,OrderType, strWhere , pkey ,false);
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,strSQL);
                dba.Close();
                dba.Close();
                return ds.Tables[0];
            }
            catch(Exception x)
            {
                throw new Exception("读取"+strSQL+"翻页错误"+x.Message);
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }
        public static string ComPaging(string SelectTables,string SelectColumns,int PageSize,int PageIndex,
            int RecordCount,string SortColumns, bool IsDesc, string Condition, string MainTable_PK, 
            bool IsDistinct)
        {
            string mySQL="";
            string SortColumns_Desc="";
            string SortColumns_Asc="";
            string SortColumns_INV="";
            string DESCStr="";
            string ASCStr="";
            string SelectStr="";
            string str = "";
            string strCount="";
            // The four replacements flip every sort direction through temporary tokens so that a
            // swapped word is not swapped back: "AddTime desc" becomes "AddTime asc" and "Name
            // asc" becomes "Name DESC". The flipped text is used when rows are read from the far
            // end.
            str=Regex.Replace(SortColumns, "desc", "as_c",RegexOptions.IgnoreCase);
            str=Regex.Replace(str, "asc", "des_c",RegexOptions.IgnoreCase);
            str=Regex.Replace(str, "des_c", "DESC",RegexOptions.IgnoreCase);
            str=Regex.Replace(str, "as_c", "asc",RegexOptions.IgnoreCase);
            SortColumns_INV= str;
            if(!IsDistinct)
            {
                SelectStr    = "Select ";
                strCount= "Count(*)";
            }
            else
            {
                SelectStr    = "Select Distinct ";
                strCount= "Count ( Distinct "+MainTable_PK+") ";
            }
            // IsDesc swaps the two words, so SortColumns_Asc carries the requested order and
            // SortColumns_Desc its reverse.
            if(!IsDesc) 
            {
                ASCStr	         = " Asc "; 
                DESCStr			= " Desc ";
            }
            else
            {
                ASCStr		 = " Desc "; 
                DESCStr		= " Asc ";
            }
            // An empty SortColumns, or one equal to the key, sorts by the key; any other sort
            // column uses its flipped copy for the reverse order.
            if(MainTable_PK==SortColumns || SortColumns=="") 
            {
                SortColumns_Asc  = MainTable_PK+ ASCStr; 
                SortColumns_Desc = MainTable_PK+ DESCStr;
            }
            else
            {
                SortColumns_Asc  = SortColumns+ ASCStr; 
                SortColumns_Desc = SortColumns_INV + DESCStr;
            }
            // Prefixing "Where 1=1" lets the page queries append "And ..." whether or not a
            // condition was given.
            if(Condition==null || Condition=="")
                Condition = " Where 1=1 "; 
            else
                Condition =" Where 1=1 And "+Condition;
            int TotRecords=0;
            // A zero count is treated as one record so the page math below still yields one page.
            if(RecordCount==0) TotRecords=1;else TotRecords= RecordCount; 
            // MaxPageIndex is the ceiling of TotRecords/PageSize, and a requested page past it is
            // clamped to the last page; because PageSize is a divisor, zero throws. For example,
            // 23 records with PageSize 10 give MaxPageIndex 3, PageCount 3 and LastPageSize 3, and
            // a request for page 7 becomes page 3.
            int MaxPageIndex = (TotRecords+PageSize-1)/PageSize;
            if(PageIndex>MaxPageIndex)
                PageIndex=MaxPageIndex;
            int PageCount = TotRecords/PageSize;
            int LastPageSize =TotRecords%PageSize;
            if(LastPageSize>0) 
                PageCount +=1;
            else
                LastPageSize = PageSize;
            if(PageIndex>1) 
            {
                // Pages in the first half, up to ceil(PageCount/2), skip forward: the query takes
                // PageSize rows whose key is not among the first PageSize*(PageIndex-1) in the
                // requested order. With 23 records, PageSize 10 and page 2, the inner query lists
                // 10 keys and the outer query takes the next 10.
                if(PageCount==1 || PageIndex<=PageCount/2+PageCount%2) 
                {
                    mySQL = SelectStr+" top "+ PageSize +" "+SelectColumns+" from "+SelectTables +Condition + " And "+MainTable_PK
                        +" not in("+SelectStr+" top "+PageSize*(PageIndex-1)+" " + MainTable_PK+" from "+SelectTables+Condition+" order by " + SortColumns_Asc+") order by " + SortColumns_Asc ;
                }
                else
                {
                    // Later pages are read from the far end instead, so PageIndex becomes the
                    // position counted back from the last page, which keeps the skipped key list
                    // shorter.
                    PageIndex	   = PageCount-PageIndex+1;
                    if(PageIndex<=1)
                    {
                        // The last page holds LastPageSize rows, so the query takes that many in
                        // reverse order and the outer query puts them back in the requested order;
                        // for 23 records and page 3 these are the final 3 rows.
                        mySQL =SelectStr+" * from ("+SelectStr+" top "+LastPageSize+" "+SelectColumns+" from " + SelectTables + Condition+" order by " + SortColumns_Desc +") AS TempTB order by "+ SortColumns_Asc;
                    }
                    else
                    {
                        // Counting from the end, earlier pages skip LastPageSize plus
                        // PageSize*(PageIndex-2) rows in reverse order. With 53 records and
                        // PageSize 10, page 5 becomes position 2 from the end, so the query skips
                        // 3 rows, takes the 10 before them (records 41 to 50), and re-sorts them.
                        mySQL = SelectStr+" * from ("+SelectStr+" top "+PageSize+" "+SelectColumns+" from " + SelectTables+Condition + " And "+MainTable_PK
                            +" not in("+SelectStr+" top "+(PageSize*(PageIndex-2)+LastPageSize)+" "+MainTable_PK+" from " + SelectTables +Condition+" order by " + SortColumns_Desc +") order by " + SortColumns_Desc +") AS TempTB order by "+ SortColumns_Asc;
                    }
                }
            }
            else
            {
                if(PageCount==1 || PageIndex<=PageCount/2+PageCount%2) 
                {
                    // Page 1, or any lower index, is simply the first PageSize rows in the
                    // requested order.
                    mySQL =SelectStr+" top "+PageSize +" "+SelectColumns+" from " + SelectTables + Condition +"  order by "+ SortColumns_Asc;
                }
                else
                {
                    PageIndex	   = PageCount-PageIndex+1;
                    if(PageIndex<=1)
                    {
                        mySQL = SelectStr+" * from ("+SelectStr+" top "+LastPageSize+" "+SelectColumns+" from " + SelectTables+Condition + " order by " + SortColumns_Desc +") AS TempTB order by " + SortColumns_Asc;
                    }
                    else
                    {
                        mySQL = SelectStr+" * from ("+SelectStr+" top "+PageSize+" "+SelectColumns+" from " + SelectTables + Condition + " order by " + SortColumns_Desc +") AS TempTB order by " + SortColumns_Asc;
                    }
                }
            }
            return mySQL;
        }
        private static string GetSortType(bool ascending)
        {
            if(ascending)
            	 return "DESC";	   
            else
            	 return "ASC";
        }
        public static string CheckSqlStr(string s)
        {
            // Each character in this list is replaced by a space in turn, while letters, digits
            // and other characters are kept, so "li_ming's" becomes "li ming s". A null input
            // returns null.
            string str1 = "!@#$%^&*()_+=-~`[]\\;\',./{}|:\"<>?";
            char[] chArray1 = str1.ToCharArray();
            if (s == null)
            {
                return null;
            }
            foreach (char ch1 in chArray1)
            {
                s = s.Replace(ch1.ToString(), " ");
            }
            return s;
        }
        //计算各功能模块数量
        
		/// <summary>
		/// 读取表的数目
		/// </summary>
		public static int CountTableRows(string tbname,string wheresql)
		{
			// Only the empty string means no filter; any other text is prefixed with "Where ". For
			// ("Links", "IsAudit=True") the query is "Select count(1) From [Links] Where
			// IsAudit=True".
			if(wheresql!="")
			{
				wheresql =  "Where " + wheresql;
			}
			 string sql = "Select count(1) From [" + tbname + "] " + wheresql;

            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                object oj = dba.ExecuteScalar(System.Data.CommandType.Text,sql);
                dba.Close();
                return int.Parse(oj.ToString());
            }
            catch
            {
                throw new Exception("统计" + tbname + "翻页错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
		}
        public static System.Data.DataTable CountTableRows(string tbname,string groupfd,string wheresql)
        {
            if(wheresql!="")
            {
                wheresql =  "Where " + wheresql;
            }
            // Each group row has its count in a column named count beside groupfd. Because groupfd
            // is bracketed in the group by clause, it must be a single column name. For ("Links",
            // "IsAudit", "") the result is one count per IsAudit value.
            string sql = "Select count(1) as [count]," + groupfd + " From [" + tbname + "] " + wheresql + " group by [" + groupfd +"]";

            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                dba.Close();
                return ds.Tables[0];
            }
            catch
            {
                throw new Exception("读取" + tbname + "翻页错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }
        public static float SumTableCount(string tbname,string fdname,string wheresql)
        {
            if(wheresql!="")
            {
                wheresql =  "Where " + wheresql;
            }
            string sql = "Select sum([" + fdname +"]) From [" + tbname + "] " + wheresql;

            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Object oj = dba.ExecuteScalar(System.Data.CommandType.Text,sql);
                dba.Close();
                // SUM over no rows gives a database null whose text is empty, so the method
                // returns 0 instead of parsing it.
                if(oj!=null && oj.ToString()!="") return System.Single.Parse(oj.ToString());
                return 0;
            }
            catch
            {
                throw new Exception("合计读取" + tbname + "翻页错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }
        }
         public static System.Data.DataTable SumTableCount(string tbname,string fdname,string groupfdname,string wheresql)
        {
            if(wheresql!="")
            {
                wheresql =  "Where " + wheresql;
            }
            // Has the same shape as the grouped count, with each group's sum returned in a column
            // named count beside the group column.
            string sql = "Select sum([" + fdname +"]) as [count],[" + groupfdname + "] From [" + tbname + "] " + wheresql + " group by [" + groupfdname +"]";

            DatabaseProperty dbProperty = Access.GetDatabaseProperty();
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProperty);

            try
            {
                dba.Open();
                System.Data.DataSet ds = dba.ExecuteDataset(System.Data.CommandType.Text,sql);
                dba.Close();
                return ds.Tables[0];
            }
            catch
            {
                throw new Exception("统计记录数" + tbname + "翻页错误");
            }
            finally
            {
                if(!dba.IsClosed)dba.Close();
            }

        }  
      
     
      
        
    }
}
