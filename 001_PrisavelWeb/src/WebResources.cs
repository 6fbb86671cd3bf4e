/*
 * Embedded resource names for scripts and images, kept as constants. Controls pass these to the
 * script registrar; JQueryDialog, for example, registers the dialog and dialog-extension scripts
 * in OnInit and uses this type as the key type for its startup script. Each value must match a
 * resource name built into the assembly exactly, so renaming or moving an embedded file means
 * changing its constant as well.
 */
namespace Prisavel.Web
{
    public static class WebResources
    {
        public const string JQUERY_JAVASCRIPT_132 = "Prisavel.Web.JS.jquery132.js";
        public const string JQUERY_JAVASCRIPT_132_DEBUG = "Prisavel.Web.JS.jquery132_debug.js";
        public const string JQUERY_JAVASCRIPT_CORE = "Prisavel.Web.JS.uicore.js";
        public const string JQUERY_JAVASCRIPT_UI_171 = "Prisavel.Web.JS.jqueryui171.js";
        public const string JQUERY_JAVASCRIPT_UI_EXT_DIALOG = "Prisavel.Web.JS.ext_uidialog.js";
        public const string JQUERY_JAVASCRIPT_UI_EXT_ACCORDION = "Prisavel.Web.JS.ext_uiaccordion.js";
        public const string JQUERY_JAVASCRIPT_UI_DIALOG = "Prisavel.Web.JS.uidialog.js";
        public const string JQUERY_JAVASCRIPT_UI_TABS = "Prisavel.Web.JS.uitabs.js";
        public const string JQUERY_JAVASCRIPT_UI_ACCORDION = "Prisavel.Web.JS.uiaccordion.js";
        public const string JQUERY_JAVASCRIPT_UI_DATEPICKER = "Prisavel.Web.JS.uidatepicker.js";
        public const string JQUERY_JAVASCRIPT_UI_SLIDER = "Prisavel.Web.JS.uislider.js";
        public const string JQUERY_JAVASCRIPT_UI_DRAGGABLE = "Prisavel.Web.JS.uidraggable.js";
        public const string JQUERY_JAVASCRIPT_UI_RESIZABLE = "Prisavel.Web.JS.uiresizable.js";

        /// <summary>
        /// Image resource names used by the date picker and slider controls.
        /// </summary>
        public const string IMAGE_DATEPICKER = "Prisavel.Web.Images.calendar.gif";
        public const string IMAGE_SLIDER_V_TAB = "Prisavel.Web.Images.hSliderTab.gif";
        public const string IMAGE_SLIDER_V_MID = "Prisavel.Web.Images.hSliderMid.gif";
        public const string IMAGE_SLIDER_V_END = "Prisavel.Web.Images.hSliderEnd.gif";
        public const string IMAGE_SLIDER_H_TAB = "Prisavel.Web.Images.vSliderTab.gif";
        public const string IMAGE_SLIDER_H_MID = "Prisavel.Web.Images.vSliderMid.gif";
        public const string IMAGE_SLIDER_H_END = "Prisavel.Web.Images.vSliderEnd.gif";
    }
}
