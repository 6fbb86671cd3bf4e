namespace TestApp
{
    public partial class JQueryDatePickerPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList ddlDisplayType;

        protected global::System.Web.UI.WebControls.Label lblDateValue;

        protected global::System.Web.UI.WebControls.Button btnReadValue;

        protected global::Prisavel.Web.UI.WebControls.JQueryDatePicker JQueryDatePicker1;
    }
}
