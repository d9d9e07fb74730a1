namespace CodeBuilder.Web
{
    public partial class DBExample
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
