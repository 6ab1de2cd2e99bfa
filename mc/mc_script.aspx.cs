/*
 * Serves HTML fragments of question categories and question lists, wrapped as JavaScript, so other
 * pages can embed them. On the first request, Page_Load reads the query string and picks a
 * builder. type=class renders either a category tree (BuildClassjs, when showchild=true) or a flat
 * grid of one category's children (BuildSingleClassjs). type=ask and type=user both render
 * question lists through getAskConentList. Each builder collects markup in a StringBuilder and
 * escapes single and double quotes. It then returns either a document.write call or an assignment
 * to c, as chosen by js=1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using System.Text;

public partial class mc_script : Minedor.UICode.PageBase
{
    /// <summary>
    /// A single SystemConfig is shared by every request and by the static builders; its WebSiteURL
    /// prefixes every link.
    /// </summary>
    protected static SystemConfig config = new SystemConfig();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Clears buffered output so the response carries only the generated script.
            Response.Clear();
            if (Request["type"] == "class")
            {
                if (Request["showchild"] == "true")
                {
                    // int.Parse throws if parcount, childcount or colomcount is missing or not
                    // numeric.
                    Response.Write(BuildClassjs(Request["js"] == "1", Request["parid"], int.Parse(Request["parcount"]), int.Parse(Request["childcount"]), int.Parse(Request["colomcount"])));
                }
                else
                {
                    // The parcount value is passed as ChildrenCount, so here it caps how many
                    // children of parid are listed.
                    Response.Write(BuildSingleClassjs(Request["js"] == "1", Request["parid"], int.Parse(Request["parcount"]), int.Parse(Request["colomcount"])));
                }
            }
            else if (Request["type"] == "ask")
            {
                Response.Write(getAskConentList(Request["js"] == "1", Request["class"], "", Request["state"], int.Parse(Request["count"]), Request["isintro"] == "1"));
            }
            else if (Request["type"] == "user")
            {
                // The user listing applies no class or state filter, takes its count from "num"
                // and passes false for the title flag.
                Response.Write(getAskConentList(Request["js"] == "1", "", Request["usrname"], "", int.Parse(Request["num"]), false));
            }
        }
    }

    /// <summary>
    /// 重要方法：建立指定分类下的JS
    /// </summary>
    public static string BuildClassjs(bool js, string parid, int ParCount, int ChildrenCount, int ColomCount)
    {
        // A zero or negative column count returns nothing. This also keeps j % ColomCount below
        // from dividing by zero.
        if (ColomCount <= 0) return "";

        StringBuilder sb = new StringBuilder();
        DataTable dt = Iask_CatFac.GetListByParID(parid);
        DataRow[] dr = dt.Select("");

        if (dr.Length > 0)
        {

            sb.Append("<TABLE><TR>");

            // ParCount 0 means every top-level category. Larger values are clamped, so 5 with 3
            // rows gives 3.
            if (ParCount == 0)
            {
                ParCount = dr.Length;
            }
            else
            {
                if (ParCount > dr.Length) ParCount = dr.Length;
            }

            for (int i = 0; i < ParCount; i++)
            {
                sb.Append(string.Format("<TD><B><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></B></TD></TR><TR>", dr[i]["IaskCatName"].ToString(),dr[i]["IaskCatID"].ToString()));

                // Each parent triggers its own GetListByParID call for its children.
                DataTable dtChild = Iask_CatFac.GetListByParID(dr[i]["IaskCatID"].ToString());
                DataRow[] drc = dtChild.Select("");

                // ChildrenCount follows the same rule per parent: 0 means all children, otherwise
                // it is clamped to the number of children found.
                int childCount = ChildrenCount;
                if (childCount == 0)
                {
                    childCount = drc.Length;
                }
                else
                {
                    if (childCount > drc.Length) childCount = drc.Length;
                }
                sb.Append("<TD><TABLE WIDTH=100%>");
                for (int j = 0; j < childCount; j++)
                {
                    // Wraps children into rows of ColomCount cells. With ColomCount 3 and 7
                    // children, j=0 opens a row, and j=3 and j=6 close a row and open the next,
                    // giving rows of 3, 3 and 1.
                    if (j % ColomCount != 0)
                        sb.Append(string.Format("<TD><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></TD>", drc[j]["IaskCatName"].ToString(), drc[j]["IaskCatID"].ToString()));
                    else
                    {
                        if (j != 0)
                            sb.Append(string.Format("</TR><TR><TD><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></TD>", drc[j]["IaskCatName"].ToString(), drc[j]["IaskCatID"].ToString()));
                        else
                            sb.Append(string.Format("<TR><TD><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></TD>", drc[j]["IaskCatName"].ToString(), drc[j]["IaskCatID"].ToString()));
                    }
                }
                sb.Append("</TR></TABLE></TD></TR>");
            }
            sb.Append("</TR></TABLE>");

            if (js)
            {
                // StringBuilder.Replace changes sb in place, turning ' into \' and " into \" so
                // the markup survives inside the single-quoted JavaScript string.
                return "document.write('" + sb.Replace("'", "\\'").Replace("\"", "\\\"").ToString() + "');";
            }
            else
            {
                return "c='" + sb.Replace("'", "\\'").Replace("\"", "\\\"").ToString() + "';";
            }

        }
        else return "";
    }

    public static string BuildSingleClassjs(bool js, string parid,  int ChildrenCount, int ColomCount)
    {
        if (ColomCount <= 0) return "";

        StringBuilder sb = new StringBuilder();
        DataTable dt = Iask_CatFac.GetListByParID(parid);
        DataRow[] dr = dt.Select("");
        // Unlike BuildClassjs, this does not return early when there are no rows. Zero children
        // still yields the table shell.
        if (ChildrenCount == 0)
        {
            ChildrenCount = dr.Length;
        }
        else
        {
            if (ChildrenCount > dr.Length) ChildrenCount = dr.Length;
        }
        sb.Append("<TD><TABLE WIDTH=100%>");
        for (int j = 0; j < ChildrenCount; j++)
        {
            if (j % ColomCount != 0)
                sb.Append(string.Format("<TD><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></TD>", dr[j]["IaskCatName"].ToString(), dr[j]["IaskCatID"].ToString()));
            else
            {
                if (j != 0)
                    sb.Append(string.Format("</TR><TR><TD><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></TD>", dr[j]["IaskCatName"].ToString(), dr[j]["IaskCatID"].ToString()));
                else
                    sb.Append(string.Format("<TR><TD><a href='" + config.WebSiteURL + "/iasklist.aspx?cid={1}' target=_blank>{0}</a></TD>", dr[j]["IaskCatName"].ToString(), dr[j]["IaskCatID"].ToString()));
            }
        }
        sb.Append("</TR></TABLE>");
        if (js)
        {
            return "document.write('" + sb.Replace("'", "\\'").Replace("\"", "\\\"").ToString() + "');";
        }
        else
        {
            return "c='" + sb.Replace("'", "\\'").Replace("\"", "\\\"").ToString() + "';";
        }
    }

    public static string getAskConentList(bool js, string classid, string username,string state, int count,bool istitle)
    {
        int total;
        // count, the class, user and state filters and the title flag are passed through to
        // IAskContentFac.GetList; total is only required by its signature.
        DataTable dt = IAskContentFac.GetList("", count, 1,username, state, 0, classid, "", -1, "", "", istitle, out total);
        StringBuilder sb = new StringBuilder();
        sb.Append("<ul>");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Backslashes in AskTitle are doubled before quote escaping so they stay literal
            // inside the JavaScript string. The category name is fetched through
            // Iask_CatFac.GetEntity, once for each row.
            sb.Append(string.Format("<li><span class='iask_class'>[<a href='" + config.WebSiteURL + "/iasklist.aspx?cid={2}' target=_blank>{3}</a>]</span>&nbsp;<a href='" + config.WebSiteURL + "/iaskdetail.aspx?id={1}' target=_blank>{0}</a></li>", dt.Rows[i]["AskTitle"].ToString().Replace("\\", "\\\\"), dt.Rows[i]["AskContentID"].ToString(), dt.Rows[i]["AskClass"].ToString(), Iask_CatFac.GetEntity(dt.Rows[i]["AskClass"].ToString()).IaskCatName));
        }
        sb.Append("</ul>");
        if (js)
        {
            return "document.write('" + sb.Replace("'", "\\'").Replace("\"", "\\\"").ToString() + "');";
        }
        else
        {
            return "c='" + sb.Replace("'", "\\'").Replace("\"", "\\\"").ToString() + "';";
        }
    }
}
