namespace BraveRel.WebService
{
    public partial class test
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
