/*
 * Renders a list of links. On the first request it finds the DataList named dlLinks, fetches up to
 * Num rows for ShowType from LinksFac, and binds them in Cell columns. The properties must be set
 * before Load fires, because BindList reads them only once, on that first non-postback request.
 */
namespace Minedor.UICode.inc
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using Minedor.BusFacade;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Summary description for Uc_Linklist.
    /// </summary>
    public class Uc_Linklist : UIBase
    {
        #region pagefields
        /// <summary>
        /// Defaults used when the host sets nothing: ten records, one column, show type 1.
        /// </summary>
        private int m_Num = 10;
        private int m_Cell=1;
        private short m_ShowType = 1;
        private bool m_IsLimit = false;
        #endregion

        #region Properties

        /// <summary>
        /// 取记录数
        /// </summary>
        public int Num
        {
            get
            {
                return m_Num;
            }
            set
            {
                m_Num = value;
            }
        }
        /// <summary>
        /// 显示列数
        /// </summary>
        public int Cell
        {
            get
            {
                return m_Cell;
            }
            set
            {
                m_Cell = value;
            }
        }
        /// <summary>
        /// 显示类型，1左侧logo，2，底部logo
        /// </summary>
        public short ShowType
        {
            get
            {
                return m_ShowType;
            }
            set
            {
                m_ShowType = value;
            }
        }
        /// <summary>
        /// 是否采用分页功能
        /// </summary>
        public bool IsLimit
        {
            get
            {
                return m_IsLimit;
            }
            set
            {
                m_IsLimit = value;
            }
        }

        #endregion

        #region  events
        /// <summary>
        /// Postbacks skip the query, so the list then shows only what the DataList restores on its
        /// own.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                BindList();
        }
        #endregion

        #region  Load Data
        private void BindList()
        {
            // The list is found by ID at runtime. If the markup has no dlLinks control, nothing is
            // bound and no error is raised.
            DataList dl = (DataList)FindControl("dlLinks");
            if (dl != null)
            {
                DataTable list = LinksFac.GetList(Num, ShowType);
                dl.DataSource = list.DefaultView;
                // RepeatColumns spreads the rows across Cell columns. For example, 10 rows with
                // Cell 3 form a grid of three columns and four rows.
                dl.RepeatColumns = Cell;
                dl.DataBind();
            }
        }
        #endregion
    }
}
