/*
 * When the read button posts back, shows a JQuerySlider's current values in a label, using the
 * single string that ValuesAsString returns.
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
    public partial class JQuerySliderPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnReadValue_Click(object sender, EventArgs e)
        {
            this.lblValue.Text = string.Empty;
            this.lblValue.Text = JQuerySlider1.ValuesAsString;
        }
    }
}
