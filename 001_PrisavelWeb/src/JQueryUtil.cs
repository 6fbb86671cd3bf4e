using System.Web.UI;
using System.Web.UI.WebControls;

namespace Prisavel.Web {
    class JQueryUtil
    {

        /// <summary>
        /// Registers the scripts in dependency order: the base library first, then the UI core,
        /// then the plugins built on it.
        /// </summary>
        internal static void RegisterRequiredResources(ClientScriptProxy p, Control control)
        {
            p.RegisterClientScriptInclude(control, "Prisavel.Web.JS.jquery132_debug.js", false);
            p.RegisterClientScriptInclude(control, "Prisavel.Web.JS.uicore.js", false);
            p.RegisterClientScriptInclude(control, "Prisavel.Web.JS.uidraggable.js", false);
            p.RegisterClientScriptInclude(control, "Prisavel.Web.JS.uiresizable.js", false);
        }
    }
}
