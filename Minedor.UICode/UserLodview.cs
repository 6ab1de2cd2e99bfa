/*
 * Loads the record named by the "lodid" request value and shows it. It redirects away unless the
 * current user is its Username or UsernameLoded and the record is neither deleted nor empty. The
 * cancel button sets AuditState to 4, and the reply button saves the reply text.
 */
using System;

using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;
namespace Minedor.UICode
{
   public class Member_lodview:PageBase
    {

       #region FromPage
       protected void Page_Load(object sender, System.EventArgs e)
        {
            if (isLogin == false || username == null)
            {
                Response.Write("<script>alert('没有登录或登录超时');if(window.parent!=null)window.parent.location='default.aspx';else window.location='default.aspx'</script>");
                return;
            }
            // This runs on postbacks too, so lod is reloaded before the button handlers read it.
            binddata();
        }
        #endregion
	protected System.Web.UI.WebControls.TextBox txtReply;
	protected User_Lod lod;
	protected void Button2_Click(object sender, EventArgs e)
	{
		cancelLod();
	}
	protected void Button1_Click(object sender, EventArgs e)
	{
		Reply();
	}

	void binddata()
	{
		if (Request["lodid"] == null || Request["lodid"] == "")
		{
			Response.Redirect("Member_lodresived.aspx");
		}
		else
		{
			lod = User_LodFac.GetEntity(int.Parse(Request["lodid"]));
			if ((lod.Username != username && lod.UsernameLoded != username) || lod.IsDelete == 1 || lod.IsEmpty)
			{
				Response.Redirect("Member_lodresived.aspx");
			}
		}
	}
    protected void cancelLod()
	{
		lod.AuditState = 4;
		new User_LodRul().UpdateEntity(lod);
	}
    protected void Reply()
	{
		lod.LodedExplain = txtReply != null ? txtReply.Text: "";
		// An empty reply is still saved, but AuditState stays as it was.
		if (lod.LodedExplain != "")
		{
			lod.AuditState = 3;
		}
		new User_LodRul().UpdateEntity(lod);
	}
	}
}
