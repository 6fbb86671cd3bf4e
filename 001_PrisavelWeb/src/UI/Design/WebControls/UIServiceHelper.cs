using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Prisavel.Web.UI.Design.WebControls
{
    internal static class UIServiceHelper
    {
        /// <summary>
        /// The host's IUIService parents the dialog to the designer window; without one the form
        /// shows itself.
        /// </summary>
        public static DialogResult ShowDialog(IServiceProvider serviceProvider, Form form)
        {
            IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
            if (uiService != null)
            {
                return uiService.ShowDialog(form);
            }
            return form.ShowDialog();
        }
    }
}
