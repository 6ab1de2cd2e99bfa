/*
 * Renders links as an HTML table. getLink loads rows from LinksFac.GetList and lays them out
 * colomCount cells per table row. When showtype is 1 each cell is a text link built from LinkText;
 * otherwise it is the Logo image wrapped in the link. An empty result gives an empty string rather
 * than a table.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;
namespace Minedor.Builder
{
    public class Links : baselink
    {
        public Links()
        {

        }
        /// <summary>
        /// colomCount must be positive, because the row break below uses i % colomCount and a zero
        /// throws DivideByZeroException.
        /// </summary>
        public string getLink(int num, short showtype, int colomCount)
        {
            DataTable dt = LinksFac.GetList(num, showtype);
            if (dt.Rows.Count > 0)
            {
                StringBuilder SB = new StringBuilder();
                SB.Append("<TABLE WIDTH=100%>");
                if (showtype == 1)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A new table row starts at every multiple of colomCount, and every row
                        // after the first closes the previous one first. With colomCount 3 and 7
                        // links, i = 0 opens a row and i = 3 and i = 6 close and reopen, giving
                        // rows of 3, 3 and 1 cells.
                        if (i % colomCount == 0)
                            if (i != 0) SB.Append("</TR><TR><TD><a href='" + dt.Rows[i]["LinkURL"].ToString() + "' target='_blank'>" + dt.Rows[i]["LinkText"].ToString() + "</a></TD>"); else SB.Append("<TR><TD><a href='" + dt.Rows[i]["LinkURL"].ToString() + "' target='_blank'>" + dt.Rows[i]["LinkText"].ToString() + "</a></TD>");
                        else
                            SB.Append("<TD><a href='" + dt.Rows[i]["LinkURL"].ToString() + "' target='_blank'>" + dt.Rows[i]["LinkText"].ToString() + "</a></TD>");
                    }
                }
                else
                {
                    // Any showtype other than 1 uses the Logo column as the image source and shows
                    // no link text.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (i % colomCount == 0)
                            if (i != 0) SB.Append("</TR><TR><TD><a href='" + dt.Rows[i]["LinkURL"].ToString() + "' target='_blank'><img src='" + dt.Rows[i]["Logo"].ToString() + "' border='0'/></a></TD>"); else SB.Append("<TR><TD><a href='" + dt.Rows[i]["LinkURL"].ToString() + "' target='_blank'><img src='" + dt.Rows[i]["Logo"].ToString() + "' border='0'/></a></TD>");
                        else
                            SB.Append("<TD><a href='" + dt.Rows[i]["LinkURL"].ToString() + "' target='_blank'><img src='" + dt.Rows[i]["Logo"].ToString() + "' border='0'/></a></TD>");
                    }
                }
                // One closing tag finishes the last open row, whether or not that row is full.
                SB.Append("</TR></TABLE>");
                return SB.ToString();
            }
            else
                return "";
        }
    }
}
