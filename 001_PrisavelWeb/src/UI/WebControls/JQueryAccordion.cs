/*
 * Provides a server-side accordion control that renders a div and a startup script turning it into
 * a jQuery UI accordion. The active section index lives in _cacheSectionIndex. On postback, OnInit
 * reads it back from a hidden form field, and OnPreRender writes it out to that field again. The
 * generated script keeps the field current whenever a section is activated, and it calls the
 * page-level and per-section client handlers. Until OnInit finishes, ActiveSectionIndex stores
 * values without range checks or events. After that, it validates each value and raises
 * ActiveSectionChanged when the index changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Prisavel.Web.UI.Design.WebControls;

namespace Prisavel.Web.UI.WebControls
{
	[Designer(typeof(JQueryAccordionDesigner))]
	[ToolboxData("<{0}:JQueryAccordion Width=\"200\" Height=\"150\" runat=\"server\"></{0}:JQueryAccordion>")]
	[PersistChildren(false)]
	[ParseChildren(true)]
	[Bindable(false)]
	[AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	public class JQueryAccordion : WebControl
	{
		#region "Construction"
		/// <summary>
		/// Set to true only at the end of OnInit; it switches ActiveSectionIndex from raw storage
		/// to validated, event-raising behaviour.
		/// </summary>
		private bool _initialized = false;
        /// <summary>
        /// -1 means no active section; values from markup or the posted form may sit here unchecked
        /// until the getter clamps them.
        /// </summary>
        private int _cacheSectionIndex = -1;
        private JQueryAccordionSectionCollection _sectionCollection = null;
		public JQueryAccordion() : base(HtmlTextWriterTag.Div)
		{
			_cacheSectionIndex = -1;

		}
		#endregion

		#region "Prop Control"
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public JQueryAccordionSection ActiveSection
		{
			// Returns null whenever the index is -1 or past the end, e.g. -1 or 3 with three
			// sections.
			get
			{
				int i = this.ActiveSectionIndex;
				if (i < 0 || i >= this.Sections.Count)
				{
					return null;
				}
				return this.Sections[i];
			}
			set
			{
				// A section that is not in Sections gives -1 here, so the assignment throws
				// instead of selecting nothing.
				int i = this.Sections.IndexOf(value);
				if (i < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				this.ActiveSectionIndex = i;
			}
		}

		[Browsable(true)]
		[DefaultValue(-1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Behavior")]
		public int ActiveSectionIndex
		{
			get
			{
				// After initialization, a stored index that is too high is clamped to the last
				// section on read, e.g. 5 with three sections becomes 2; with no sections it
				// becomes -1.
				if (_initialized)
				{
					if (this.Sections.Count == 0)
					{
						_cacheSectionIndex = -1;
					}
					else if (_cacheSectionIndex >= this.Sections.Count)
					{
						_cacheSectionIndex = (this.Sections.Count - 1);
					}
					return _cacheSectionIndex;
				}
				else
				{
					return _cacheSectionIndex;
				}
			}
			set
			{
				if (!_initialized)
				{
					_cacheSectionIndex = value;
				}
				else
				{
					// The accepted range is -1 through Count-1, e.g. -1, 0, 1 or 2 with three
					// sections.
					if (value < -1)
					{
						throw new System.ArgumentOutOfRangeException("value");
					}
					if (value >= this.Sections.Count)
					{
						throw new System.ArgumentOutOfRangeException("value");
					}
					// The event fires only on a real change, so assigning the current index again
					// is silent.
					if (_cacheSectionIndex != value)
					{
						_cacheSectionIndex = value;
						this.OnActiveTabChanged(new System.EventArgs());
					}
				}
			}
		}

		[Browsable(true)]
		[Category("Behavior")]
		public bool Collapsible
		{
			get
			{
				if (this.ViewState["Collapsible"] != null)
				{
					return (bool)this.ViewState["Collapsible"];
				}
				return false;
			}
			set
			{
				this.ViewState["Collapsible"] = value;
			}
		}
		/// <summary>
		/// Each name is lowercased in OnPreRender and passed as the accordion's 'event' option,
		/// e.g. DblClick becomes 'dblclick'.
		/// </summary>
		public enum JQueryAccordionSelectionMode
		{
			Click,
			DblClick,
			MouseOver,
			MouseDown,
			MouseUp
		}
		[Browsable(true)]
		[DisplayName("Selection Mode")]
		[Category("Behavior")]
		public JQueryAccordionSelectionMode SelectionMode
		{
			get
			{
				if (this.ViewState["SelectionMode"] != null)
				{
					return (JQueryAccordionSelectionMode)this.ViewState["SelectionMode"];
				}
				return JQueryAccordionSelectionMode.Click;
			}
			set
			{
				this.ViewState["SelectionMode"] = value;
			}
		}

		#endregion

		#region "Prop Style"
		[Category("Appearance")]
		[DefaultValue(typeof(Unit), "")]
		public override Unit Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				// Percent or em units throw, e.g. "50%"; Unit.Empty is still allowed.
				if (!value.IsEmpty && value.Type != UnitType.Pixel)
				{
					throw new ArgumentOutOfRangeException("value", "Height must be set in pixels only, or Empty.");
				}
				base.Height = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Unit), "")]
		public override Unit Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}
		#endregion

		#region "Prop Behavior"

		[Category("Behavior")]
		[DefaultValue("")]
		public string OnClientActiveSectionChanged
		{
			get
			{
				// The stored value is written into the generated script as a function name called
				// with (event, ui).
				string s = ViewState["OnClientActiveSectionChanged"] != null ? ViewState["OnClientActiveSectionChanged"].ToString() : string.Empty;
				if (s == null)
				{
					return string.Empty;
				}
				return s;
			}
			set
			{
				ViewState["OnClientActiveSectionChanged"] = value;
			}
		}

		#endregion

		#region "Prop Misc"
		[Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(JQueryAccordionSectionCollectionEditor), typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Themeable(false)]
		public JQueryAccordionSectionCollection Sections
		{
			get
			{
				if (_sectionCollection == null)
				{
					// The collection is created on first access and given this control as its
					// owner.
					_sectionCollection = new JQueryAccordionSectionCollection(this);
				}
				return _sectionCollection;
			}
		}

        internal JQueryAccordionSectionControlCollection SectionControls
        {
            get
            {
                // The base control's own child collection, which CreateControlCollection makes a
                // JQueryAccordionSectionControlCollection.
                return (JQueryAccordionSectionControlCollection)base.Controls;
            }
        }
		#endregion

		#region Hidden Props
		//HIDDEN PROPS
		public new string UniqueID
		{
			// The setter discards any value, so the base unique ID is always returned.
			get
			{
				return base.UniqueID;
			}
			set
			{
				//do nothing, don't save
			}
		}

		[Browsable(false)]
		public string ClientJQueryControlId
		{

			get
			{
				this.EnsureID();
				// With ClientID "Acc1" this gives "jqAcc1"; the generated script also uses it as a
				// JavaScript variable name.
				return "jq" + this.ClientID;
			}
		}
		[Browsable(false)]
		public string ClientActiveSectionControlId
		{
			get
			{
				this.EnsureID();
				// Serves as both the hidden field's name and id and as a script variable name,
				// e.g. "jqAcc1_ActiveSection".
				return "jq" + this.ClientID + "_ActiveSection";
			}
		}
		#endregion

		#region "Overrides"
        protected override void AddedControl(Control control, int index)
        {
            ((JQueryAccordionSection)control).SetOwner(this);
            base.AddedControl(control, index);
        }

        protected override void AddParsedSubObject(object obj)
        {
            // Parsed JQueryTab children are added to Controls. Literal content such as whitespace
            // is dropped, and any other type throws.
            JQueryTab t = (obj as JQueryTab);
            if (t != null)
            {
                Controls.Add(t);
            }
            else if (!(obj is System.Web.UI.LiteralControl))
            {
                throw new HttpException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "TabContainer cannot have children of type '{0}'.", new object[] { obj.GetType() }));
            }
        }

        protected virtual void OnActiveTabChanged(EventArgs e)
        {
            // Handlers are looked up under the static key used by the ActiveSectionChanged event
            // accessors.
            EventHandler handler = this.Events[EventActiveSectionChanged] as EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            ClientScriptProxy cProxy = ClientScriptProxy.Current;
            // Control state is registered so SaveControlState is called even when view state is
            // disabled.
            this.Page.RegisterRequiresControlState(this);

            JQueryUtil.RegisterRequiredResources(cProxy, this);

            cProxy.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_ACCORDION, false);
            cProxy.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_EXT_ACCORDION, false);
            
            // On the first request the markup index is used if it is in range; otherwise it falls
            // back to 0, e.g. 7 with three sections gives 0. This runs before _initialized is set,
            // so no event is raised.
            if (!this.Page.IsPostBack)
            {
                if (this.Sections.Count > 0)
                {
                    if (_cacheSectionIndex > -1 && _cacheSectionIndex < this.Sections.Count)
                    {
                        this.ActiveSectionIndex = _cacheSectionIndex;
                    }
                    else
                        this.ActiveSectionIndex = 0;
                }
            }
            else
            {
                // On postback the index comes from the hidden field the client script keeps
                // current, not from the markup value; a missing or non-numeric field leaves the
                // index as it is.
                int postedIndex;
                // This assignment also happens before _initialized is set, so the setter stores
                // the posted value without range checks or events.
                if (int.TryParse(this.Page.Request.Form[this.ClientActiveSectionControlId], out postedIndex))
                    this.ActiveSectionIndex = postedIndex;
            }

            // From here on, ActiveSectionIndex validates its input and raises change events.
            _initialized = true;
        }

        protected override void RemovedControl(Control control)
        {
            JQueryAccordionSection t = (control as JQueryAccordionSection);
            // The section removed from the control tree is also taken out of Sections.
            Sections.Remove(t);
        }

        protected override void OnPreRender(EventArgs e)
		{
            ClientScriptProxy cProxy = ClientScriptProxy.Current;

            string sSelectSection = this.ClientJQueryControlId + "_SelectedSectionChanged";
            

            // The hidden field carries the current index to the browser and back on the next
            // postback.
            cProxy.RegisterHiddenField(this, ClientActiveSectionControlId, this.ActiveSectionIndex.ToString());
		
            StringBuilder wScript = new StringBuilder();


            wScript.Append("var ");
            wScript.Append(this.ClientJQueryControlId);
            wScript.Append(" = jQuery('#");
            wScript.Append(this.ClientID);
            wScript.AppendLine("');");

            wScript.Append("var ");
            wScript.Append(this.ClientActiveSectionControlId);
            wScript.Append(" = document.getElementById('");
            wScript.Append(this.ClientActiveSectionControlId);
            wScript.AppendLine("');");
				
            // The accordion is built on window load, after the accordion script includes
            // registered in OnInit are available.
            wScript.Append("$(window).bind('load', ");
            wScript.Append("Init_");
            wScript.Append(this.ClientJQueryControlId);
            wScript.AppendLine(");");

            wScript.Append("function Init_");
            wScript.Append(this.ClientJQueryControlId);
            wScript.AppendLine("(){");

            wScript.Append(this.ClientJQueryControlId);
            wScript.AppendLine(".accordion();");
				
            wScript.Append(this.ClientJQueryControlId);
            wScript.Append(".accordion('option', 'event', '");
            wScript.Append(this.SelectionMode.ToString().ToLower());
            wScript.AppendLine("');");

            wScript.Append(this.ClientJQueryControlId);
            wScript.Append(".accordion('option', 'collapsible', ");
            wScript.Append(this.Collapsible.ToString().ToLower());
            wScript.AppendLine(");");

            // Only values above 0 are applied as the 'active' option; for 0 or less the option is
            // left unset.
            wScript.Append("if(parseInt(");
            wScript.Append(this.ClientActiveSectionControlId);
            wScript.Append(".value) > 0)");
            wScript.AppendLine("{");
            wScript.Append(this.ClientJQueryControlId);
            wScript.Append(".accordion('option', 'active', parseInt(");
            wScript.Append(this.ClientActiveSectionControlId);
            wScript.AppendLine(".value));");
            wScript.AppendLine("}");

            wScript.Append(this.ClientJQueryControlId);
            // Each accordion activation is routed to the generated _SelectedSectionChanged
            // function.
            wScript.Append(".bind('accordionactivate', function (event, ui){");
            wScript.Append(sSelectSection);
            wScript.AppendLine("(event, ui);});");

            wScript.AppendLine("}");
            

            wScript.Append("function ");
            wScript.Append(sSelectSection);
            wScript.AppendLine("(event, ui){");
            wScript.Append(this.ClientJQueryControlId);
            // The header index arrives through a callback, so the hidden field update and all
            // handler calls run inside it.
            wScript.AppendLine(".accordion('getIndexOfHeader', ui.newHeader, function(result){ ");


            wScript.Append(this.ClientActiveSectionControlId);
            wScript.AppendLine(".value = result;");

            if (!string.IsNullOrEmpty(this.OnClientActiveSectionChanged))
            {
                wScript.Append("try{");
                wScript.Append(this.OnClientActiveSectionChanged);
                // An error thrown by the page handler is caught and shown with alert, so it does
                // not stop the per-section handlers.
                wScript.AppendLine("(event,ui);}catch(e){alert(e.message);}");
            }

            // Keyed by each section's Position as text; two sections with the same Position and a
            // handler make Add throw.
            Dictionary<string, string> selectedSectionEvents = new Dictionary<string, string>();

            foreach (JQueryAccordionSection s in Sections)
            {
                if (!string.IsNullOrEmpty(s.OnClientSectionSelected))
                    selectedSectionEvents.Add(s.Position.ToString(), s.OnClientSectionSelected);
            }

            if (selectedSectionEvents.Count > 0)
            {
                // Emits one case per section that has a handler, e.g. "case 2:", matched against
                // the index returned by getIndexOfHeader.
                wScript.AppendLine("switch(result){");
                foreach (string s in selectedSectionEvents.Keys)
                {

                    wScript.Append("case ");
                    wScript.Append(s);
                    wScript.AppendLine(":");
                    wScript.Append("try{");
                    wScript.Append( selectedSectionEvents[s]);
                    wScript.Append("(event,ui);");
                    wScript.AppendLine("}catch(e){alert(e.message);}");
                    wScript.AppendLine("break;");
                }
                wScript.AppendLine("default:");
                wScript.AppendLine("break;");
                wScript.AppendLine("}");
            }

            wScript.AppendLine("});");
            wScript.AppendLine("}");

            // The key includes ClientID, so each accordion on a page registers its own script
            // block.
            cProxy.RegisterStartupScript(this.Page, typeof(WebResources), "_jsStartup__" + this.ClientID, wScript.ToString(), true);
            base.OnPreRender(e);
        }

        public override ControlCollection Controls
		{
			get
			{
				// Returns the typed section collection produced by CreateControlCollection, so
				// added children go through AddedControl.
				return SectionControls;
			}
		}

		protected override ControlCollection CreateControlCollection()
        {
            return new JQueryAccordionSectionControlCollection(this);
        }

        protected override object SaveControlState()
        {
            Pair p = new Pair();
            p.First = base.SaveControlState();
            // The index is boxed into the pair alongside the base state.
            p.Second = this.ActiveSectionIndex;
            if (p.First == null && p.Second == null)
            {
                return null;
            }
            return p;
        }
		#endregion
		#region Events
		[Category("Behavior")]
		public event EventHandler ActiveSectionChanged
		{
			add
			{
				this.Events.AddHandler(EventActiveSectionChanged, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventActiveSectionChanged, value);
			}
		}
		/// <summary>
		/// A single static instance serves as the lookup key in each control's Events list.
		/// </summary>
		private static readonly object EventActiveSectionChanged = new object();
		#endregion
	}
}
