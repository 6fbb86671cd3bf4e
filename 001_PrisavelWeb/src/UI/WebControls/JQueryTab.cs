/*
 * One tab of a JQueryTabView: a control holding a single content template plus display settings,
 * which gets its index and active state from its owner. SetOwner links it to a view. RenderHeader
 * writes its entry in the view's header list, and Render writes its content div. Both use the
 * tab's ClientID, once as an href fragment and once as the div id, and the jQuery UI tabs script
 * pairs header and panel through that shared value. Name, image and client-callback settings live
 * in ViewState, and the template is instantiated into a child control during OnInit.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls {
    [ToolboxItem(false)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [PersistChildren(false)]
    [Designer(typeof(Prisavel.Web.UI.Design.WebControls.JQueryTabDesigner))]
    [ControlBuilder(typeof(ControlBuilder))]
    [ParseChildren(true)]
    public partial class JQueryTab : Control {

        ITemplate _contentTemplate;

        /// <summary>
        /// Set only through SetOwner and null until then, in which case Position is -1.
        /// </summary>
        JQueryTabView _owner;

        public JQueryTab() {
            Name = "New Tab";
        }

        [Browsable(false)]
        public JQueryTabView Owner {
            get {
                return _owner;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Position {
            get {
                // Index of this tab in the owner's Tabs; it is -1 with no owner or when the
                // owner's list does not contain the tab.
                if (_owner != null && _owner.Tabs != null) return _owner.Tabs.IndexOf(this);
                else return -1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActive {
            get {
                int position = Position;
                // Position is checked first, so _owner is read only when it is set.
                if (position != -1 && position == _owner.ActiveTabIndex) return true;
                else return false;
            }
            set {
                // Setting false does nothing; setting true moves the owner's ActiveTabIndex to
                // this tab, and only when the tab is in the owner's list.
                if (_owner != null && value) {
                    int position = _owner.Tabs.IndexOf(this);
                    if (position > -1) _owner.ActiveTabIndex = position;
                }
            }
        }

        [Browsable(false)]
        [MergableProperty(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)] 
        public ITemplate ContentTemplate {
            get {
                return _contentTemplate;
            }
            set {
                _contentTemplate = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue("")]
        public string Name {
            get {
                return ViewState["TabName"] != null ? ViewState["TabName"].ToString() :
                    string.Empty;
            }
            set {
                ViewState["TabName"] = value;
            }
        }

        [Category("Image")]
        [DisplayName("Url")]
        [DefaultValue("")]
        [Bindable(true)]
        [Editor("System.Web.UI.Design.ImageUrlEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [UrlProperty]
        public string ImageUrl {
            get {
                return ViewState["ImageUrl"] != null ? ViewState["ImageUrl"].ToString() :
                    string.Empty;
            }
            set {
                ViewState["ImageUrl"] = value;
            }
        }

        [Category("Image")]
        [DisplayName("Width")]
        public Unit ImageWidth {
            get {
                return ViewState["ImageWidth"] != null ? (Unit)ViewState["ImageWidth"] : Unit.Empty;
            }
            set {
                ViewState["ImageWidth"] = value;
            }
        }

        [Category("Image")]
        [DisplayName("Height")]
        public Unit ImageHeight {
            get {
                return ViewState["ImageHeight"] != null ? (Unit)ViewState["ImageHeight"] : Unit.Empty;
            }
            set {
                ViewState["ImageHeight"] = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public string OnClientTabSelected {
            get {
                return ViewState["OnClientTabSelected"] != null ? ViewState["OnClientTabSelected"].ToString() :
                    string.Empty;
            }
            set {
                ViewState["OnClientTabSelected"] = value;
            }
        }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            // The template is instantiated into a plain wrapper Control added as a child, so a tab
            // with no template renders an empty div.
            if (_contentTemplate != null) {
                Control template = new Control();
                _contentTemplate.InstantiateIn(template);
                Controls.Add(template);
            }
        }

        protected override void Render(HtmlTextWriter writer) {
            EnsureID();
            // The div id is ClientID, the same value RenderHeader places after '#' in the header
            // link.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            RenderChildren(writer);

            writer.RenderEndTag();
        }

        /// <summary>
        /// Writes an li, then an a with href "#ClientID", then a span holding an optional image and
        /// the name. The href is added just before the a tag opens, because AddAttribute applies to
        /// the next begin tag.
        /// </summary>
        protected internal virtual void RenderHeader(HtmlTextWriter writer) {
            EnsureID();
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "#" + ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            if (!string.IsNullOrEmpty(ImageUrl)) {
                Image img = new Image();
                // An empty Unit leaves that side of the image without a set size.
                if (ImageHeight != Unit.Empty) img.Height = ImageHeight;
                if (ImageWidth != Unit.Empty) img.Width = ImageWidth;
                img.ImageUrl = ImageUrl;
                img.RenderControl(writer);
            }
            // The name is HTML-encoded before it is written.
            writer.Write(HttpUtility.HtmlEncode(Name));

            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        internal void SetOwner(JQueryTabView owner) {
            _owner = owner;
        }

        internal void PreventAutoID() {
            Type typeControl = typeof(Control);

            FieldInfo fieldFlags = typeControl.GetField("flags",
                                        BindingFlags.Instance | BindingFlags.NonPublic);
            if (fieldFlags == null) return;

            object oControlFlags = fieldFlags.GetValue(this);

            // Get the internal indexer for the Boolean flags of the BitVector32 type
            PropertyInfo propInfo = fieldFlags.FieldType.GetProperty("Item",
                                        BindingFlags.Instance | BindingFlags.NonPublic);

            // Reads Control's private "flags" BitVector32 through its internal indexer and sets
            // bit 0x40 only when bit 0x80 is already set. This relies on private members of
            // System.Web.UI.Control; where Control has no "flags" field, as on Mono, nothing is
            // done.
            if ((bool)propInfo.GetValue(oControlFlags, new object[1] { 0x80 })) {
                // Get the internal method for the Set method
                MethodInfo MethodInfo = fieldFlags.FieldType.GetMethod("Set",
                                            BindingFlags.Instance | BindingFlags.NonPublic);

                MethodInfo.Invoke(oControlFlags, new object[1] { 0x40 });
                // The flags are a struct, so Set changed a boxed copy that is written back here.
                fieldFlags.SetValue(this, oControlFlags);
            }
        }
    }
}
