using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Minedor.WebCtrlLib
{
    /// <summary>
    /// 按钮控件（后台页面的提交、删除按钮）
    /// </summary>
    [ToolboxData("<{0}:WebButton runat=server></{0}:WebButton>")]
    public class WebButton : Button
    {
    }
}
