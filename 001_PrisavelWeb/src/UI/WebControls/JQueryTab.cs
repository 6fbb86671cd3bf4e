using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
namespace Prisavel.Web.UI.WebControls
{
    /// <summary>
    /// A single tab; its content is a template, and its position and active state come from the
    /// parent JQueryTabView.
    /// </summary>
    [DefaultProperty("Name"), ToolboxItem(false), ParseChildren(true), PersistChildren(false),DefaultEvent("")]
    public sealed class JQueryTab : Control, INamingContainer
    {
        private ITemplate _contentTemplate;
        private ControlCollection _controls;
        public JQueryTab()
            : base()
        {
            // Starts with a TabTemplate so ContentTemplate is never null until something else is
            // assigned.
            _contentTemplate = new TabTemplate();
        }
        public bool IsActive
        {
            get
            {
                // Compared by UniqueID, not by reference. Outside a JQueryTabView this is always
                // false.
                if (Parent != null && Parent is JQueryTabView)
                    return this.UniqueID == ((JQueryTabView)Parent).ActiveTab.UniqueID;

                return false;
            }
        }
        [Browsable(false)]
        [Category("Locale")]
        public ITemplate ContentTemplate
        {
            get
            {
                return _contentTemplate;
            }
            set
            {
                _contentTemplate = value;
            }
        }
        [PersistenceMode(PersistenceMode.EncodedInnerDefaultProperty)]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public ControlCollection ContentControls
        {
            get
            {
                if (_controls == null)
                {
                    _controls = new ControlCollection(this);
                }
                return _controls;
            }
        }
        [Browsable(false), Category("State")]
        public int Position
        {
            get
            {
                // Returns -1 when the tab is not directly inside a JQueryTabView or is not in its
                // Tabs list.
                if (Parent != null && Parent is JQueryTabView)
                {
                    JQueryTabCollection tabs = ((JQueryTabView)Parent).Tabs;

                    return tabs.IndexOf(this);
                }
                return -1;
            }
        }
        public string Name
        {
            get
            {
                // Falls back to ID when no name is set.
                return ViewState["Name"] != null ? (string)ViewState["Name"] : ID;
            }
            set
            {
                ViewState["Name"] = value;
            }
        }
    }
}
