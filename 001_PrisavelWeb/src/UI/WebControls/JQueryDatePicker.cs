using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    /// <summary>
    /// Text box that a jQuery UI date picker fills; the picked date is posted back as its Text.
    /// </summary>
    [ToolboxData("<{0}:JQueryDatePicker runat=\"server\"></{0}:JQueryDatePicker>")]
    public class JQueryDatePicker : TextBox
    {
        [Browsable(false)]
        public string ClientJQueryControlId
        {
            get
            {
                EnsureID();
                return "jq" + ClientID;
            }
        }

        [Category("Appearance")]
        public DatePickerDisplayModes DisplayMode
        {
            get
            {
                return ViewState["DisplayMode"] != null ? (DatePickerDisplayModes)ViewState["DisplayMode"] : DatePickerDisplayModes.Button;
            }
            set
            {
                ViewState["DisplayMode"] = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientScriptProxy p = ClientScriptProxy.Current;
            JQueryUtil.RegisterRequiredResources(p, this);
            p.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_DATEPICKER, false);
        }

        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptProxy p = ClientScriptProxy.Current;
            StringBuilder s = new StringBuilder();
            s.Append("var ");
            s.Append(ClientJQueryControlId);
            s.Append(" = jQuery('#");
            s.Append(ClientID);
            s.AppendLine("');");
            // The picker is built on window load, after the box exists.
            s.Append("$(window).bind('load', ");
            s.Append("Init_");
            s.Append(ClientJQueryControlId);
            s.AppendLine(");");
            s.Append("function Init_");
            s.Append(ClientJQueryControlId);
            s.AppendLine("(){");
            switch (DisplayMode)
            {
                case DatePickerDisplayModes.Button:
                    s.Append(ClientJQueryControlId);
                    s.AppendLine(".datepicker({ showOn: 'button' });");
                    break;
                case DatePickerDisplayModes.ImageButton:
                    s.Append(ClientJQueryControlId);
                    s.Append(".datepicker({ showOn: 'button', buttonImageOnly: true, buttonImage: '");
                    s.Append(Page.ClientScript.GetWebResourceUrl(typeof(JQueryDatePicker), WebResources.IMAGE_DATEPICKER));
                    s.AppendLine("' });");
                    break;
                case DatePickerDisplayModes.AutoPopup:
                    s.Append(ClientJQueryControlId);
                    s.AppendLine(".datepicker({ showOn: 'focus' });");
                    break;
                case DatePickerDisplayModes.Inline:
                    // A picker built on a div stands open on the page; altField copies the picked
                    // date into the box, which is what posts back. It starts on the box's date,
                    // or else it would write today's over it.
                    s.Append("jQuery('<div></div>').insertAfter(");
                    s.Append(ClientJQueryControlId);
                    s.Append(").datepicker({ altField: '#");
                    s.Append(ClientID);
                    s.Append("', defaultDate: ");
                    s.Append(ClientJQueryControlId);
                    s.AppendLine(".val() });");
                    break;
            }
            s.AppendLine("}");
            // Keyed by ClientID so each picker on the page registers its own script.
            p.RegisterStartupScript(this.Page, typeof(WebResources), "_jsStartup__" + this.ClientID, s.ToString(), true);
            base.OnPreRender(e);
        }
    }
}
