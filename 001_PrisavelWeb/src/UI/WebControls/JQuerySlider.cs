/*
 * Renders a div that client script turns into a jQuery UI slider with one or more handles, whose
 * positions are kept as a comma-separated string. OnInit registers the scripts and, on postback,
 * reads the positions back from a hidden form field. OnPreRender writes the current list into that
 * field and emits startup script. The script builds the slider on window load and copies the
 * handle values into the field after every slide change. Value, ValuesAsString and the design-time
 * converter all go through Values and the same two static helpers. SelectedValuesChanged fires
 * only for Values assignments made after OnInit finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Prisavel.Web.UI.Design.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    [ToolboxData("<{0}:JQuerySlider  runat=\"server\"></{0}:JQuerySlider>")]
    [Designer(typeof(JQuerySliderDesigner))]
    public class JQuerySlider : WebControl
    {
        /// <summary>
        /// Only the lower-cased name reaches the script, as 'horizontal' or 'vertical'.
        /// </summary>
        public enum JQuerySliderOrientation
        {
            Horizontal = 1,
            Vertical = 2
        }
        /// <summary>
        /// Stays false until the end of OnInit, so values set from markup or from the posted field
        /// do not raise SelectedValuesChanged.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Handle positions as a comma list, kept in a plain field rather than in ViewState; the
        /// default gives four handles at 25, 40, 50 and 75.
        /// </summary>
        private string _values = "25,40,50,75";
        public event EventHandler SelectedValuesChanged;
        public JQuerySlider()
            : base(HtmlTextWriterTag.Div)
        {
        }
        /// <summary>
        /// Name of the script variable that holds the jQuery wrapper, "jq" plus ClientID; EnsureID
        /// makes sure there is an ID to build ClientID from.
        /// </summary>
        [Browsable(false)]
        public string ClientJQueryControlId
        {
            get
            {

                EnsureID();
                return "jq" + ClientID;
            }
        }
        /// <summary>
        /// Used as both the hidden field's id and the script variable that refers to it, for
        /// example "jqSlider1_Values" for the ClientID "Slider1".
        /// </summary>
        public string ClientValuesControlId
        {
            get
            {
                return ClientJQueryControlId + "_Values";
            }
        }
        [Browsable(true)]
        [Category("Behavior")]
        public bool Animate
        {
            get
            {
                return ViewState["Animate"] != null ? (bool)ViewState["Animate"] : true ;
            }
            set
            {
                ViewState["Animate"] = value;
            }
        }
        
        [Category("Behavior")]
        [Browsable(true)]
        public int Maximum
        {
            get
            {
                return ViewState["Maximum"] != null ? (int)ViewState["Maximum"] : 100;
            }
            set
            {
                ViewState["Maximum"] = value;
            }
        }
        [Category("Behavior")]
        [Browsable(true)]
        public int Minimum
        {
            get
            {
                return ViewState["Minimum"] != null ? (int)ViewState["Minimum"] : 0;
            }
            set
            {
                ViewState["Minimum"] = value;
            }
        }
        [Category("Behavior")]
        [Browsable(true)]
        public int Step
        {
            get
            {
                return ViewState["Step"] != null ? (int)ViewState["Step"] : 1;
            }
            set
            {
                // Zero and negative steps are ignored, and the previous step is kept.
                if (value > 0)
                    ViewState["Step"] = value;
            }
        }
        [Browsable(true)]
        [Category("Behavior")]
        public int Value
        {
            get
            {
                // Returns the first handle's position, or Minimum when the list holds no parsable
                // number.
                int[] values = Values;
                if (values.Length < 1)
                {
                    return Minimum;
                }
                else
                    return values[0];
            }
            set
            {
                // Setting Value replaces every handle with a single one.
                int[] values = new int[1] {value};
                Values = values;
            }
        }
        [Category("Behavior")]
        [Browsable(true)]
        [TypeConverter(typeof(JQuerySliderValuesStringConverter))]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public int[] Values
        {
            get
            {
                return ConvertValuesToArray(_values);
            }
            set
            {
                // Both branches store the new list, but the change event is raised only once
                // OnInit has finished.
                if (!_initialized)
                {
                    _values = ConvertValueArrayToString(value);
                }
                else
                {
                    _values = ConvertValueArrayToString(value);
                    OnSelectedValuesChanged(new EventArgs());
                }
            }
        }
        /// <summary>
        /// Kept under its own ViewState key, which AddAttributesToRender writes out as the class
        /// attribute.
        /// </summary>
        [Category("Appearance"), Browsable(true)]
        public override string CssClass
        {
            get
            {
                return ViewState["CssClass"] != null ? ViewState["CssClass"].ToString() : string.Empty;
            }
            set
            {
                ViewState["CssClass"] = value;
            }
        }
        [Browsable(false)]
        public string ValuesAsString
        {
            get
            {
                return ConvertValueArrayToString(Values);
            }
        }
        [Category("Behavior")]
        [Browsable(true)]
        public JQuerySliderOrientation Orientation
        {
            get
            {
                return ViewState["Orientation"] != null ? (JQuerySliderOrientation)ViewState["Orientation"] : JQuerySliderOrientation.Horizontal;
            }
            set
            {
                ViewState["Orientation"] = value;
            }
        }
        [Browsable(true)]
        [Category("Behavior")]
        public string OnClientSelectedValuesChanged
        {
            get
            {
                // Name of a client function that is called as name(event, ui) after each slide
                // change; it is null when unset.
                return ViewState["OnClientSelectedValuesChanged"] != null ? ViewState["OnClientSelectedValuesChanged"].ToString() : null;
            }
            set
            {
                ViewState["OnClientSelectedValuesChanged"] = value;
            }
        }


        private void OnSelectedValuesChanged(EventArgs eventArgs)
        {
            if (SelectedValuesChanged != null)
                SelectedValuesChanged(this, eventArgs);
        }
        /// <summary>
        /// Joins with commas and no spaces, so [25, 40] becomes "25,40" and an empty array gives
        /// "".
        /// </summary>
        internal static string ConvertValueArrayToString(int[] values)
        {
            StringBuilder s = new StringBuilder();
            foreach (int v in values)
            {
                if (s.Length != 0)
                    s.Append(",");
                s.Append(v);
            }
            return s.ToString(); 
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.EnsureID();
            Page.RegisterRequiresControlState(this);
            ClientScriptProxy p = ClientScriptProxy.Current;
            JQueryUtil.RegisterRequiredResources(p, this);
            p.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_SLIDER, false);

            // On postback the field filled by the client script replaces the values from markup;
            // if the field is absent they are kept.
            if (Page.IsPostBack)   
            {
                string postedValues = Page.Request.Form[ClientValuesControlId];
                if (postedValues != null)
                    Values = ConvertValuesToArray(postedValues);
            }
            _initialized = true;
        }
        /// <summary>
        /// Splits on commas, skips empty entries and drops any part that int.TryParse rejects, so
        /// "25,,x,40" gives [25, 40].
        /// </summary>
        internal static int[] ConvertValuesToArray(string values)
        {
            string[] split = values.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<int> final = new List<int>();
            foreach (string s in split)
            {
                int v = 0;
                if (int.TryParse(s, out v))
                    final.Add(v);
            }
            return final.ToArray();
        }
        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptProxy p = ClientScriptProxy.Current;
            // The hidden field starts with the server-side list, so an untouched slider posts the
            // same values back.
            p.RegisterHiddenField(this, ClientValuesControlId, _values);
            string funcName = ClientJQueryControlId + "_SlideChanged";
            StringBuilder s = new StringBuilder();
            s.Append("var ");
            s.Append(ClientJQueryControlId);
            s.Append(" = jQuery('#");
            s.Append(ClientID);
            s.AppendLine("');");
            s.Append("var ");
            s.Append(ClientValuesControlId);
            s.Append(" = document.getElementById('");
            s.Append(ClientValuesControlId);
            s.AppendLine("');");
            s.Append("$(window).bind('load', ");
            s.Append("Init_");
            s.Append(ClientJQueryControlId);
            s.AppendLine(");");
            s.Append("function Init_");
            s.Append(ClientJQueryControlId);
            s.AppendLine("(){");
            s.Append(ClientJQueryControlId);
            s.AppendLine(".slider({ ");
            s.Append("animate:");
            // bool.ToString gives "True" or "False", which is lower-cased here for script.
            s.AppendLine(Animate.ToString().ToLower());
            s.Append(",max:");
            s.AppendLine(Maximum.ToString());
            s.Append(",min:");
            s.AppendLine(Minimum.ToString());
            s.Append(",step:");
            s.AppendLine(Step.ToString());
            s.Append(",orientation:'");
            s.Append(Orientation.ToString().ToLower());
            s.AppendLine("'");            
            s.Append(", values: [");
            // The raw list is written as a script array literal, for example values:
            // [25,40,50,75].
            s.Append(_values);
            s.AppendLine("]");
            s.AppendLine("});");
            s.Append(ClientJQueryControlId);
            s.Append(".bind('slidechange', function (event, ui){");
            s.Append(funcName);
            s.AppendLine("(event, ui);});");
            s.AppendLine("}");

            s.Append("function ");
            s.Append(funcName);
            s.AppendLine("(event, ui){");
            // The client handler joins ui.values with commas into the hidden field, so the next
            // postback carries the new positions.
            s.Append("\r\nvar strValues = '';\r\nif(ui.values != null){\r\n    for(var i = 0; i < ui.values.length; i++){\r\n        if(i != 0)\r\n            strValues += ',';\r\n    \r\n        strValues += ui.values[i];\r\n    }\r\n}\r\n\r\n");
            s.Append(ClientValuesControlId);
            s.AppendLine(".value = strValues;");
            // The optional client callback runs after the field has been updated.
            if (!string.IsNullOrEmpty(OnClientSelectedValuesChanged))
            {
                s.Append(OnClientSelectedValuesChanged);
                s.AppendLine("(event, ui);");
            }
            s.AppendLine("}");
            // Keyed by ClientID, so each slider on the page registers its own script once.
            p.RegisterStartupScript(this.Page, typeof(WebResources), "_jsStartup__" + this.ClientID, s.ToString(), true);
            base.OnPreRender(e);
        }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // At design time the jQuery UI classes are added by hand so the element looks styled
            // without script, and the element is marked as designer region 0. CssClass is kept in
            // its own ViewState entry, which the base never reads, so it is written here.
            if (DesignMode)
            {
                string cssClass = string.Empty;
                if (!string.IsNullOrEmpty(CssClass))
                    cssClass = CssClass;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, string.Format(CultureInfo.InvariantCulture, "{0} ui-slider ui-slider-{1} ui-widget ui-widget-content ui-corner-all", cssClass, Orientation.ToString().ToLower()));
                writer.AddAttribute(DesignerRegion.DesignerRegionAttributeName, "0");
            }
            else if (!string.IsNullOrEmpty(CssClass))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);


            base.AddAttributesToRender(writer);
        }


        /// <summary>
        /// Lets the designer edit Values as text with the same helpers the control uses; ConvertTo
        /// returns the joined string for an int[] whatever destination type is requested.
        /// </summary>
        public class JQuerySliderValuesStringConverter : StringConverter
        {
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                {
                    string s = (string)value;

                    return ConvertValuesToArray(s);
                }
                else
                    return base.ConvertFrom(context, culture, value);
            }
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (value is int[])
                {
                    return ConvertValueArrayToString((int[])value);
                }
                else
                    return base.ConvertTo(context, culture, value, destinationType);
            }
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }
    }
}
