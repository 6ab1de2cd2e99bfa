/*
 * Declares an empty page class that derives from PageBase, so it adds no behaviour of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
    public class Regitem : PageBase
    {
    }
}
