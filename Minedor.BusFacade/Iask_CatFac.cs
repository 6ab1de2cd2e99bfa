/*
 * Reads question categories from the Iask_Cat table and turns them into breadcrumb HTML, indented
 * tree tables, per-level counts and ask/answer permission checks. Categories form a tree through
 * ParentID, and "000000" marks the top level. The breadcrumb methods call GetEntity once per
 * ancestor while walking up, and the tree builders load every row once through GetList and filter
 * it in memory with nested Select calls. The permission checks compare comma-separated role lists
 * on the category with the user's RoleID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Websharp.Data;
using Minedor.ClassLibrary;
using Minedor.Access;
namespace Minedor.BusFacade
{
	/// <summary>
	/// Iask_CatFac
	/// </summary>
	public class Iask_CatFac
	{
		public Iask_CatFac()
		{
		}
        /// <summary>
        /// Returns an Iask_Cat whose MetaDataTable holds the matching rows; a null table leaves the
        /// entity without data. Any failure is replaced by a generic Exception, so the original
        /// error is lost.
        /// </summary>
        public static Iask_Cat GetEntity(string IaskCatID)
        {
            string sql = "Select * From [Iask_Cat] Where [IaskCatID] = @IaskCatID";
            QueryParameterCollection param = new QueryParameterCollection();
            param.Add("@IaskCatID", IaskCatID);
            try
            {
                DataTable table = Minedor.Access.Access.GetList(sql, param);
                Iask_Cat entity = new Iask_Cat();
                if (table != null) entity.MetaDataTable = table;
                return entity;
            }
            catch
            {
                throw new Exception("读取Parameter错误");
            }
        }

        /// <summary>
        /// 统计某一类别的爱问数量
        /// </summary>
        /// <param name="catid"></param>
        /// <returns></returns>
        public static int countIask(string catid)
        {
            // Matches CatPath by substring, so the count covers every category whose path contains
            // catid, including paths where catid is only part of a longer ID (for example, "12"
            // also matches "123").
            string sql = "select count(1) from IAskContent where IAskContent.AskClass in (select IaskCatid from Iask_Cat where CatPath like '%" + commFacade.CheckSqlStr(catid) +"%' )";
            return int.Parse(Minedor.Access.Access.GetScalar(sql).ToString());
        }


		//得到类别的导航
		public static string GetCatNav(string IaskCatID)
		{
			string apppath = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
			string result = IaskCatID;
			string catnav = "";
			string childnav="";
			// The breadcrumb is built for every ID, but for "000000" the method returns an empty
			// string.
			Iask_Cat entiaskcat = GetEntity(IaskCatID);
			string currentnav= "<a href='/iasklist.aspx?cid="+ entiaskcat.IaskCatID+"'>"+ entiaskcat.IaskCatName+"</a>" ;
			if( IaskCatID!="000000")
			{
				// Walks up from the current category, prepending each ancestor so the links read
				// top-level first. Example: C has parent B, and B has parent A, whose parent is
				// 000000. The loop fetches B, then A, and stops, giving A >> B before C.
				while( entiaskcat.ParentID!="000000")
				{
					entiaskcat = GetEntity(entiaskcat.ParentID);
					if( ! entiaskcat.IsEmpty)
					{
						childnav="<a href='/iasklist.aspx?cid="+ entiaskcat.IaskCatID+"'>"+ entiaskcat.IaskCatName+"</a> &nbsp;>>&nbsp;" + childnav;
					}
					else
					{
						// If an ancestor is missing, a trailing separator is added and the walk
						// stops, keeping the ancestors found so far.
						childnav +="&nbsp;>>&nbsp;";
						break;
					}
				}
				// Adds the home and all-categories links before the ancestors, then the current
				// category last.
				childnav="<a href='"+apppath+"'>爱问首页</a>&nbsp;>><a href='/catmap.aspx'>所有类别</a>&nbsp;>>&nbsp;" + childnav + currentnav + "";
			}
			return catnav + childnav;
		}

		//专家团导航
		public static string GetPowerUserNav(string IaskCatID)
		{
			string apppath = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
			string result = IaskCatID;
			string catnav = "";
			string childnav="";
			Iask_Cat entiaskcat = GetEntity(IaskCatID);
			// Unlike GetCatNav, the current category appears as plain text rather than a link.
			string currentnav= entiaskcat.IaskCatName;
			if( IaskCatID!="000000")
			{
				while( entiaskcat.ParentID!="000000")
				{
					entiaskcat = GetEntity(entiaskcat.ParentID);
					if( ! entiaskcat.IsEmpty)
					{
						childnav="<a href='poweruserlist.aspx?cid="+ entiaskcat.IaskCatID+"'>"+ entiaskcat.IaskCatName+"</a>"+childnav;
					}
					else
					{
						// A missing ancestor returns only the ancestor links gathered so far,
						// without the home links or the current name.
						return catnav + childnav;
					}
				}
                // The home and expert-team links are appended after the ancestor links, not
                // prepended, and the ancestor links carry no separators between them.
                childnav = childnav + "<a href='" + apppath + "'>爱问首页</a>&nbsp;>><a href='poweruserlist.aspx'>专家团</a>&nbsp;>>&nbsp;" + currentnav + ""; ;
			}
			return catnav + childnav;
		}

        public static string GetCatPath(string IaskCatID)
        {
            string result = IaskCatID;
            string catnav = "";
            string childnav = "";
            Iask_Cat entiaskcat = GetEntity(IaskCatID);
            // Builds the same upward chain as GetCatNav, but with relative links separated by
            // spaces and no home prefix. A missing ancestor ends the walk silently.
            string currentnav = "<a href='iasklist.aspx?cid=" + entiaskcat.IaskCatID + "'>" + entiaskcat.IaskCatName + "</a>&nbsp;&nbsp;";
            if (IaskCatID != "000000")
            {
                while (entiaskcat.ParentID != "000000")
                {
                    entiaskcat = GetEntity(entiaskcat.ParentID);
                    if (!entiaskcat.IsEmpty)
                    {
                        childnav = "<a href='iasklist.aspx?cid=" + entiaskcat.IaskCatID + "'>" + entiaskcat.IaskCatName + "</a>&nbsp;&nbsp;" + childnav;
                    }
                    else
                    {
                        break;
                    }
                }
                childnav = childnav + "" + currentnav + "";
            }
            return catnav + childnav;
        }

		/// <summary>
		/// 得到爱问类别列表
		/// </summary>
		/// <returns></returns>
		public static DataTable GetList()
		{
			// Rows come back in descending Pri order; the tree builders below start from this
			// table.
			string sql = "Select * From [Iask_Cat] order by Pri desc";
			try
			{
				return Minedor.Access.Access.GetList(sql);
			}
			catch
			{
				throw new Exception("读取Iask_cat错误");
			}
		}


		/// <summary>
		/// 得到爱问类别列表
		/// </summary>
		/// <returns></returns>
		public static System.Data.DataTable GetListByParID(string parid)
		{
			// A blank parid means top-level categories. A null parid throws at Trim before the
			// query runs.
			if( parid.Trim()=="" ) parid = "000000";
			QueryParameterCollection param = new QueryParameterCollection();
			param.Add("@ParentID", parid);
			string sql = "Select * From [Iask_Cat] where ParentID=@ParentID order by Pri Desc";
			try
			{
				return Minedor.Access.Access.GetList(sql,param);
			}
			catch
			{
				throw new Exception("读取Parameter错误");
			}
		}

		//得到类别列表时根据用户组进行过滤，如涉及过滤，则不显示在用户界面
		public static System.Data.DataTable GetListByParIDForUser(string parid,User_Mst user)
		{
			if( parid.Trim()=="" ) parid = "000000";
			QueryParameterCollection param = new QueryParameterCollection();
			param.Add("@ParentID", parid);
			string sql = "Select * From [Iask_Cat] where ParentID=@ParentID order by Pri Desc";
			try
			{
				DataTable table = Minedor.Access.Access.GetList(sql,param);
				for( int i=0;i<table.Rows.Count;i++)
				{
					// An empty or DBNull UserGroupCanAsk leaves the row visible to every user.
					if( table.Rows[i]["UserGroupCanAsk"]!=null && table.Rows[i]["UserGroupCanAsk"].ToString().Trim()!="")
					{
						// A comma is added only in front of the list, so the last role needs a
						// trailing comma to match. Example: "1,2," becomes ",1,2,", which contains
						// ",2,", so the row is kept for RoleID 2; "1,2" would not match.
						if( ("," + table.Rows[i]["UserGroupCanAsk"].ToString().Trim()).IndexOf("," + user.RoleID + ",") <0 )
						{
							table.Rows.Remove(table.Rows[i]);
							// Steps the index back so the row that moved into the removed slot is
							// checked next.
							i--;
							continue;
						}
					}
				}
				return table;
			}
			catch
			{
				throw new Exception("读取Parameter错误");
			}
		}

		public static DataTable GetTreeList()
		{
			DataTable table =GetList();
			// The clone copies only the schema. Rows are added parent-first, so each category
			// directly follows its parent.
			DataTable tabletwo= table.Clone();

			tabletwo.Rows.Clear();
			DataRow[] guojiadt;
			DataRow[] guonei;
			DataRow[] diqu;

			DataRow[] rowsparent = table.Select("ParentID='000000'");
			for(int i=0;i<rowsparent.Length;i++)
			{
				DataRow rowparent=rowsparent[i];
				// The name is changed on the local source row before the copy, so the prefix
				// appears in the output.
				rowparent["IaskCatName"]="<img src='images/folder.gif'>" + rowparent["IaskCatName"].ToString();
				// Copies columns 0 to 12 by position, so Iask_Cat must have at least 13 columns or
				// this throws.
				tabletwo.Rows.Add(new object[]{rowparent[0],rowparent[1],rowparent[2],rowparent[3],rowparent[4],rowparent[5],rowparent[6],rowparent[7],rowparent[8],rowparent[9],rowparent[10],rowparent[11],rowparent[12]});

                // Nesting stops at four levels, with spacer widths 0, 10, 20 and 30. Deeper
                // categories, and rows whose chain does not reach "000000", are left out.
                guonei = table.Select("ParentID='" + rowparent["IaskCatID"].ToString() + "'");
                for (int j = 0; j < guonei.Length; j++)
				{
					DataRow issue=guonei[j];
                    issue["IaskCatName"] = "<img src='images/space.jpg' width='10' height='1'><img src='images/folder.gif'>" + issue["IaskCatName"].ToString();
					tabletwo.Rows.Add(new object[]{issue[0],issue[1],issue[2],issue[3],issue[4],issue[5],issue[6],issue[7],issue[8],issue[9],issue[10],issue[11],issue[12]});

					guojiadt= table.Select("ParentID='"+issue["IaskCatID"].ToString()+"'");
					for(int k=0;k<guojiadt.Length;k++)
					{
						DataRow theSaleCategory=guojiadt[k];
						theSaleCategory["IaskCatName"]="<img src='images/space.jpg' width='20' height='1'><img src='images/folder.gif'>" + theSaleCategory["IaskCatName"].ToString();
						tabletwo.Rows.Add(new object[]{theSaleCategory[0],theSaleCategory[1],theSaleCategory[2],theSaleCategory[3],theSaleCategory[4],theSaleCategory[5],theSaleCategory[6],theSaleCategory[7],theSaleCategory[8],theSaleCategory[9],theSaleCategory[10],theSaleCategory[11],theSaleCategory[12]});
						diqu= table.Select("ParentID='"+theSaleCategory["IaskCatID"].ToString()+"'");
						for(int r=0;r<diqu.Length;r++)
						{
							DataRow r1=diqu[r];
							r1["IaskCatName"]="<img src='images/space.jpg' width='30' height='1'><img src='images/folder.gif'>" + r1["IaskCatName"].ToString();
							tabletwo.Rows.Add(new object[]{r1[0],r1[1],r1[2],r1[3],r1[4],r1[5],r1[6],r1[7],r1[8],r1[9],r1[10],r1[11],r1[12]});

						}
					}
				}
			}
			return tabletwo;
		}

		/// <summary>
		/// 类目用于显示在下拉列表的tree形式
		/// </summary>
		/// <returns></returns>
		public static DataTable GetTreeListForDrpList()
		{
			// Same layout as GetTreeList, but uses text prefixes for a drop-down list and stops at
			// three levels, so fourth-level categories are omitted.
			DataTable table =GetList();
			DataTable tabletwo= table.Clone();

			tabletwo.Rows.Clear();
			DataRow[] guojiadt;
			DataRow[] guonei;

			DataRow[] rowsparent = table.Select("ParentID='000000'");
			for(int i=0;i<rowsparent.Length;i++)
			{
				DataRow rowparent=rowsparent[i];
				rowparent["IaskCatName"]="｜－ " + rowparent["IaskCatName"].ToString();
				tabletwo.Rows.Add(new object[]{rowparent[0],rowparent[1],rowparent[2],rowparent[3],rowparent[4],rowparent[5],rowparent[6],rowparent[7],rowparent[8],rowparent[9],rowparent[10],rowparent[11],rowparent[12]});

				guonei= table.Select("ParentID='" + rowparent["IaskCatID"].ToString() + "'");
				for(int j=0;j<guonei.Length;j++)
				{
					DataRow issue=guonei[j];
					issue["IaskCatName"]="　｜－ " + issue["IaskCatName"].ToString();
					tabletwo.Rows.Add(new object[]{issue[0],issue[1],issue[2],issue[3],issue[4],issue[5],issue[6],issue[7],issue[8],issue[9],issue[10],issue[11],issue[12]});

					guojiadt= table.Select("ParentID='"+issue["IaskCatID"].ToString()+"'");
					for(int k=0;k<guojiadt.Length;k++)
					{
						DataRow theSaleCategory=guojiadt[k];
						theSaleCategory["IaskCatName"]="　　｜－ " + theSaleCategory["IaskCatName"].ToString();
						tabletwo.Rows.Add(new object[]{theSaleCategory[0],theSaleCategory[1],theSaleCategory[2],theSaleCategory[3],theSaleCategory[4],theSaleCategory[5],theSaleCategory[6],theSaleCategory[7],theSaleCategory[8],theSaleCategory[9],theSaleCategory[10],theSaleCategory[11],theSaleCategory[12]});

					}
				}
			}
			
			return tabletwo;
		}

		/// <summary>
		/// Same as GetTreeListForDrpList but goes four levels deep, adding a third indent for the
		/// deepest rows.
		/// </summary>
		public static DataTable GetTreeListForDrpListIask()
		{
			DataTable table =GetList();
			DataTable tabletwo= table.Clone();

			tabletwo.Rows.Clear();
			DataRow[] guojiadt;
			DataRow[] guonei;
			DataRow[] diqu;

			DataRow[] rowsparent = table.Select("ParentID='000000'");
			for(int i=0;i<rowsparent.Length;i++)
			{
				DataRow rowparent=rowsparent[i];
				rowparent["IaskCatName"]="｜－ " + rowparent["IaskCatName"].ToString();
				tabletwo.Rows.Add(new object[]{rowparent[0],rowparent[1],rowparent[2],rowparent[3],rowparent[4],rowparent[5],rowparent[6],rowparent[7],rowparent[8],rowparent[9],rowparent[10],rowparent[11],rowparent[12]});

				guonei= table.Select("ParentID='" + rowparent["IaskCatID"].ToString() + "'");
				for(int j=0;j<guonei.Length;j++)
				{
					DataRow issue=guonei[j];
                    issue["IaskCatName"] = "　｜－ " + issue["IaskCatName"].ToString();
					tabletwo.Rows.Add(new object[]{issue[0],issue[1],issue[2],issue[3],issue[4],issue[5],issue[6],issue[7],issue[8],issue[9],issue[10],issue[11],issue[12]});

					guojiadt= table.Select("ParentID='"+issue["IaskCatID"].ToString()+"'");
					for(int k=0;k<guojiadt.Length;k++)
					{
						DataRow theSaleCategory=guojiadt[k];
						theSaleCategory["IaskCatName"]="　　｜－ " + theSaleCategory["IaskCatName"].ToString();
						tabletwo.Rows.Add(new object[]{theSaleCategory[0],theSaleCategory[1],theSaleCategory[2],theSaleCategory[3],theSaleCategory[4],theSaleCategory[5],theSaleCategory[6],theSaleCategory[7],theSaleCategory[8],theSaleCategory[9],theSaleCategory[10],theSaleCategory[11],theSaleCategory[12]});
						diqu= table.Select("ParentID='"+theSaleCategory["IaskCatID"].ToString()+"'");
						for(int r=0;r<diqu.Length;r++)
						{
							DataRow r1=diqu[r];
							r1["IaskCatName"]="　　　｜－ " + r1["IaskCatName"].ToString();
							tabletwo.Rows.Add(new object[]{r1[0],r1[1],r1[2],r1[3],r1[4],r1[5],r1[6],r1[7],r1[8],r1[9],r1[10],r1[11],r1[12]});

						}
					}
				}
			}
			
			return tabletwo;
		}

		/// <summary>
		/// 根据codepath统计每一级的节点数
		/// </summary>
		/// <param name="level"></param>
		/// <returns></returns>
		public static int CountLeavlNum(int level)
		{
			string strwhere="";
			if(level!=0)
			{
				// The level is the number of commas in CatPath; for example, "a,b,c" has two
				// commas and is counted for level 2. Level 0 applies no filter and counts every
				// row.
				strwhere="where len([CatPath])-len(replace([CatPath],',',''))="+level.ToString();
			}
			return commFacade.CountTableRows("Iask_Cat",strwhere);
		}

		public static System.Data.DataTable CountLeavlNum()
		{
			// Passes the table and the CatPath column to commFacade.CountTableRows with an empty
			// condition and returns its DataTable.
			return commFacade.CountTableRows("Iask_Cat","CatPath","");
		}

        //检查用户是否可以提问
        public static bool CanAddAsk(Iask_Cat cat, User_Mst username)
        {
            // An empty or null role list lets any user ask.
            if (cat.UserGroupCanAsk == "" || cat.UserGroupCanAsk == null)
            {
                return true;
            }
            else
            {
                return ("," + cat.UserGroupCanAsk).IndexOf("," + username.RoleID.ToString() + ",") >= 0;
            }
        }

        //检查是否可以回答或采纳
        public static bool CanAddAnswer(IAskContent iask, User_Mst username)
        {
            // The category is loaded before the ownership check, so a database read happens even
            // when the owner returns true.
            Iask_Cat entcat = GetEntity(iask.AskClass);
            //检查是否为本人提问
            if (iask.PowerUserName == username.Username)
            {
                // When the content's PowerUserName equals the user's Username, the category rules
                // are skipped.
                return true;
            }
            //如果可以进行全匿名回答
            if (entcat.OnlyPowerUser == 0)
            {
                // With OnlyPowerUser set to 0, the answer-role list is tested the same way as in
                // CanAddAsk, including the need for a trailing comma.
                if (entcat.UserGroupCanAnswer == "" || entcat.UserGroupCanAnswer == null)
                {
                    return true;
                }
                else
                {
                    return ("," + entcat.UserGroupCanAnswer).IndexOf("," + username.RoleID + ",") >= 0;
                }
            }
            else if (entcat.OnlyPowerUser == 1)//检查是否仅会员回答
            {
                string sqlwhere0 = "select count(1) from IAskPowerUser where PowerUserName ='" + commFacade.CheckSqlStr(username.Username) + "' and isaudit=1";

                // Allowed only when the count is exactly "1"; two audited rows for the same name
                // give false.
                if (Minedor.Access.Access.GetScalar(sqlwhere0).ToString() == "1")
                    return true;
                else
                    return false;
            }
            else //限制专家回答,检查是否为爱问专家及是否有此类的回答许可权
            {
                // For any OnlyPowerUser value other than 0 or 1, the user needs an audited row
                // whose BestClass contains the category ID as a substring.
                string sqlwhere = "select count(1) from IAskPowerUser where PowerUserName ='" + commFacade.CheckSqlStr(username.Username) + "' and BestClass like '%" + entcat.IaskCatID +"%'  and isaudit=1";
                if (Minedor.Access.Access.GetScalar(sqlwhere).ToString() == "1")
                    return true;
                else
                    return false;
            }
        }
	}
}
