/*
 * Handles a member's application to become a power user. Page_Load calls Showerror for guests and
 * for members who already have a power-user entity. The post button saves the entered description,
 * the member's head picture and the current time as a new record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;

namespace Minedor.UICode {
    public class Member_apply : Minedor.UICode.PageBase {
        protected TextBox txt_content;
        protected Label errmsg;

        protected void Page_Load(object sender, EventArgs e) {
            if (!isLogin || username == null) {
                Showerror(2);
            }

            if (!IAskPowerUserFac.GetEntity(username).IsEmpty)
                Showerror(51);

        }

        private void Post() {
            // An empty description only sets the error label, and nothing is saved.
            if (txt_content.Text == "") {
                errmsg.Text = "您必须详细的描述您的专长才可以申请成功";
            } else {
                IAskPowerUser entity = new IAskPowerUser();
                entity.PowerUserName = username;
                entity.PowerUserIntro = txt_content.Text;
                entity.AuditTime = DateTime.Now;
                entity.PowerUserPic = user.Head;
                // No confirmation appears when InsertEntity returns false.
                if (new IAskPowerUserRul().InsertEntity(entity)) {
                    RegClientAlert("您的申请已发出.请等待管理员审核");
                }
            }
        }
        protected void btn_post_Click(object sender, EventArgs e) {
            Post();
        }
    }
}
