/*
 * Declares the delegate type for a page-index change event, and an argument class that carries the
 * requested new page index.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Minedor.WebCtrlLib{
	//事件代理类
	public class EventHandlerDelegate:EventArgs
	{
		public EventHandlerDelegate()
		{}
		public delegate void PageIndexChangeHandler(object sender,PageIndexChangedEventArgs e);//委派，用以通知属于委派类型的事件
	}
	public class PageIndexChangedEventArgs
	{
		private int num;
		public PageIndexChangedEventArgs(int number)
		{
			num=number;
		}
		//属性
		public int NewPageIndex  
		{
			get
			{
				return num;
			}
		}
	}
}
