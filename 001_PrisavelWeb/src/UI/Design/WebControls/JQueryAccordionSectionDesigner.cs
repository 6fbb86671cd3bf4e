/*
 * A design-time designer for accordion sections that, before the base class filters properties,
 * swaps the ContentTemplate property descriptor for a copy carrying a TemplateContainerAttribute
 * that names JQueryAccordionSection. The designer can then treat JQueryAccordionSection as the
 * container type of that template. The class demands unmanaged-code permission.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Prisavel.Web;
using Prisavel.Web.UI.WebControls;
using AttributeCollection = System.ComponentModel.AttributeCollection;

namespace Prisavel.Web.UI.Design.WebControls
{
	#region JQueryAccordionSectionDesigner
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
	public class JQueryAccordionSectionDesigner: System.Web.UI.Design.ControlDesigner
	{
		protected override void PreFilterProperties (System.Collections.IDictionary properties)
		{
			foreach (PropertyDescriptor p in new PropertyDescriptor [] {
					(PropertyDescriptor)properties["ContentTemplate"]
				})
			{
				// The array holds null when there is no ContentTemplate entry, and this check
				// skips it.
				if(p != null)
				{
					// The copy replaces the entry under the same name, so the attribute list gains
					// the container attribute.
					properties[p.Name] = System.ComponentModel.TypeDescriptor.CreateProperty(typeof(JQueryAccordionSection),
						p, new System.Attribute[] { new System.Web.UI.TemplateContainerAttribute(typeof(JQueryAccordionSection))});
				}
			}

			base.PreFilterProperties(properties);
		}
	}
	#endregion
}
