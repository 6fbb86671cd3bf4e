/*
 * Provides a design-time collection editor that adds JQueryTab items and a section control for an
 * accordion. The section keeps its header settings in view state and builds its content template
 * into a container child during init. When rendered, it writes a header (h3, link and div holding
 * an optional image and the encoded name) followed by a div with the section's ClientID that wraps
 * its children. Position and IsActive are computed from the accordion passed to SetOwner. Until
 * SetOwner runs, Position is -1, IsActive reads false, and setting IsActive does nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class JQueryTabCollectionEditor : CollectionEditor
    {
        public JQueryTabCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returning false stops the editor from creating several new instances in one selection.
        /// </summary>
        protected override bool CanSelectMultipleInstances()
        {
            return false;
        }

        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionForm form = base.CreateCollectionForm();
            form.Text = "Tab Collection Editor";
            return form;
        }

        /// <summary>
        /// Passing null arguments with public instance binding asks Activator for the public
        /// parameterless constructor. The type name is written to trace listeners before the object
        /// is created.
        /// </summary>
        protected override object CreateInstance(Type itemType)
        {
            System.Diagnostics.Trace.WriteLine("Creating Type " + itemType.FullName);
            return Activator.CreateInstance(itemType, BindingFlags.Instance | BindingFlags.Public |
                                                          BindingFlags.CreateInstance, null, null, null);
        }

        /// <summary>
        /// The JQueryTab type is the only new item type offered, so the editor's add action creates
        /// JQueryTab objects.
        /// </summary>
        protected override Type[] CreateNewItemTypes()
        {
            return new[] {typeof (JQueryTab)};
        }
    }

    /// <summary>
    /// ParseChildren(true) parses inner markup as properties, so a ContentTemplate element fills
    /// ContentTemplate instead of becoming a child control.
    /// </summary>
    [ParseChildren(true), Designer(typeof (Prisavel.Web.UI.Design.WebControls.JQueryAccordionSectionDesigner)),
     ToolboxItem(false), ControlBuilder(typeof (ControlBuilder)), PersistChildren(false)]
    [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class JQueryAccordionSection : Control
    {
        public JQueryAccordionSection()
        {
            // This assignment happens before view state tracking starts, so it is not saved as a
            // change. It is simply applied again each time the control is constructed.
            Name = "New Section";
        }

        /// <summary>
        /// Templates are not kept in view state, so the page parser assigns this on every request
        /// before OnInit reads it.
        /// </summary>
        private ITemplate _contentTemplate;
        /// <summary>
        /// This field is set only through SetOwner and stays null until then.
        /// </summary>
        private JQueryAccordion _owner;

        [Browsable(false)]
        public JQueryAccordion Owner
        {
            get { return _owner; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         EditorBrowsable(EditorBrowsableState.Never)]
        public int Position
        {
            get
            {
                // The index comes from the owner's Sections list. For example, the third section
                // yields 2, and -1 means there is no owner, no list, or the section is not in the
                // list.
                if (_owner != null && _owner.Sections != null)
                    return _owner.Sections.IndexOf(this);
                return -1;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsActive
        {
            get
            {
                int position = Position;
                // Position is -1 whenever _owner is null, so the owner is only dereferenced once
                // the section is known to be in a list. For example, position 1 with
                // ActiveSectionIndex 1 returns true.
                if (position != -1 && position == _owner.ActiveSectionIndex)
                    return true;
                else
                    return false;
            }
            set
            {
                // Only assigning true has an effect, and it moves the owner's ActiveSectionIndex
                // to this section. Assigning false leaves the owner unchanged.
                if (_owner != null && value)
                {
                    int index = _owner.Sections.IndexOf(this);
                    if (index > -1)
                        _owner.ActiveSectionIndex = index;
                }
            }
        }

        [MergableProperty(false), TemplateInstance(TemplateInstance.Single), Browsable(false),
         PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate ContentTemplate
        {
            get { return _contentTemplate; }
            set { _contentTemplate = value; }
        }

        [DefaultValue(""), Category("Appearance")]
        public string Name
        {
            // The value is stored under the key "SectionName". When nothing is stored, the getter
            // returns an empty string.
            get { return ViewState["SectionName"] != null ? ViewState["SectionName"].ToString() : String.Empty; }
            set { ViewState["SectionName"] = value; }
        }

        [Bindable(true), UrlProperty, DisplayName("Url"),
         Editor("System.Web.UI.Design.ImageUrlEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
             typeof (UITypeEditor)), Category("Image"), DefaultValue("")]
        public string ImageUrl
        {
            get { return ViewState["ImageUrl"] != null ? ViewState["ImageUrl"].ToString() : String.Empty; }
            set { ViewState["ImageUrl"] = value; }
        }

        [Category("Image"), DisplayName("Width")]
        public Unit ImageWidth
        {
            // The Unit is kept boxed in view state. Unit.Empty means unset, and Render then leaves
            // that image dimension off.
            get { return ViewState["ImageWidth"] != null ? (Unit) ViewState["ImageWidth"] : Unit.Empty; }
            set { ViewState["ImageWidth"] = value; }
        }

        [Category("Image"), DisplayName("Height")]
        public Unit ImageHeight
        {
            get { return ViewState["ImageHeight"] != null ? (Unit) ViewState["ImageHeight"] : Unit.Empty; }
            set { ViewState["ImageHeight"] = value; }
        }

        [DefaultValue(""), Category("Behavior")]
        public string OnClientSectionSelected
        {
            get
            {
                return ViewState["OnClientSectionSelected"] != null
                           ? ViewState["OnClientSectionSelected"].ToString()
                           : String.Empty;
            }
            set { ViewState["OnClientSectionSelected"] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The template is built into a plain Control during init, so its controls exist before
            // view state and postback data are loaded.
            if (_contentTemplate != null)
            {
                Control c = new Control();
                _contentTemplate.InstantiateIn(c);
                Controls.Add(c);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // This gives the control an ID, so ClientID has a value for the content div's id.
            EnsureID();

            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            // An attribute added before RenderBeginTag applies to the next opened tag, so href="#"
            // goes on the A element and not on H3.
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            if (!String.IsNullOrEmpty(ImageUrl))
            {
                Image img = new Image();
                // A size is set only when it was given, so an image without sizes renders at its
                // natural size.
                if (ImageHeight != Unit.Empty)
                    img.Height = ImageHeight;
                if (ImageWidth != Unit.Empty)
                    img.Width = ImageWidth;
                img.ImageUrl = ImageUrl;
                img.Style.Add(HtmlTextWriterStyle.PaddingRight, "5px");
                img.RenderControl(writer);
            }

            // The name is HTML-encoded, so any markup in it is written as text.
            writer.Write(HttpUtility.HtmlEncode(Name));
            writer.RenderEndTag(); // DIV
            // The end tags close in reverse order of opening: first the A element, then H3.
            writer.RenderEndTag();
            writer.RenderEndTag();

            // The Id attribute is added before the div is opened, so the content panel carries the
            // section's ClientID.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            // This renders the children, which include the template container added in OnInit.
            RenderChildren(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// SetOwner is the only way Owner, Position and IsActive become linked to an accordion.
        /// </summary>
        internal void SetOwner(JQueryAccordion owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// This reads and sets bits of the private "flags" field on Control through reflection. It
        /// depends on non-public members; where Control has no "flags" field, as on Mono, it does
        /// nothing.
        /// </summary>
        internal void PreventAutoID()
        {
            Type controlType = typeof (Control);
            FieldInfo info = controlType.GetField("flags", BindingFlags.NonPublic | BindingFlags.Instance);
            if (info == null)
                return;
            object controlFlags = info.GetValue(this);
            PropertyInfo indexer =
                info.FieldType.GetProperty("Item", BindingFlags.NonPublic | BindingFlags.Instance);
            // The indexer is read on the boxed copy of the flags. Only when it reports the tested
            // flag does Set run; otherwise the flags are left as they were.
            if ((bool) indexer.GetValue(controlFlags, new object[] {128}))
            {
                MethodInfo method = info.FieldType.GetMethod("Set", BindingFlags.NonPublic | BindingFlags.Instance);
                method.Invoke(controlFlags, new object[] {64});
                // The flags are a struct, so Set changed a boxed copy that is written back here.
                info.SetValue(this, controlFlags);
            }
        }
    }
}
