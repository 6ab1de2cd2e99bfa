/*
 * A list control that, on the first request only, fetches up to num ask entries for the catname
 * board, ordered by orderby, and binds them to dllist. Its public fields are settings that a
 * hosting page can change before the control loads, and the subtitle helpers shorten titles inside
 * the list template.
 */
using System;
using System.Data.OleDb;
using Websharp.Data;
using Minedor.ClassLibrary;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;

namespace Minedor.UICode.inc
{
	public class Uc_iasklist : UIBase
	{
		protected System.Web.UI.WebControls.DataList dllist;
		/// <summary>
		/// 头条显示数目
		/// </summary>
		public int num=10;
        /// <summary>
        /// 标题显示长度
        /// </summary>
		public int titlelength=25;
        /// <summary>
        /// 看板名称
        /// </summary>
		public string catname="";
		public string state="1,2,3";
        /// <summary>
        /// 排序方式
        /// </summary>
		public string orderby="";
		public bool istitle=false;
		public bool isdesc=true;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
                int totalcount = 0;
                int powerstate = -1;

                this.dllist.DataSource = IAskContentFac.GetList("", num, 1, "", state, 0, catname, orderby, powerstate, "", "", istitle, isdesc, out totalcount);
                this.dllist.DataBind();
			}


		}

        #region 自定义绑定函数
        protected string subtitle(object title)
        {
            return commRul.subtitle(title,titlelength);
        }
        protected string subtitle(object title,int length)
        {
            // A length of -1 hides the title entirely, returning an empty string instead of
            // calling commRul.subtitle.
            if (length == -1) return "";
            return commRul.subtitle(title, length);
        }
        #endregion
		

	}
}
