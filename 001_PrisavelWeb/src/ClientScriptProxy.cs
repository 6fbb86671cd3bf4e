using System;
using System.Web.UI;

namespace Prisavel.Web
{
    /// <summary>
    /// The one place through which the controls register their scripts and fields; every call
    /// goes to the control's Page.ClientScript.
    /// </summary>
    public class ClientScriptProxy
    {
        private static readonly ClientScriptProxy _current = new ClientScriptProxy();

        public static ClientScriptProxy Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Includes the WebResource.axd URL of one of this assembly's scripts. The name is the key,
        /// so a script that several controls ask for comes once, in the order of the first
        /// registration.
        /// </summary>
        public void RegisterClientScriptInclude(Control control, string resourceName, bool topOfPage)
        {
            ClientScriptManager cs = control.Page.ClientScript;
            cs.RegisterClientScriptInclude(typeof(ClientScriptProxy), resourceName, cs.GetWebResourceUrl(typeof(ClientScriptProxy), resourceName));
        }

        public void RegisterHiddenField(Control control, string hiddenFieldName, string hiddenFieldInitialValue)
        {
            control.Page.ClientScript.RegisterHiddenField(hiddenFieldName, hiddenFieldInitialValue);
        }

        public void RegisterStartupScript(Control control, Type type, string key, string script, bool addScriptTags)
        {
            control.Page.ClientScript.RegisterStartupScript(type, key, script, addScriptTags);
        }
    }
}
