/*
 * Gives UI type editors an editor service and a service provider for a component designer.
 * Requests for IWindowsFormsEditorService return this object, other services come from the
 * designed component's site, and dialogs are shown through UIServiceHelper with this object as
 * provider. Drop-down requests are accepted and do nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Prisavel.Web.UI.Design.WebControls
{
	internal sealed class WindowsFormsEditorServiceHelper : IWindowsFormsEditorService, IServiceProvider {
		private ComponentDesigner _componentDesigner;

		public WindowsFormsEditorServiceHelper(ComponentDesigner componentDesigner) {
			_componentDesigner = componentDesigner;
		}

		object IServiceProvider.GetService(Type serviceType) {
			if (serviceType == typeof(IWindowsFormsEditorService)) {
				return this;
			}
			else if (_componentDesigner.Component != null) {
				ISite site = _componentDesigner.Component.Site;
				if (site != null) {

					return site.GetService(serviceType);
				}
			}
			// Reached when there is no component or the component has no site.
			return null;
		}

		void IWindowsFormsEditorService.CloseDropDown() {
		}

		void IWindowsFormsEditorService.DropDownControl(Control control) {
		}

		DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
        {
			return UIServiceHelper.ShowDialog(this, dialog);
		
        }
	}
}
