/*
 * A child collection that accepts only JQueryTab controls and ties each tab to the owning
 * JQueryTabView while it is a member. Adding or inserting sets the tab's owner to the collection's
 * Owner, and removing sets it to null. Any other type throws ArgumentException before the base
 * collection changes. The indexer returns children already cast to JQueryTab.
 */
using System;
using System.Web.UI;
using System.Security.Permissions;

namespace Prisavel.Web.UI.WebControls
{
    public class JQueryTabControlCollection : ControlCollection
    {
        public JQueryTabControlCollection(Control owner) : base(owner) { }

        public override void Add(Control child)
        {
            if (!(child is JQueryTab))
            {
                throw new ArgumentException("JQueryTabCollection can only contain JQueryTab controls.");
            }
            ((JQueryTab)child).SetOwner((JQueryTabView)Owner);
            base.Add(child);
        }

        public override void AddAt(int index, Control child)
        {
            if (!(child is JQueryTab))
            {
                throw new ArgumentException("JQueryTabCollection can only contain JQueryTab controls.");
            }
            ((JQueryTab)child).SetOwner((JQueryTabView)Owner);
            base.AddAt(index, child);
        }

        public override void Remove(Control value)
        {
            // A control that isn't in the collection keeps its owner, since SetOwner(null) runs
            // only for members.
            if (this.Contains(value))
                ((JQueryTab)value).SetOwner(null);
            base.Remove(value);
        }

        public override void RemoveAt(int index)
        {
            // The cast through the indexer runs before removal, and an invalid index throws before
            // anything changes.
            JQueryTab jqTab = this[index];
            if (jqTab != null)
                jqTab.SetOwner(null);
            base.RemoveAt(index);
        }

        public new JQueryTab this[int index]
        {
            get { return (JQueryTab)base[index]; }
        }
    }
}
