/*
 * Registers four script includes, named by WebResources constants, with the page through the given
 * ClientScriptProxy on behalf of a control, always in the same order and each with false as the
 * last argument.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Prisavel.Web {
    class JQueryUtil
    {

        internal static void RegisterRequiredResources(ClientScriptProxy p, Control control)
        {
            p.RegisterClientScriptInclude(control, WebResources.JQUERY_JAVASCRIPT_132_DEBUG, false);
            p.RegisterClientScriptInclude(control, WebResources.JQUERY_JAVASCRIPT_CORE, false);
            p.RegisterClientScriptInclude(control, WebResources.JQUERY_JAVASCRIPT_UI_DRAGGABLE, false);
            p.RegisterClientScriptInclude(control, WebResources.JQUERY_JAVASCRIPT_UI_RESIZABLE, false);
        }
    }
}
