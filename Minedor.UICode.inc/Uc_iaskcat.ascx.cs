/*
 * Shows a list of categories whose parent ID is "000000". The table is cached per control
 * instance, and the outer DataList gets at most Catnum rows. Each outer item holds a nested
 * DataList "DataList1", whose column count and layout come from the Cat2 fields during
 * ItemDataBound. getbyPar returns the child categories of a given ID, capped at Cat2num rows.
 * ReturnTitle shortens a title to a given length.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Minedor.ClassLibrary.RData;
using Minedor.BusFacade;

namespace Minedor.UICode.inc
{
    public class Uc_iaskcat : UIBase
    {
        protected System.Web.UI.WebControls.DataList dlCatList;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
                this.BindCatList();
        }

        /// <summary>
        /// Settings read during binding. The Cat fields shape the outer list and the Cat2 fields
        /// shape each nested list, so any change must happen before Page_Load binds on the first
        /// request.
        /// </summary>
        public int Catnum = 10;
        public bool CatisTable = true;
        public int CatRepeatColumns = 1;
        public int Cat2RepeatColumns = 3;
        public bool Cat2isTable = true;
        public int Cat2num = 10;

        /// <summary>
        /// A length of 0 returns the whole title; any other value goes to RString.ShowTitle, so
        /// "12" passes 12. int.Parse throws FormatException on a non-numeric titlelength.
        /// </summary>
        protected string ReturnTitle(object title, object titlelength)
        {
            int length = int.Parse(titlelength.ToString());

            if (length != 0)
                return RString.ShowTitle(title.ToString(), length);
            else
                return title.ToString();
        }

        void BindCatList()
        {
            dlCatList.RepeatColumns = CatRepeatColumns;
            if (CatisTable)
                dlCatList.RepeatLayout = RepeatLayout.Table;
            else
                dlCatList.RepeatLayout = RepeatLayout.Flow;


            DataTable dt = null;
            // The cache key is ClientID, so requests for an instance with the same client ID reuse
            // one table until the cache drops it. No expiry is set here.
            if (Cache[this.ClientID] == null)
            {
                dt = Iask_CatFac.GetListByParID("000000");
                Cache[this.ClientID] = dt;
            }
            else
            {
                dt = (DataTable)Cache[this.ClientID];
            }

            // Trims a copy so the cached table keeps all of its rows for later requests.
            dt = dt.Copy();
            if (dt.Rows.Count > Catnum)
            {
                // Removes rows from the end. With 14 rows and Catnum 10, indexes 13 down to 10 go,
                // leaving the first 10.
                for (int i = dt.Rows.Count - 1; i >= Catnum; i--)
                {
                    dt.Rows.Remove(dt.Rows[i]);
                }
            }

            dlCatList = (DataList)this.FindControl("dlCatList");

            if (dlCatList != null)
            {
                dlCatList.DataSource = dt.DefaultView;
                dlCatList.DataBind();
            }
        }

        protected void dlCatList_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
        {
            // Runs once per bound item and expects each item's template to hold a DataList with ID
            // "DataList1".
            DataList _dlCatList = (DataList)e.Item.FindControl("DataList1");
            _dlCatList.RepeatColumns = Cat2RepeatColumns;
            if (Cat2isTable)
                _dlCatList.RepeatLayout = RepeatLayout.Table;
            else
                _dlCatList.RepeatLayout = RepeatLayout.Flow;
        }

        /// <summary>
        /// Queries the facade on every call with no caching, then trims from the end the same way
        /// as the outer list, keeping the first Cat2num rows.
        /// </summary>
        protected DataTable getbyPar(object taskCatID)
        {
            DataTable ndt = Iask_CatFac.GetListByParID(taskCatID.ToString());
            if (ndt.Rows.Count > Cat2num)
            {
                for (int j = ndt.Rows.Count - 1; j >= Cat2num; j--)
                {
                    ndt.Rows.Remove(ndt.Rows[j]);
                }
            }
            return ndt;
        }

    }
}
