/*
 * Serves one question's detail page. It loads the question named by the "id" query value, runs the
 * action named by "act" (cancel, add a supplement, answer, edit an answer, rate, pick the best
 * answer, raise the reward) and then either redirects to a cached static HTML copy or marks the
 * page for regeneration. Each action is gated by one of the Can… checks, and most of them write a
 * point record and update the user's EPoint alongside the entity change. Most of the protected
 * string builders are not called from this class and read the iask field, so Page_Load must have
 * set it first. When isrefresh is set, Render saves the whole page output as q{id}.html in a month
 * folder and redirects there, so the static file is rebuilt after every change.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Common;
using Minedor.Builder;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
	/// <summary>
	/// Iaskdetail 的摘要说明。
	/// </summary>
	public class Iaskdetail : UIBase
	{
		protected DataList dlList;
		protected DataList dllistbyType;
		protected DataList dlapplist;
		/// <summary>
		/// Optional pager. BindList uses it only when no control named dldiv exists, and
		/// taskPager_PageIndexChanged rebinds through it.
		/// </summary>
		protected WebPPager taskPager;
		/// <summary>
		/// The question loaded in Page_Load. Every permission check and HTML builder reads it.
		/// </summary>
		protected Minedor.Entity.IAskContent iask;
		#region 属性
		/// <summary>
		/// Set by any action that changed data, by act=refresh, and when no cached file exists.
		/// Render then rewrites the static file and redirects to it.
		/// </summary>
		protected bool isrefresh=false;
		/// <summary>
		/// Question id parsed from the query string. It also names the cached file q{cid}.html.
		/// </summary>
		protected long cid=0;
		/// <summary>
		/// Folder of the cached file under the site root and setuppath: config.HtmlPath with a
		/// trailing slash, plus AskTime formatted as yyyyMM, plus a slash.
		/// </summary>
		protected string htmlpath="";
		#endregion
		#region 事件
		protected void Page_Load(object sender, EventArgs e)
		{
			// With no id the request goes to Showerror(404). long.Parse throws on a non-numeric
			// id.
			if(Request.QueryString["id"]!=null)
			{
				cid=long.Parse(Request.QueryString["id"].ToString());
				iask=IAskContentFac.GetEntity(cid.ToString());
			}
			else
			{
				Showerror(404);
			}
			// A question is refused when it is empty, in state 0, or flagged deleted.
			if(iask.IsEmpty || iask.AskState==0 || iask.DelFlag)
			{
				Showerror(48);
			}
		
			// Appends the slash to config.HtmlPath itself, so the concatenations below keep a
			// separator.
			if(!config.HtmlPath.EndsWith("/"))
				config.HtmlPath+="/";
			try
			{
				// If building the month folder name throws, the fixed folder html/ is used
				// instead.
				htmlpath=config.HtmlPath+iask.AskTime.ToString("yyyyMM")+"/";
			}
			catch{
				htmlpath="html/";
			}
			// AskState 1 is the state most checks below require. makebest moves a question to 2
			// and noanswer moves it to 3.
			string act=Request.QueryString["act"];
			if(act!=null)
			{
				switch(act)
				{
					case "noanswer":
					{
						// Closes the question as state 3. config.PointCancelAsk is added as is,
						// both as a point record and to the current user's EPoint, so its sign
						// decides whether it is a deduction.
						if(CanCancelContent())
						{
							iask.AskState=3;
							new IAskContentRul().UpdateEntity(iask);
							User_Point p=new User_Point();
							p.CreateTime=System.DateTime.Now;
							p.Point=config.PointCancelAsk;
							p.Remark="提问扣分";
							p.Username=username;
							new User_PointRul().InsertEntity(p);
							user.EPoint=user.EPoint+config.PointCancelAsk;
							new User_MstRul().UpdateEntity(user);
							isrefresh=true;
						}
						else
						{
							Showerror(35,iask.AskContentID.ToString());
						}
						break;
					}
					case "addcontent":
					{
						//补充提问
						if(CanAddContent())
						{
							// Escapes < and > before the check and the append, so the supplement
							// is stored as literal text. A first CheckUserInput element of "false"
							// aborts with error 31.
							string content=Request["addcontent"].Replace("<","&lt;").Replace(">","&gt;");
							if(SystemConfig.CheckUserInput(content)[0]=="false")
							{
								Showerror(31);
								return;
							}

							// The supplement is appended after a bold label and a line break, so
							// the earlier question text is kept.
							iask.AskContent+="<br><b>补充说明:</b>"+content;
							new IAskContentRul().UpdateEntity(iask);
							isrefresh=true;
						}
						break;
					}
					case "addanswer":
					{
						// Both the answer text and the reference URL get the same escaping and
						// CheckUserInput test. Either one failing stops the action before anything
						// is stored.
						if(CanAddAnswer())
						{
							string content=Request.Form["answer"].Replace("<","&lt;").Replace(">","&gt;");
							string url=Request.Form["rawurl"].Replace("<","&lt;").Replace(">","&gt;");

							if(SystemConfig.CheckUserInput(content)[0]=="false")
							{
								Showerror(31);
								return;
							}
							if(SystemConfig.CheckUserInput(url)[0]=="false")
							{
								Showerror(31);
								return;
							}

							// Any exception while storing the answer or its points is swallowed,
							// which leaves isrefresh false.
							try
							{
								IAskAnswer a=new IAskAnswer();
								a.AnswerContent=content;
								a.AnswerTime=System.DateTime.Now;
								// With IAskAnswerAutoPost off, the answer is stored with DelFlag
								// set, and CanModifyAnswer then refuses edits to it.
								if(config.IAskAnswerAutoPost)
								{
									a.DelFlag=false;
								}
								else
								{
									a.DelFlag=true;
								}
								a.IAskContentID=iask.AskContentID;
								a.IsBest=false;
								a.RefURL=url;
								a.UserName=username;
								new IAskAnswerRul().InsertEntity(a);
								//处理积分
								User_Point p=new User_Point();
								p.CreateTime=System.DateTime.Now;
								// The answerer receives config.PointAddAnswer as soon as the
								// answer is stored, before any best-answer choice.
								p.Point=config.PointAddAnswer;
								p.Remark="回答提问加分";
								p.Username=username;
								new User_PointRul().InsertEntity(p);
								user.EPoint=user.EPoint+config.PointAddAnswer;
								new User_MstRul().UpdateEntity(user);
								isrefresh=true;
							}
							catch
							{}
						}
						break;
					}
					case"modifyanswer":
					{
						// answerid is parsed before the permission check, so a missing or
						// non-numeric value throws here.
						long answerid=long.Parse(Request["answerid"]);
						if(CanModifyAnswer(answerid))
						{
							string content=Request.Form["answercontent"].Replace("<","&lt;").Replace(">","&gt;");
							string url=Request.Form["answerurl"].Replace("<","&lt;").Replace(">","&gt;");
							if(SystemConfig.CheckUserInput(content)[0]=="false")
							{
								Showerror(31);
								return;
							}
							if(SystemConfig.CheckUserInput(url)[0]=="false")
							{
								Showerror(31);
								return;
							}
							// Only the content, the time and the reference URL change. The author,
							// the flags and the question link stay as they were.
							IAskAnswer a=IAskAnswerFac.GetEntity(answerid.ToString());
							a.AnswerContent=content;
							a.AnswerTime=System.DateTime.Now;
							a.RefURL=url;
							new IAskAnswerRul().UpdateEntity(a);
							isrefresh=true;
						}
						else
						{
							Showerror(35,iask.AskContentID.ToString());
						}
						break;
					}
					case "app":
					{
						if(CanAddApp())
						{
							string content=Request["appcontent"].Replace("<","&lt;").Replace(">","&gt;");
							if(SystemConfig.CheckUserInput(content)[0]=="false")
							{
								Showerror(31);
								return;
							}
							// Ratings stored here always use AppType 1.
							IAskApp app=new IAskApp();
							app.AppContent=content;
							app.AppTime=System.DateTime.Now;
							app.AppType=1;
							app.IAskContentID=iask.AskContentID;
							app.UserName=username;
							new IAskAppRul().InsertEntity(app);
							// The cookie holds this question's id for three minutes. CanAddApp
							// reads it to refuse a second rating of the same question in that
							// window. Rating another question overwrites it.
							HttpCookie c=new HttpCookie("app",iask.AskContentID.ToString());
							c.Expires=System.DateTime.Now.AddMinutes(3);
							Response.Cookies.Add(c);
							isrefresh=true;
						}
						else
						{
							Showerror(35,iask.AskContentID.ToString());
						}
						break;
					}
					case "makebest":
					{
						if(CanMakeBest())
						{
							// State 2 is set only in memory before the ownership check. If the
							// chosen answer belongs to another question, the method returns before
							// anything is saved.
							long answerid=long.Parse(Request["answerid"]);
							string comment=Request["comment"].Replace("<","&lt;").Replace(">","&gt;");
							if(SystemConfig.CheckUserInput(comment)[0]=="false")
							{
								Showerror(31);
								return;
							}
							
							iask.AskState=2;
							IAskAnswer i=IAskAnswerFac.GetEntity(answerid.ToString());
							if(i.IAskContentID!=iask.AskContentID)
							{
								Showerror(35,iask.AskContentID.ToString());
								return;
							}
							iask.AnswerUserName=i.UserName;
							iask.BestAnswer=i.AnswerContent;
							// The reference URL is appended to the copied best-answer text only
							// when it is not blank.
							if(i.RefURL.Trim()!="")
							{
								iask.BestAnswer+="<br>参考文献:"+i.RefURL;
							}
							iask.Comment=comment;
							iask.LastUpdate=DateTime.Now;
							new IAskContentRul().UpdateEntity(iask);
							

							i.IsBest=true;
							new IAskAnswerRul().UpdateEntity(i);
							//给最佳答案用户添加积分
							User_Point p=new User_Point();
							p.CreateTime=System.DateTime.Now;
							// The winner gets the question's reward plus config.PointPrase. For
							// example, AskIntegral 20 and PointPrase 5 give a 25-point record, and
							// EPoint rises by 25.
							p.Point=iask.AskIntegral+config.PointPrase;
							p.Remark="回答提问加分";
							p.Username=i.UserName;
							new User_PointRul().InsertEntity(p);
							// The winner's user record is loaded by name, because the current user
							// is the one choosing, not the winner.
							User_Mst u=User_MstFac.GetEntity(i.UserName);
							u.EPoint=u.EPoint+config.PointPrase+iask.AskIntegral;
							new User_MstRul().UpdateEntity(u);
							//处理用户积分
							isrefresh=true;
						}
						break;
					}
					case "addpoint":
					{
						//追送分数
						if(CanAddPoint())
						{
							// int.Parse throws on non-numeric input. Zero, negative values and
							// amounts above the user's summed points are refused with error 30.
							int p=int.Parse(Request["addpoint"]);
							if(p<=0)
							{
								Showerror(30,iask.AskContentID.ToString());
								return;
							}
							if(User_PointFac.SumuserEpoint(username)<p)
							{
								Showerror(30,iask.AskContentID.ToString());
								return;
							}
							iask.AskIntegral+=p;
							// Resetting AskTime restarts the IaskMaxDay countdown. htmlpath was
							// already built from the old time, so this request still writes into
							// the old month folder.
							iask.AskTime=System.DateTime.Now;
							new IAskContentRul().UpdateEntity(iask);
							//加分处理
							User_Point p1=new User_Point();
							p1.CreateTime=System.DateTime.Now;
							p1.Point=-p;
							p1.Remark="提问扣分";
							p1.Username=username;
							new User_PointRul().InsertEntity(p1);
							// EPoint is recomputed from the sum of point records rather than
							// adjusted. For example, a 100-point sum and p=30 give a -30 record,
							// and EPoint becomes 70.
							user.EPoint=User_PointFac.SumuserEpoint(username);
							new User_MstRul().UpdateEntity(user);
							isrefresh=true;
						}
						else
						{
							Showerror(35,iask.AskContentID.ToString());
						}
						break;
					}
					case "refresh":
					{
						isrefresh=true;
						break;
					}
					// An unknown act behaves like no act: it serves the cached file if one exists
					// and otherwise regenerates it. Response.Redirect ends the request.
					default:
					{
						if(File.Exists(Server.MapPath("/"+setuppath+htmlpath+"q"+cid+".html")))
						{
							Response.Redirect("/"+setuppath+htmlpath+"q"+cid+".html");
						}
						else
						{
							isrefresh=true;
						}
						break;
					}
				}
				
			}
			else
			{
				if(File.Exists(Server.MapPath("/"+setuppath+htmlpath+"q"+cid+".html")))
				{
					Response.Redirect("/"+setuppath+htmlpath+"q"+cid+".html");
				}
				else
				{
					isrefresh=true;
				}
			}
			// Binding runs only on the first load. Pager postbacks rebind through
			// taskPager_PageIndexChanged.
			if(!IsPostBack)
				InitData();
		}
		#endregion
		#region 数据绑定
		private void InitData()
		{
			if(dllistbyType!=null)
			{
				int count=0;
				// Lists other questions of the same AskClass ordered by AskTime, with 5 passed as
				// the size argument. The count output is not used.
				dllistbyType.DataSource=IAskContentFac.GetList("",5,1,"","",0,iask.AskClass,"AskTime",0,"","",false,out count); 
				dllistbyType.DataBind();
			}
			BindList();
		}
		protected string BindCatNav()
		{
			return Iask_CatFac.GetCatNav(iask.AskClass);
		}
		protected string head()
		{
			// Only an open question gets the inline script. It passes the point settings, state,
			// ask time and asker to the client Answercontrol call, followed by the checkform
			// validator from bindscript.
			if(iask.AskState == 1)
			{
				string h=iask.AskTitle;
				string m=commRul.formathtml(iask.AskContent);
				string k="";
				return head(h,m,k,"<script type=\"text/javascript\"> var loginpoint="+config.PointLogin+"; var answerpoint="+config.PointPrase+";var answerstate="+iask.AskState+";var asktime='"+iask.AskTime+"'; var askuser='"+iask.UserName+"' ; window.onload=function (){Answercontrol("+iask.AskContentID+");}</script>"+bindscript());
			}
			else
			{
				return head(iask.AskTitle,commRul.formathtml(iask.AskContent),"","");
			}
		}
		/// <summary>
		/// Builds the breadcrumb trail by walking ParentID up to "000000" and prepending each
		/// ancestor. For C under B, where B's parent is "000000", the walk adds B once and yields
		/// All &gt; B &gt; C. An empty parent lookup stops the walk and leaves a trailing
		/// separator.
		/// </summary>
		protected string bindnav()
		{
			Iask_Cat iaskcat=Iask_CatFac.GetEntity(iask.AskClass);
			string title="<a href='/"+setuppath+"iasklist.aspx?cid="+iaskcat.IaskCatID+"'>"+iaskcat.IaskCatName+"</a>";
			string temp="";
			while(iaskcat.ParentID!="000000")
			{
				iaskcat=Iask_CatFac.GetEntity(iaskcat.ParentID);
				if(!iaskcat.IsEmpty)
				{
					temp="<a href='/"+setuppath+"iasklist.aspx?cid="+iaskcat.IaskCatID+"'>"+iaskcat.IaskCatName+"</a> &nbsp;&gt;&gt;&nbsp;"+temp;
				}
				else
				{
					temp+="&nbsp;&gt;&gt;&nbsp;";
					break;
				}
			}
			return bindnav("<a href='/"+setuppath+"catmap.aspx'>所有类别</a>&nbsp;&gt;&gt;&nbsp;"+temp+title);
		}
		/// <summary>
		/// Two modes. If a dldiv container exists, all answers are written into it as HTML.
		/// Otherwise a paged DataList is bound through taskPager.
		/// </summary>
		private void BindList()
		{
			if(this.FindControl("dldiv")!=null)
			{
				HtmlContainerControl hdiv=(HtmlContainerControl)this.FindControl("dldiv");
				int totalnum=0;
				
				// Fetches every answer row of the question at once. The header count is simply the
				// number of rows returned.
				DataTable dt=IAskAnswerFac.GetList(0,0,"",iask.AskContentID);
				totalnum=dt.Rows.Count;

				StringBuilder sb=new StringBuilder();
				sb.Append("      <div id=\"d_answerlist\"> <div class=\"title\"><div style=\"float:left\">其他回答</div><div style=\"float:right\" class=\"f12\">共"+totalnum+" 条&nbsp; </div></div><div style='clear:both'></div><div class=\"tab01\">");
				foreach(DataRow drow in dt.Rows)
				{
					sb.Append(bindanswer(drow));
				}	
				
				sb.Append("</div></div>");
				hdiv.InnerHtml=sb.ToString();
			}
			else
			{
				//分页显示处理
				if(taskPager!=null)
				{
					int PageSize =taskPager.PageSize;
					int PageIndex =taskPager.PageIndex;
					int totalnum=0;
					DataTable dt=IAskAnswerFac.GetList(PageSize,PageIndex,0,0,"",iask.AskContentID,out totalnum);
					if(this.dlList!=null)
					{
						// RecordCount is set only when dlList exists, so the pager shows totals
						// only alongside the list it pages.
						taskPager.RecordCount=totalnum;
						dlList.DataSource=dt.DefaultView;
						dlList.DataBind();
					}
				}
			} 
		}
		/// <summary>
		/// 能否补充说明
		/// </summary>
		/// <returns></returns>
		protected bool CanAddContent()
		{
			// askmng holders may always add a supplement. The asker may do so only while the
			// question is open, within IaskMaxDay days of AskTime, and while
			// Iask_CatFac.CanAddAnswer agrees.
			if(CheckRight("askmng"))
				return true;
			if(username==iask.UserName && iask.AskTime.AddDays(config.IaskMaxDay)>=System.DateTime.Now && iask.AskState==1  && Iask_CatFac.CanAddAnswer(this.iask,user))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 能否取消问题
		/// </summary>
		/// <returns></returns>
		protected bool CanCancelContent()
		{
			// Cancelling needs an open question plus either the askmng right or being the asker.
			if(( CheckRight("askmng") || username==iask.UserName) && iask.AskState==1)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 能否选择最佳答案
		/// </summary>
		/// <returns></returns>
		protected bool CanMakeBest()
		{
			// Same rule as cancelling: an open question, and the askmng right or being the asker.
			if((CheckRight("askmng") || username==iask.UserName) && iask.AskState==1)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 能否添加回答
		/// </summary>
		/// <returns></returns>
		protected bool CanAddAnswer()
		{
			// Without askmng, a user may answer only an open question they did not ask, and only
			// once, judged by SumUserAnswer returning 0.
			if(CheckRight("askmng")  && iask.AskState==1)
				return true;
			if(username!=iask.UserName && iask.AskState==1 && IAskAnswerFac.SumUserAnswer(username,false,iask.AskContentID)==0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 能否修改答复
		/// </summary>
		/// <returns></returns>
		protected bool CanModifyAnswer(long answerid)
		{
			// A question that is not open blocks every edit, even for answermng holders. Other
			// users must own the answer, and it must be neither best nor flagged deleted.
			if(!(iask.AskState==1))
			{
				return false;
			}
			if(CheckRight("answermng"))
				return true;
			IAskAnswer a=IAskAnswerFac.GetEntity(answerid.ToString());
			if(a.UserName!=username)
			{
				return false;
			}
			if(a.IsBest)
			{
				return false;
			}
			if(a.DelFlag)
			{
				return false;
			}
			return true;
		}
		protected string getModifystr(string objspan,string answerid,string answertxt,string answerurl)
		{
			// Builds the hidden edit form for one answer, posting back to act=modifyanswer with
			// the field names that action reads. objspan names the container that fixReply closes.
			string text="<div id=\"replyTB\" style='border:solid 1px;#efefef; margin:10px; width:100%; padding:10px;clear:Both;'>";
			text+="<form name=\"myform\" method=\"post\" action=\"/"+setuppath+"iaskdetail.aspx?id="+iask.AskContentID+"&act=modifyanswer\" onSubmit=\"return checkcoAndsn(this);\">";
			text+="<input type=\"hidden\" name=\"answerid\" value=\""+answerid+"\">";
			text+="<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">";
			text+="<tr valign=\"top\">";
			text+="<td width=\"90\" nowrap class=\"tab01\">修改答复：</td>";
			text+="<td><table width=100% border=0 cellspacing=0 cellpadding=0><tr><td nowrap><span class=\"f14\">您要修改的答复如下:</span></td><td align=right nowrap><a href=\"javascript:fixReply('"+objspan+"');\" ><font color=#777777>关闭</font></a></td></tr></table>";
			text+="<textarea name=\"answercontent\" title='必填'  cols=\"60\" rows=\"10\" style=\"margin-top:10px;Must:true;\">"+answertxt+"</textarea>";
			text+="<br>回答字数10000字以内<br><br></td>";
			text+="</tr>";
			text+="<tr valign=\"top\">";
			text+="<td nowrap class=\"tab01\">参考资料：</td>";
			// Double quotes in the URL are escaped because the value sits inside a quoted
			// attribute.
			text+="<td><input name=\"answerurl\" type=\"text\" size=\"50\" value=\""+answerurl.Replace("\"","&quot;")+"\">";
			text+="<br>如果您的回答是从其他地方引用，请表明出处。</td>";
			text+="</tr>";
			text+="<tr valign=\"top\">";
			text+="<td>&nbsp;</td>";
			text+="<td><br><input type=\"submit\" name=\"d\" value=\"提交修改\" ></td>";
			text+="</tr></table></form>";
			text+="</div>";
			return text;
		}
		protected string getAskUser()
		{
			// When IsOverClose is set, the asker's name and links are replaced by an anonymous
			// label.
			if(!iask.IsOverClose)
			{
				return "<a href=\"/"+setuppath+"userinfo.aspx?u="+iask.UserName+"\">"+iask.UserName+"</a> <a href=\"/"+setuppath+"userlod.aspx?user="+iask.UserName+"\"><img src='/"+setuppath+"images/icn_vote.gif' alt=\"投诉\" border='0'/></a>";
			}
			else
			{
				return "匿名";
			}
		}
		protected bool CanAddApp()
		{
			if(CheckRight("apprise_mng"))
				return true;
			// Ratings are allowed only on questions in state 2 and are blocked while the app
			// cookie holds this question's id. apprise_mng holders bypass both checks.
			if(iask.AskState==2 && (Request.Cookies["app"]==null || Request.Cookies["app"].Value != iask.AskContentID.ToString()))
			{
				return true;
			}
			return false;
		}
		protected bool CanVote()
		{
			if(CheckRight("askmng") && iask.AskState==2)
				return true;
			// A vote cookie of any value blocks voting for users without askmng.
			if(iask.AskState==2 
				&& Request.Cookies["vote"]==null)
			{
				return true;
			}
			return false;
		}
		protected bool CanAddPoint()
		{
			// Raising the reward needs an open question, and either askmng or being the asker.
			if(CheckRight("askmng") && iask.AskState==1)
				return true;
			if(iask.AskState==1 && username==iask.UserName)
			{				
				return true;
			}		
			return false;

		}
		#endregion
		#region 模版替换

		/// <summary>
		/// 取页面脚本
		/// </summary>
		/// <returns></returns>
		private string bindscript()
		{
			// Client-side validation for the answer form's onsubmit. Each field is checked only if
			// it exists on the page, and answers longer than 4000 characters after the Trim call
			// are refused.
			StringBuilder sb=new StringBuilder();
			sb.Append("<script type=\"text/javascript\">");

			sb.Append("function checkform()");
			sb.Append("{");
			sb.Append("     var username =document.getElementById(\"username\");");
			sb.Append("     var password =document.getElementById(\"password\");");
			sb.Append("     var chknum =document.getElementById(\"chknum\");");
			sb.Append("if(username!=null&&username.value.length==0)");
			sb.Append("{");
			sb.Append("     alert('用户名不能为空');");
			sb.Append("     username.focus();");
			sb.Append("     return false;");
			sb.Append("}");
			sb.Append("if(chknum!=null&&chknum.value==\"\")");
			sb.Append("{");
			sb.Append("alert('验证码不能为空');");
			sb.Append("chknum.focus();");
			sb.Append("return false;");
			sb.Append("}");
			sb.Append("if(password!=null&&password.value==\"\")");
			sb.Append("{");
			sb.Append("alert('密码不能为空');");
			sb.Append("password.focus();");
			sb.Append("return false;");
			sb.Append("}");

			sb.Append("     var answer =document.getElementById(\"answer\");");
			sb.Append("if(answer!=null&&Trim(answer.value).length==0)");
			sb.Append("{");
			sb.Append("     alert('回答不能为空');");
			sb.Append("     answer.focus();");
			sb.Append("     return false;");
			sb.Append("}");
			sb.Append("if(answer!=null&&Trim(answer.value).length>4000)");
			sb.Append("{");
			sb.Append("alert('回答的字数最多只能为4000字符');");
			sb.Append("answer.focus();");
			sb.Append("return false;");
			sb.Append("}");
			sb.Append("return true;");
			sb.Append("}");

			sb.Append("</script>");
			return sb.ToString();
		}
		protected string getanswertext()
		{
			// Questions in state 2 or 3 get no answer form. The form posts the answer and rawurl
			// fields that the addanswer action reads.
			if(iask.AskState==2 || iask.AskState==3)
			{
				return "";
			}
			StringBuilder sb=new StringBuilder();
			sb.Append("<div id=\"d_addanswer\">");
			sb.Append("<a name=\"reply\"></a>");
			sb.Append("<form action='/"+setuppath+"iaskdetail.aspx?id="+Request["id"]+"&act=addanswer' method=\"post\" onsubmit=\"return checkform();\">");
			sb.Append("<div class='list_content'>");
			sb.Append("<div class='title'>我也来回答：</div>");
			sb.Append("<ul>");
			sb.Append("<li class='r_left'>回答内容:");
			sb.Append("</li>");
			sb.Append("<li  class='r_right'><textarea style=\"WIDTH: 97%\" name=\"answer\" rows=\"10\" cols=\"50\" title=\"必填\"></textarea>");
			sb.Append("</li>");
			sb.Append("</ul>");
			sb.Append("<div  style='margin-left:100px; line-height:20px; clear:both; font-size:12px;color:gray'>回答即可得"+config.PointAddAnswer+"分，回答被采纳则获得悬赏分以及奖励"+config.PointPrase+"分。<br /><a href=\"help.aspx#point\">积分规则</a> 回答字数在4000字以内</div>");
			sb.Append("<ul>");
			sb.Append("<li class='r_left'>参考资料:");
			sb.Append("</li>");
			sb.Append("<li  class='r_right'><input size=\"50\" name=\"rawurl\" />");
			sb.Append("</li>");
			sb.Append("</ul>");
			sb.Append("<div  style='margin-left:100px; clear:both;  line-height:24px; font-size:12px;color:gray'>如果您的回答是从其他地方引用，请表明出处,不得超过50字</div>");
			sb.Append(" <div style=\"margin:7px; height:30px; padding-left:150px;\">");
			sb.Append("<input name=\"submit3\" type=\"submit\" class=\"bns\" value=\"提交回答\" /></div>");
			sb.Append("</form>");
			sb.Append("</div>");
			return sb.ToString();
		}
		protected string getquestiontext()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("<div id=\"d_question\">");
			// The status label is looked up in the dictionary by the numeric AskState.
			sb.Append("<div class='title'><div style=\"float:left;width:200px;\">"+ DictionaryRul.GetIAskContentStatuDictionaryByValue(iask.AskState.ToString()).KeyName + "</div>");
			// Quotes are stripped from the title before it goes into the addFav call's string
			// argument.
			sb.Append("<div style=\"float:right;width:-200px;\"><a href=\"javascript:void(0)\" onclick='addFav(\"addfavmsg\","+Request["id"]+",\""+iask.AskTitle.Replace("'","").Replace("\"","")+"\")'>添加到搜藏</a>&nbsp; </div><div style=\"color:Red;float:right;width:200px;\" id=\"addfavmsg\"></div>");
			sb.Append("</div>");
			sb.Append("<div style='clear:both;'></div>");
			sb.Append("<div class=\"tab01\">"+iask.AskTitle+"</div>");
			sb.Append("<div class=\"tab02\"><img src=\"/"+setuppath+"images/icn_ps.gif\" />悬赏分："+iask.AskIntegral+"</div>");
			sb.Append("<div class=\"tab03\">提问时间："+iask.AskTime+"&nbsp;--<span class='red' id='timespan'>"+gettimesspan()+"</span><span id='viewcount' style='color:#000;padding-left:20px;'></span></div>");
			sb.Append("<div class=\"tab04\">"+commRul.TrantoHTML(iask.AskContent)+"</div>");
			if(iask.AskState==3)
			{
				sb.Append("<div class=\"noanswer\">没有满意答案</div>");
			}
			sb.Append("<div class=\"control\" id='qcontrol'>");
			sb.Append("</div>");
			sb.Append("<div id=\"addcontent\"></div>");
			// The asker's IP is shown only when config.ViewUserIP is on.
			sb.Append("<div class=\"tab05\">提问者："+getAskUser()+ (config.ViewUserIP?"<span style='color:gray;'>IP:"+iask.UserIP+"</span>":"")+"</div>");
			sb.Append("</div>");

			// The best-answer block appears only in state 2. Votes and ratings are filled in
			// client-side by getvote and getapp.
			if(iask.AskState==2)
			{
				sb.Append("<div id=\"d_bestanswer\">");
				sb.Append("<div class='title'><img  src=\"/"+setuppath+"images/icn_best.gif\" >最佳答案</div>");
				sb.Append("<div class='tab01'>"+commRul.TrantoHTML(iask.BestAnswer)+"</div>");
				sb.Append("<div class='tab01' id='votestate'></div>");
				sb.Append("<div class='tab02'>回答者： <a href=\"/"+setuppath+"userinfo.aspx?u="+iask.AnswerUserName+"\">"+iask.AnswerUserName+"</a> <a href=\"/"+setuppath+"userlod.aspx?user="+iask.AnswerUserName+"\"><img src='/"+setuppath+"images/icn_vote.gif' alt=\"投诉\" border='0'/></a>  "+iask.LastUpdate+(config.ViewUserIP?"<span style='color:gray;'>IP:"+iask.BestAnswerIP+"</span>":"")+"</div>");
				sb.Append("<script>getvote("+iask.AskContentID+",\"votestate\");</script>");//显示本问题的投票情况
				sb.Append("<div class='tab03'><b>提问者评价:</b></div>");
				sb.Append("<div class='tab04'>"+commRul.TrantoHTML(iask.Comment)+"</div>");
				sb.Append("<div class='tab03'><b>网友评价:</b></div>");
				sb.Append("<div class='tab04' id='appspan'></div><script>getapp(\"appspan\",1,"+iask.AskContentID+",5,1)</script>");
				sb.Append("</div>");
			}
			return sb.ToString();
		}
		/// <summary>
		/// 取问题离关闭的剩余时间
		/// </summary>
		/// <returns></returns>
		private string gettimesspan()
		{
			// Remaining time is AskTime plus IaskMaxDay days, minus now. For example, 15 days and
			// a question asked 13 days 2 hours ago leave 1 day 22 hours. A span of zero or less
			// returns the overdue message.
			if(iask.AskState!=1)
				return "已结束";
			DateTime endtime=iask.AskTime.AddDays(config.IaskMaxDay);
			TimeSpan span=endtime.Subtract(System.DateTime.Now);
			if(span.TotalSeconds<=0)
				return "已超时.请尽快处理";
			return string.Format("离结束还有:{0}天{1}小时{2}分{3}秒",span.Days,span.Hours,span.Minutes,span.Seconds);
		}
		/// <summary>
		/// Accepts a DataRowView from DataList binding or a DataRow from BindList. Any failure
		/// yields an empty string for that row.
		/// </summary>
		protected string bindanswer(object drow)
		{
			StringBuilder sb=new StringBuilder();
			try
			{
				DataRow dr;
				if(drow is DataRowView)
				{
					dr=((DataRowView)drow).Row;
				}
				else
				{
					dr=(DataRow)drow;
				}

				sb.Append("<div class='tab01' style=''>"+commRul.TrantoHTML(dr["AnswerContent"].ToString()));
				if(dr["refurl"]!=null && dr["refurl"].ToString().Trim()!=""){
					sb.Append("<br>引用参考:"+dr["refurl"].ToString());
				}
				sb.Append("</div>");
				sb.Append("<div class='tab02'>回答者:");
				// The expert icon is added when IAskPowerUserFac returns a non-empty entity for
				// the answer's author.
				if(!(IAskPowerUserFac.GetEntity(dr["UserName"].ToString()).IsEmpty))
				{
					sb.Append("<img src='/"+setuppath +"images/icn_spe.gif' alt='专家回答'/>");
				}
				sb.Append("<a href=\"/userinfo.aspx?u="+dr["UserName"].ToString()+"\">"+dr["UserName"]+"</a>" 
					+" <a href=\"/"+setuppath+"userlod.aspx?user="+dr["UserName"].ToString()+"\"><img src='/"+setuppath+"images/icn_vote.gif' alt=\"投诉\" border='0'/></a>"+dr["AnswerTime"].ToString()+(config.ViewUserIP?"<span style='color:gray;'>IP:"+dr["UserIP"].ToString()+"</span>":"")+"</div>");
			
				// The edit and best-answer controls start hidden. Their ids are built from the
				// user name and AnswerID so page script can locate them.
				sb.Append("<div class='control' id='c"+dr["UserName"].ToString()+"' style='display:none;'>");
				sb.Append("<input type='button' value='修改回答' onclick=\"modifyanswerdisplay('objspan"+dr["AnswerID"].ToString()+"')\">");
				sb.Append("</div>");
				sb.Append("<input  name='makebest' type='button' value='确定为最佳答案' style='display:none;' onclick=\"makebestdisplay('best"+dr["AnswerID"].ToString()+"',"+Request["id"]+","+dr["AnswerID"].ToString()+")\">");
			
				sb.Append("<div id=\"objspan"+dr["AnswerID"].ToString()+"\" style='display:none;' >"+getModifystr("objspan"+dr["AnswerID"].ToString(),dr["AnswerID"].ToString(),dr["AnswerContent"].ToString(),dr["refurl"].ToString())+"</div>");
				sb.Append("<div id=\"best"+dr["AnswerID"].ToString()+"\"></div>");
				sb.Append("<hr width=\"100%\" size=\"1\" color=\"#999999\" align=\"center\"/><div style='clear:both'></div>");
			}
			catch
			{
				sb.Append("");
			}
			return sb.ToString();
		}
		protected string getlinkquestion(int num,int titlelength)
		{
			int count=0;
			// Same query as the related list in InitData, but the size comes from num. Titles are
			// cut to titlelength by baselink.getAskLink.
			DataTable dt=IAskContentFac.GetList("",num,1,"","",0,iask.AskClass,"AskTime",0,"","",false,out count);
			StringBuilder sb=new StringBuilder();
			sb.Append("<ul class='dllist'>");
			baselink bl=new baselink();
			foreach(DataRow drow in dt.Rows)
			{
				sb.Append("<li>"+bl.getAskLink(drow["AskContentID"].ToString(),drow["AskTitle"].ToString(),titlelength)+"</li>");
			}
			sb.Append("</ul>");
			return sb.ToString();
		}
		#endregion

		#region 重载
		protected void taskPager_PageIndexChanged(object src,PageIndexChangedEventArgs e)
		{
			// Stores the new index before rebinding, because BindList reads PageIndex from the
			// pager.
			taskPager.PageIndex=e.NewPageIndex;
			BindList();
		}
		protected override void Render(HtmlTextWriter writer)
		{
			// Renders into a buffer and saves it with the charset from appSettings, or GB2312 when
			// none is set, creating the month folder if needed. The same text is written to the
			// response, and then Redirect sends the client to the static copy.
			if(isrefresh)
			{
				StringBuilder sbuilder = new StringBuilder();
				TextWriter tWriter = new StringWriter(sbuilder);
				HtmlTextWriter htWriter = new HtmlTextWriter(tWriter); 
				base.Render(htWriter);
				Encoding encoding;
				if(System.Configuration.ConfigurationManager.AppSettings["charset"]!=null)
					encoding=Encoding.GetEncoding(System.Configuration.ConfigurationManager.AppSettings["charset"]);
				else
					encoding=Encoding.GetEncoding("GB2312");
				if(!Directory.Exists(Server.MapPath("/"+setuppath+htmlpath)))
					Directory.CreateDirectory(Server.MapPath("/"+setuppath+htmlpath));
				StreamWriter sw= new StreamWriter(Server.MapPath("/"+setuppath+htmlpath+"q"+cid+".html"),false,encoding);
				// Done before both writes, so the saved file and the response carry the same
				// absolute form actions.
				sbuilder.Replace("action=\"iaskdetail.aspx","action=\"/"+setuppath+"iaskdetail.aspx");
				sw.Write(sbuilder.ToString());
				sw.Flush();
				sw.Close();
				writer.Write(sbuilder.ToString());
				htWriter.Close();
				tWriter.Close();
				Response.Redirect("/"+setuppath+htmlpath+"q"+cid+".html");
			}
			else
			{
				base.Render (writer);
			}
		}
		#endregion
	}
}
