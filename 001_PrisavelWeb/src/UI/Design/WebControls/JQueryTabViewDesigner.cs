/*
 * Draws a tab view on the design surface and turns designer clicks and edits into changes on the
 * control. GetDesignTimeHtml shows a header strip with one clickable region per tab and a single
 * editable region below it. OnClick maps those regions back to a tab index or to adding a tab. The
 * editable-region methods read and write the active tab's ContentTemplate as markup. Each change
 * goes through a designer host transaction, with component-change notifications around edits to
 * the collection, so the host can record and undo it. Initialize must run first, because every
 * member reads the tab view it stores.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Diagnostics;
using Prisavel.Web.UI.WebControls;
using System.Diagnostics.CodeAnalysis;

namespace Prisavel.Web.UI.Design.WebControls
{

	[SecurityPermission(SecurityAction.Demand, UnmanagedCode=true)]
	public class JQueryTabViewDesigner : ControlDesigner
	{
		/// <summary>
		/// Name of the only region registered when no tab is active; OnClick compares region names
		/// against it to add a tab.
		/// </summary>
		private const string AddTabName = "#addtab";
		/// <summary>
		/// One header cell per tab: {0} is the designer region attribute name, {1} the tab
		/// position, {2} the tab name, {3} and {4} the text and background colours, and {5} the
		/// extra borders drawn round the active tab.
		/// </summary>
		private const string ClickRegionHtml = "<div style='float:left;padding-left:3px;padding-right:3px;color:{3}; background-color:{4};{5};height:20px;' {0}='{1}'>{2}</div>";

		/// <summary>
		/// {2} is the header strip and {3} the active tab's content markup. {4} and {5} are the
		/// view's size, {8} is the content height, and {6} and {9} tag the content div with the
		/// index of the editable region.
		/// </summary>
		private const string DesignTimeHtml = @"
<div style=""padding:2px;width:{4};height:{5}"">
    <div style='color:{0}; background-color:{1};border-left:thin white outset; border-right:thin white outset;height:20px;text-align:left;'>
        {2}
    </div>
    <div style='clear:both;text-align:left;border-left:thin white outset; border-bottom:thin white outset; border-right:thin white outset;background-color:{7};height:{8};' {6}='{9}'>
        {3}
    </div>
</div>";

		private const string EmptyDesignTimeHtml = @"
<div style=""padding:2px;width:{2};height:{3}"">
    <div style='color:{0}; background-color:{1};border-left:thin white outset; border-right:thin white outset;height:20px;text-align:left;'>
        Add New Tab
    </div>
</div>";

		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			if (regions == null)
			{
				throw new ArgumentNullException("regions");
			}
		    // A stored index outside the tab list is reset to 0 so that ActiveTab below can index
		    // Tabs; with no tabs the index is left alone and ActiveTab returns null.
		    if (TabView.Tabs.Count > 0 && (TabView.ActiveTabIndex < 0 || TabView.ActiveTabIndex >= TabView.Tabs.Count))
		    {
		        TabView.ActiveTabIndex = 0;
		    }

            

			if (TabView.ActiveTab != null)
			{
				StringBuilder tabs = new StringBuilder();
				foreach (JQueryTab child in TabView.Tabs)
				{
					bool isActive = child.IsActive;
					int position = child.Position;
                    // Regions are named "t" plus the tab position, so the third tab gets "t2",
                    // which OnClick parses back to 2.
                    DesignerRegion clickRegion = new DesignerRegion(this, String.Format(CultureInfo.InvariantCulture, "t{0}", position));
					// The active tab is shown selected and highlighted and cannot be picked again,
					// while every other tab stays selectable so that a click switches to it.
					clickRegion.Selectable = !isActive;
					clickRegion.Selected = clickRegion.Highlight = isActive;

					regions.Add(clickRegion);

					// The attribute carries the position; because regions are added in tab order,
					// this matches the region's index in regions when the collection starts out
					// empty.
					tabs.AppendFormat(CultureInfo.InvariantCulture, ClickRegionHtml, 
						DesignerRegion.DesignerRegionAttributeName, position, child.Name, 
						ColorTranslator.ToHtml(SystemColors.ControlText),
						isActive ? "transparent" : ColorTranslator.ToHtml(SystemColors.Window),
						isActive ? "border-top:thin white outset;border-left:thin white outset;border-right:thin white outset;" : "");
				}
                string template = GetTabContent(TabView.ActiveTab);

				// The single editable region "c" holds the active tab's content, and the index
				// that Add returns becomes the attribute value on the content div.
				EditableDesignerRegion content = new EditableDesignerRegion(this, String.Format(CultureInfo.InvariantCulture, "c"));
				int contentIndex = regions.Add(content);
                
				StringBuilder sb = new StringBuilder(1024);
				sb.Append(String.Format(CultureInfo.InvariantCulture, DesignTimeHtml, 
					ColorTranslator.ToHtml(SystemColors.ControlText),
					ColorTranslator.ToHtml(SystemColors.Control),
					tabs.ToString(),
					template,
					TabView.Width,
				
					TabView.Height,
					DesignerRegion.DesignerRegionAttributeName,
					ColorTranslator.ToHtml(SystemColors.Window),
					(TabView.Height.Value - 20).ToString() + "px",
					contentIndex
					));

                return sb.ToString();
			}
			else
			{
				StringBuilder sb = new StringBuilder(512);

				sb.AppendFormat(CultureInfo.InvariantCulture, EmptyDesignTimeHtml,
					ColorTranslator.ToHtml(SystemColors.ControlText),
					ColorTranslator.ToHtml(SystemColors.Control),
					TabView.Width,
					TabView.Height);

                // Registers the region that OnClick recognises by AddTabName, so that a click
                // creates the first tab.
                DesignerRegion r = new DesignerRegion(this, AddTabName);
				regions.Add(r);
				return sb.ToString();
			}
		}

		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{
			if (region == null)
			{
				throw new ArgumentNullException("region");
			}

            // The region is only checked for null; the content always comes from the active tab,
            // which is the only tab shown.
            JQueryTab tab = _tabView.ActiveTab;
            return GetTabContent(tab);

				
		}
        /// <summary>
        /// Returns an empty string when there is no tab or the tab has no template yet, so the
        /// region opens blank.
        /// </summary>
        private string GetTabContent(JQueryTab tab)
        {
            if (tab != null && tab.ContentTemplate != null)
                return GetTemplateContent(tab.ContentTemplate, "_content");
            else
                return "";
        }
        internal class DesignerPanel : System.Web.UI.WebControls.Panel, INamingContainer
        {
        }

        /// <summary>
        /// Instantiates the template into a naming-container panel. Each top-level control it
        /// creates is then written back as markup through the host, in order, and the panel itself
        /// is not persisted.
        /// </summary>
        private string GetTemplateContent(ITemplate template, string id)
        {
            DesignerPanel panel = new DesignerPanel();
            panel.ID = id;
            
			template.InstantiateIn(panel);




			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			StringBuilder sb = new StringBuilder(1024);
			foreach (System.Web.UI.Control c in panel.Controls)
			{
				sb.Append(ControlPersister.PersistControl(c, host));
			}
			return sb.ToString();

        }




		public override void Initialize(IComponent component)
		{
			// Throws before anything is stored if the component is not a JQueryTabView;
			// IsInstanceOfType also returns false for null.
			VerifyInitializeArgument(component, typeof(JQueryTabView));

			_tabView = (JQueryTabView)component;

			base.Initialize(component);

			// Template editing must be switched on for the content region to be edited in place.
			SetViewFlags(ViewFlags.TemplateEditing, true);
		}

		JQueryTabView _tabView = null;

		internal void VerifyInitializeArgument(IComponent component, Type expectedType)
		{
			if (!expectedType.IsInstanceOfType(component))
			{
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, 
					"ControlDesigner Argument Must Be Of Type {0}", expectedType.FullName), "component");
			}
		}

		/// <summary>
		/// Runs the Tabs property's collection editor. The transaction is committed only when the
		/// editor returns a collection; otherwise disposing it cancels the edit.
		/// </summary>
		public void StartTabCollectionEditor()
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			PropertyDescriptor tabsProperty = TypeDescriptor.GetProperties(Component)["Tabs"];
			object currentValue = tabsProperty.GetValue(_tabView);

			using (DesignerTransaction t = host.CreateTransaction("Start Tab Collection Editor"))
			{
				UITypeEditor tabsEditor = (UITypeEditor)tabsProperty.GetEditor(typeof(UITypeEditor));
				JQueryTabCollection tabs = (JQueryTabCollection)tabsEditor.EditValue(new TypeDescriptorContext(host, tabsProperty, Component), new WindowsFormsEditorServiceHelper(this), currentValue);
				if (tabs != null)
				{
					Trace.WriteLine("Tab count: " + tabs.Count.ToString());
					t.Commit();
				}
			}
		}

		/// <summary>
		/// Creates the tab through the host so that it is a sited component with a generated ID,
		/// names it after that ID, and makes it the active tab.
		/// </summary>
		private void OnAddTab()
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			if (host != null)
			{
				JQueryTabView tabView = TabView;
				using (DesignerTransaction t = host.CreateTransaction("Add New Tab"))
				{
					JQueryTab tab = (JQueryTab)host.CreateComponent(typeof(JQueryTab));
					if (tab != null)
					{
						tab.Name = tab.ID;

						IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
						// Changing and Changed bracket the Add, and the finally block raises
						// Changed even when Add throws, so the host always sees a complete change.
						try
						{
							cs.OnComponentChanging(tabView, TypeDescriptor.GetProperties(tabView)["Tabs"]);
							tabView.Tabs.Add(tab);
						}
						finally
						{
							cs.OnComponentChanged(tabView, TypeDescriptor.GetProperties(tabView)["Tabs"], tabView.Tabs, tabView.Tabs);
						}

						TypeDescriptor.GetProperties(tabView)["ActiveTab"].SetValue(tabView, tab);
						
						// The new tab is last, so Count - 1 selects it; the CurrentTabIndex setter
						// also redraws the designer.
						CurrentTabIndex = tabView.Tabs.Count - 1;
					}
					t.Commit();
				}
			}
		}

		protected override void OnClick(DesignerRegionMouseEventArgs e)
		{
			// Uses an ordinal prefix match, which neither "c" nor AddTabName satisfies.
			// base.OnClick runs after either case.
			if (e.Region != null && e.Region.Name.StartsWith("t", StringComparison.Ordinal))
			{
				CurrentTabIndex = Int32.Parse(e.Region.Name.Substring(1));
			}
			else if (e.Region != null && e.Region.Name == AddTabName)
			{
				OnAddTab();
			}
			base.OnClick(e);
		}

		private void OnRemoveTab()
		{
			JQueryTabView tabView = TabView;

			if (tabView.ActiveTab != null)
			{
				// The removed tab's index is kept so that the tab sliding into its place becomes
				// active: with three tabs and index 2 removed, Min(2, 1) picks 1.
				int newTabIndex = tabView.ActiveTabIndex;
				IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
				if (host != null)
				{
					using (DesignerTransaction t = host.CreateTransaction("Remove Tab"))
					{
						JQueryTab removeTab = tabView.ActiveTab;
						IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
						try
						{
							cs.OnComponentChanging(tabView, TypeDescriptor.GetProperties(tabView)["Tabs"]);
							tabView.Tabs.Remove(removeTab);
						}
						finally
						{
							cs.OnComponentChanged(tabView, TypeDescriptor.GetProperties(tabView)["Tabs"], tabView.Tabs, tabView.Tabs);
						}
						removeTab.Dispose();

						// When no tabs remain the index is not touched, and GetDesignTimeHtml then
						// shows the empty layout.
						if (tabView.Tabs.Count > 0)
						{
							TypeDescriptor.GetProperties(tabView)["ActiveTabIndex"].SetValue(tabView, Math.Min(newTabIndex, tabView.Tabs.Count - 1));
						}

						UpdateDesignTimeHtml();
						t.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Setting the template through its property descriptor inside a transaction lets the host
		/// record the change.
		/// </summary>
		private static void PersistTemplate(JQueryTab tab, IDesignerHost host, ITemplate template, string propertyName)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(tab)[propertyName];
			using (DesignerTransaction t = host.CreateTransaction("Set Editable Designer Region Content"))
			{
				property.SetValue(tab, template);
				t.Commit();
			}
		}

		private static void PersistTemplateContent(JQueryTab tab, IDesignerHost host, string content, string propertyName)
		{
			ITemplate template = ControlParser.ParseTemplate(host, content);
			PersistTemplate(tab,host, template, propertyName);
		}




		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{
			if (region == null)
			{
				throw new ArgumentNullException("region");
			}

            // Edited markup is parsed into the active tab's ContentTemplate; with no active tab
            // the edit is dropped.
            JQueryTab tab =_tabView.ActiveTab;
                if (tab == null)
				    return;

				IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
                

                PersistTemplateContent(tab, host, content, "ContentTemplate");








		}

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(base.ActionLists);
				actionLists.Add(new JQueryTabViewDesignerActionList(this));
				return actionLists;
			}
		}

		/// <summary>
		/// Write-only. Accepts 0 to Tabs.Count - 1, sets ActiveTabIndex through its descriptor
		/// inside a transaction and redraws; any other value throws ArgumentException.
		/// </summary>
		private int CurrentTabIndex
		{
			set
			{
                JQueryTabView tabView = TabView;
				if (value > -1 && value < tabView.Tabs.Count)
				{
					IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
					using (DesignerTransaction t = host.CreateTransaction("Change Index"))
					{
						TypeDescriptor.GetProperties(tabView)["ActiveTabIndex"].SetValue(tabView, value);
						t.Commit();
					}
					UpdateDesignTimeHtml();
				}
				else
				{
					throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Can't find child tab '{0}'", value));
				}
			}
		}

        private JQueryTabView TabView
		{
			get
			{
				return _tabView;
			}
		}

		/// <summary>
		/// Returning true makes the designer render from a preview copy of the control.
		/// </summary>
		protected override bool UsePreviewControl
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Smart-tag list with one item, "Add/Remove Tabs", which is bound by method name to
		/// StartTabCollectionEditor and also offered as a designer verb.
		/// </summary>
		private class JQueryTabViewDesignerActionList : DesignerActionList
		{
			private JQueryTabViewDesigner _designer;

			public JQueryTabViewDesigner Designer
			{
				get
				{
					return _designer;
				}
			}


			public JQueryTabViewDesignerActionList(JQueryTabViewDesigner designer)
				: base(designer.Component)
			{
				_designer = designer;
			}

			public override DesignerActionItemCollection GetSortedActionItems()
			{
				DesignerActionItemCollection actionItems = new DesignerActionItemCollection();

				DesignerActionMethodItem editTabsItem = new DesignerActionMethodItem(this, "StartTabCollectionEditor", "Add/Remove Tabs", true);
				actionItems.Add(editTabsItem);
				return actionItems;
			}

			public void StartTabCollectionEditor()
			{
				// Exceptions from the editor are shown in a message box instead of leaving the
				// smart-tag call; the two wrappers below trace and rethrow instead.
				try
				{
					_designer.StartTabCollectionEditor();
				}
				catch (Exception e)
				{
					MessageBox.Show(e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			public void OnAddTab()
			{
				try
				{
					_designer.OnAddTab();
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
					throw;
				}
			}

			public void OnRemoveTab()
			{
				try
				{
					_designer.OnRemoveTab();
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
					throw;
				}
			}
		}
	}
}
