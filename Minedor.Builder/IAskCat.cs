/*
 * Builds a two-level HTML category menu. The top-level rows are those whose parent ID is "000000",
 * and each one gets its own query for child categories. Each row shows up to snum child links,
 * plus a "..." link back to the parent when some children are left out. Names are shortened with
 * commRul.subtitle, and every link uses the inherited setuppath.
 */
using System;
using System.Text;
using Minedor.Entity;
using Minedor.BusFacade;
using System.Data;
namespace Minedor.Builder
{
    public class IAskCat : baselink
    {

        public string getcatlist(int num, int snum, int titlelength)
        {
            StringBuilder strreturn = new StringBuilder();
            
            DataTable dt = Iask_CatFac.GetListByParID("000000");
            // num is capped at the row count so the loop never reads past the table (num 10 with 4
            // rows gives 4), and zero rows returns an empty string.
            if (dt.Rows.Count < num) num = dt.Rows.Count;
            if (num == 0) return "";
            strreturn.Append("<ul class='c1'>");
            for (int x = 0; x < num; x++)
            {
                strreturn.Append("<li><a href='/" + setuppath + "iasklist.aspx?cid=" + dt.Rows[x]["IaskCatID"].ToString() + "'>" + Minedor.BusRule.commRul.subtitle(dt.Rows[x]["IaskCatName"], titlelength) + "</a><ul class='c2'>");
                DataTable subdt = Iask_CatFac.GetListByParID(dt.Rows[x]["IaskCatID"].ToString());
                int i1 = snum;
                // The same cap applies to children, so snum 5 with 3 child rows shows 3.
                if (subdt.Rows.Count < i1) i1 = subdt.Rows.Count;
                int i2 = 0;
                for (;i2<i1;i2++)
                {
                    strreturn.Append("<span><a href='/" + setuppath + "iasklist.aspx?cid=" + subdt.Rows[i2]["IaskCatID"].ToString() + "'>" + Minedor.BusRule.commRul.subtitle(subdt.Rows[i2]["IaskCatName"], titlelength) + "</a>&nbsp;&nbsp;</span>");
                }

                // With 8 children and snum 5, i1 is 5, so the "..." link to the parent's list page
                // is added.
                if (i1 < subdt.Rows.Count)
                {
                    strreturn.Append("<span><a href='/" + setuppath + "iasklist.aspx?cid=" + dt.Rows[x]["IaskCatID"].ToString() + "'>...</a>&nbsp;&nbsp;</span>");
                }
                strreturn.Append("<div style='clear:both'></div></ul></li>");
            }
            strreturn.Append("</ul>");
            return strreturn.ToString();
        }
    }
}
