namespace TestApp
{
    public partial class JQuerySliderPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblValue;

        protected global::System.Web.UI.WebControls.Button btnReadValue;

        protected global::Prisavel.Web.UI.WebControls.JQuerySlider JQuerySlider1;
    }
}
