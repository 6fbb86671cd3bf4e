/*
 * Page with a JQueryDialog that contains a date picker and a button, so postbacks can be started
 * from inside the dialog.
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
    public partial class JQueryDialogPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }


        protected void Button2_Click1(object sender, EventArgs e)
        {
            // The new caption shows that the click reached the server.
            this.Button2.Text = "Perform Another Postback";
        }
    }
}
