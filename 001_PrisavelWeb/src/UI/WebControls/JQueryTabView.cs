/*
 * Renders its JQueryTab children as jQuery UI tabs and carries the selected tab across postbacks.
 * Tabs is a JQueryTabCollection created lazily around the view, and RenderContents writes a header
 * list from it before the content divs. The selection is held two ways: ActiveTabIndex in
 * ViewState, which sets the tab the script opens first, and ActiveTabClientName, which a hidden
 * field fills on the client with the picked tab's ClientID. On postback OnLoad maps that name back
 * to an index, and OnPreRender then writes the field and the startup script again.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Prisavel.Web.UI.Design.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    [ParseChildren(true, "Tabs")]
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
        [Editor(typeof(JQueryTabCollectionEditor), typeof(UITypeEditor))]
        public JQueryTabCollection Tabs
        {
            get
            {
                // Created on first read and bound to this view, so this property never returns
                // null.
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
            get
            {
                // Returns null when there are no tabs; otherwise returns Tabs[ActiveTabIndex],
                // with no range check here.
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
                // Defaults to 0 when never set, and the setter does no range check.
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
                // The posted hidden field takes precedence over ViewState, so during a postback
                // this is the tab the user picked; it is null when neither is present.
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
                // For example "TabView1_A" for the ClientID "TabView1"; this is also the name of
                // the script variable that holds the field.
                return ClientID + "_A";
            }
        }
        [Browsable(false)]
        public string ClientJQueryControlId
        {
            get
            {
                EnsureID();
                return "jq" + ClientID;
            }
        }

        protected override ControlCollection CreateControlCollection()
        {
            // Replacing the default child collection is what lets TabControls cast Controls to
            // JQueryTabControlCollection.
            return new JQueryTabControlCollection(this);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientScriptProxy p = ClientScriptProxy.Current;
            JQueryUtil.RegisterRequiredResources(p, this);
            p.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_TABS, false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Read after view state is loaded, so the picked tab wins over the saved index; a name
            // that matches no tab leaves the index as it was.
            if (Page.IsPostBack)
            {
                foreach (JQueryTab tab in Tabs)
                {
                    if (tab.ClientID == ActiveTabClientName)
                        tab.IsActive = true;
                }
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptProxy p = ClientScriptProxy.Current;
            string funcName = ClientJQueryControlId + "_TabSelected";
            // The hidden field starts with the current client name, so a postback without a tab
            // change sends the same name back.
            p.RegisterHiddenField(this, ClientIdActiveTabControl, ActiveTabClientName);
            StringBuilder s = new StringBuilder();
            s.Append("var ");
            s.Append(ClientJQueryControlId);
            s.Append(" = jQuery('#");
            s.Append(ClientID);
            s.AppendLine("');");
            s.Append("var ");
            s.Append(ClientIdActiveTabControl);
            s.Append(" = document.getElementById('");
            s.Append(ClientIdActiveTabControl);
            s.AppendLine("');");
            // The tabs are built on window load, after the element and the hidden field exist.
            s.Append("$(window).bind('load', ");
            s.Append("Init_");
            s.Append(ClientJQueryControlId);
            s.AppendLine(");");
            s.Append("function Init_");
            s.Append(ClientJQueryControlId);
            s.AppendLine("(){");
            s.Append(ClientJQueryControlId);
            s.Append(".tabs({ active: ");
            // jQuery UI opens on the tab at the server's index.
            s.Append(ActiveTabIndex.ToString());
            s.AppendLine(" });");
            s.Append(ClientJQueryControlId);
            s.Append(".bind('tabsactivate', function (event, ui){");
            s.Append(funcName);
            s.AppendLine("(event, ui);});");
            s.AppendLine("}");

            s.Append("function ");
            s.Append(funcName);
            s.AppendLine("(event, ui){");
            // The content div's id is the tab's ClientID, which the postback reads back.
            s.Append(ClientIdActiveTabControl);
            s.AppendLine(".value = ui.newPanel.attr('id');");
            s.Append("switch(");
            s.Append(ClientIdActiveTabControl);
            s.AppendLine(".value){");
            // Only tabs with OnClientTabSelected get a case, keyed by their ClientID; each
            // callback runs inside try/catch, and any error is shown with alert.
            foreach (JQueryTab tab in Tabs)
            {
                if (string.IsNullOrEmpty(tab.OnClientTabSelected))
                    continue;
                s.Append("case '");
                s.Append(tab.ClientID);
                s.AppendLine("':");
                s.Append("try{");
                s.Append(tab.OnClientTabSelected);
                s.AppendLine("(event,ui);}catch(e){alert(e.message);}");
                s.AppendLine("break;");
            }
            s.AppendLine("}");
            s.AppendLine("}");
            // Keyed by ClientID, so each view on the page registers its script once.
            p.RegisterStartupScript(this.Page, typeof(WebResources), "_jsStartup__" + this.ClientID, s.ToString(), true);
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The strip of headers comes first; each href points at the div that the tab itself
            // renders after it.
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (JQueryTab tab in Tabs)
                tab.RenderHeader(writer);
            writer.RenderEndTag();
            // The base renders the children after the list is closed.
            base.RenderContents(writer);
        }
    }
}
