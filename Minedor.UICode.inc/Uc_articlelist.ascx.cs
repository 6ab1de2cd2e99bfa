/*
 * Lists recent articles of one category. On the first request it fetches page 1 of pagecount
 * articles for catid, using GetListhasPic instead of GetList when haspic is set. It binds them to
 * dl_artlist and fills the optional category label. The public fields are settings that must be
 * assigned before Load. The subtitle overloads shorten titles, by default to titlelength.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.UICode;

namespace Minedor.UICode.inc
{
	/// <summary>
	/// Uc_articlelist 的摘要说明。
	/// </summary>
	public class Uc_articlelist : UIBase
	{
		protected System.Web.UI.WebControls.DataList dl_artlist;

		#region define fields
        protected System.Web.UI.WebControls.Label label_catname;
		public int pagecount=10;
        public int titlelength = 25;
		public string catid="A00001";
        public string catname = "";
		public string itemstyle="";
		public int columnsNum = 1;
        public bool haspic = false;
        public int picwidth = 100;
        public int picheight = 100;
		#endregion

		public Uc_articlelist()
		{
			// Wiring Load in the constructor makes the handler run on each load without relying on
			// a Page_Load method name.
			Load+=new EventHandler(Uc_articlelist_Load);
	
		}

		private void Uc_articlelist_Load(object sender,System.EventArgs e)
		{
			if(!IsPostBack)
			{
                int totalCount=0;

                if (!haspic)
                {
                    dl_artlist.DataSource =
                    Minedor.BusFacade.Article_MstFac.GetList(pagecount, 1, catid, "", "0", out totalCount);

                }
                else
                {
                    dl_artlist.DataSource =
                    Minedor.BusFacade.Article_MstFac.GetListhasPic(pagecount, 1, catid, "", "0", out totalCount);
                
                }
                
				dl_artlist.DataBind();
				// Style and column count are read at render time, so setting them after DataBind
				// still affects the output.
				dl_artlist.ItemStyle.CssClass=itemstyle;
				dl_artlist.RepeatColumns=columnsNum;

                // An empty catname makes the label show the name looked up for catid. A non-empty
                // catname is shown as given and skips the lookup. Either way, nothing happens when
                // the markup has no label_catname.
                if (catname == "")
                {
                    if (label_catname != null) label_catname.Text = Minedor.BusFacade.Article_CatFac.GetEntity(catid).ArtCatName;
                }
                else
                {
                    if (label_catname != null) label_catname.Text = catname; 
                }
			}
		}

		#region func subtitle
        protected string subtitle(object title)
        {

            return Minedor.BusRule.commRul.subtitle(title, titlelength);
            
        }

        protected string subtitle(object title,int length)
        {
            // A length of -1 suppresses the title and returns an empty string. Any other length
            // goes straight to commRul.subtitle.
            if (length == -1) return "";

            return Minedor.BusRule.commRul.subtitle(title, length);
        }
		#endregion

	}
}
