namespace TestApp
{
    public partial class JQueryAccordionPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Prisavel.Web.UI.WebControls.JQueryAccordion JQueryAccordion1;

        protected global::Prisavel.Web.UI.WebControls.JQueryAccordionSection JQueryAccordionSection1;

        protected global::Prisavel.Web.UI.WebControls.JQueryAccordionSection JQueryAccordionSection2;

        protected global::Prisavel.Web.UI.WebControls.JQueryAccordionSection JQueryAccordionSection3;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::Prisavel.Web.UI.WebControls.JQueryAccordionSection JQueryAccordionSection4;

        protected global::Prisavel.Web.UI.WebControls.JQueryAccordionSection JQueryAccordionSection5;
    }
}
