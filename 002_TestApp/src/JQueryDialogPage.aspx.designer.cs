namespace TestApp
{
    public partial class JQueryDialogPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Prisavel.Web.UI.WebControls.JQueryDialog JQueryDialog1;

        protected global::Prisavel.Web.UI.WebControls.JQueryDatePicker JQueryDatePicker1;

        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
