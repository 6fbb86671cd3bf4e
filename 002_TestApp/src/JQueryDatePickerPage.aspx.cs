/*
 * Lets the user pick a JQueryDatePicker display mode from a drop-down and read the picker's
 * entered text into a label. Each drop-down value must exactly name a DatePickerDisplayModes
 * member, because Enum.Parse throws on any other value.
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
    public partial class JQueryDatePickerPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The check limits this to the first request, so the picker starts in the drop-down's
            // default mode. After that, the change handler updates the mode.
            if(!this.Page.IsPostBack)
                JQueryDatePicker1.DisplayMode = (DatePickerDisplayModes)Enum.Parse(typeof(DatePickerDisplayModes), ddlDisplayType.SelectedValue);
        }
        protected void ddlDisplayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            JQueryDatePicker1.DisplayMode = (DatePickerDisplayModes)Enum.Parse(typeof(DatePickerDisplayModes), ddlDisplayType.SelectedValue);
        }
        /// <summary>
        /// This copies the text the picker posted back.
        /// </summary>
        protected void btnReadValue_Click(object sender, EventArgs e)
        {
            lblDateValue.Text = JQueryDatePicker1.Text;
        }
    }
}
