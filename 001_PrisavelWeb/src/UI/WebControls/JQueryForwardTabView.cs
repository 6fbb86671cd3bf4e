/*
 * Tab view whose ActiveTab is looked up with FindControl using ActiveTabClientName instead of
 * ActiveTabIndex; the new property hides the base one.
 */
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    public partial class JQueryForwardTabView : JQueryTabView
    {
        public JQueryForwardTabView()
        {
        }
        [Browsable(false)]
        public new JQueryTab ActiveTab
        {
            get
            {
                return (JQueryTab)FindControl(ActiveTabClientName);
            }
        }
    }
}
