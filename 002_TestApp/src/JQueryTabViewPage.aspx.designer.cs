namespace TestApp
{
    public partial class JQueryTabViewPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Prisavel.Web.UI.WebControls.JQueryTabView JQueryTabView1;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.Panel Panel2;

        protected global::System.Web.UI.WebControls.Panel Panel3;

        protected global::System.Web.UI.WebControls.Panel Panel4;

        protected global::System.Web.UI.WebControls.Panel Panel5;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::Prisavel.Web.UI.WebControls.JQueryTabView JQueryTabView2;

        protected global::Prisavel.Web.UI.WebControls.JQueryTab JQueryTab1;

        protected global::System.Web.UI.WebControls.Panel Panel6;

        protected global::Prisavel.Web.UI.WebControls.JQueryTab JQueryTab2;

        protected global::System.Web.UI.WebControls.Panel Panel7;

        protected global::Prisavel.Web.UI.WebControls.JQueryTab JQueryTab3;

        protected global::System.Web.UI.WebControls.Panel Panel8;

        protected global::Prisavel.Web.UI.WebControls.JQueryTab JQueryTab4;

        protected global::System.Web.UI.WebControls.Panel Panel9;

        protected global::Prisavel.Web.UI.WebControls.JQueryTab JQueryTab5;

        protected global::System.Web.UI.WebControls.Panel Panel10;
    }
}
