using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Prisavel.Web.UI.Design.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    [ParseChildren(false)]
    [DefaultProperty("Tabs")]
    [Designer(typeof(JQueryTabViewDesigner))]
    [ToolboxData("<{0}:JQueryTabView runat=\"server\" ></{0}:JQueryTabView>")]
    public class JQueryTabView : WebControl
    {
        private JQueryTabCollection _tabs;
        public JQueryTabView()
            : base(HtmlTextWriterTag.Div)
        {

        }
        [Browsable(false)]
        [Category("Misc")]
        public JQueryTabCollection Tabs
        {
            get
            {
                if (_tabs == null)
                {
                    _tabs = new JQueryTabCollection(this);
                }
                return _tabs;

            }
        }
        /// <summary>
        /// The view's own child collection, which CreateControlCollection makes a
        /// JQueryTabControlCollection; Tabs reads and writes through it.
        /// </summary>
        internal JQueryTabControlCollection TabControls
        {
            get
            {
                return (JQueryTabControlCollection)Controls;
            }
        }

        [Browsable(false)]
        public JQueryTab ActiveTab
        {
            // Null when there are no tabs. An ActiveTabIndex outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            get
            {
                if (Tabs.Count == 0)
                    return null;

                return Tabs[ActiveTabIndex];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0), Category("Misc")]
        public int ActiveTabIndex
        {
            get
            {
                if (ViewState["ActiveTabIndex"] != null)
                    return (int) ViewState["ActiveTabIndex"];
                else
                    return 0;

                
            }
            set
            {
               ViewState["ActiveTabIndex"] = value;
            }
        }
        public string ActiveTabClientName
        {
            get
            {
                // A value posted from the client field wins over the ViewState value.
                if (Page.Request.Form[ClientIdActiveTabControl] != null)
                    return Page.Request.Form[ClientIdActiveTabControl];

                if (ViewState["ActiveTab"] != null)
                    return (string) ViewState["ActiveTab"];
                return null;
            }
            set
            {
                ViewState["ActiveTab"] = value;
            }
        }
        public string ClientIdActiveTabControl
        {
            get
            {
                // E.g. ClientID "Tabs1" gives "Tabs1_A".
                return ClientID + "_A";
            }
        }
        protected override ControlCollection CreateControlCollection()
        {
            return new JQueryTabControlCollection(this);
        }
    }
}
