/*
 * Code-behind for a page holding a JQueryAccordion with five sections and a button; it runs no
 * server logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Prisavel.Web.UI.WebControls;

namespace TestApp
{
    public partial class JQueryAccordionPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
