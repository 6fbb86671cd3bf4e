/*
 * Before the designer exposes the control's properties, swaps the ContentTemplate descriptor for a
 * copy carrying a TemplateContainerAttribute that names JQueryTab. Template content is then bound
 * to a JQueryTab container. When no ContentTemplate property exists the entry is null and nothing
 * changes, but the base filter still runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;

using Prisavel.Web.UI.WebControls;

namespace Prisavel.Web.UI.Design.WebControls
{
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class JQueryTabDesigner : ControlDesigner
    {
        protected override void PreFilterProperties(IDictionary properties)
        {
            PropertyDescriptor[] array = new PropertyDescriptor[] { 
                (PropertyDescriptor) properties[ "ContentTemplate" ]    };
            foreach (PropertyDescriptor descriptor in array)
                if (descriptor != null)
                    properties[descriptor.Name] = TypeDescriptor.CreateProperty(typeof(JQueryTab), descriptor, new
                        Attribute[] { new TemplateContainerAttribute(typeof(JQueryTab)) });
            base.PreFilterProperties(properties);
        }
    }
}
