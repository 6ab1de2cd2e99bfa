namespace Minedor.UICode.chkAccredit
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void CheckAccreditCompletedEventHandler(object sender, CheckAccreditCompletedEventArgs e);
}
