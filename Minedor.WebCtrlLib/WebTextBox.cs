using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Minedor.WebCtrlLib
{
    /// <summary>
    /// 文本框控件（后台与前台页面的输入框）
    /// </summary>
    [ToolboxData("<{0}:WebTextBox runat=server></{0}:WebTextBox>")]
    public class WebTextBox : TextBox
    {
    }
}
