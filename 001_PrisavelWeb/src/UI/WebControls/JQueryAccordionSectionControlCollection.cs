/*
 * A child collection that accepts only JQueryAccordionSection controls and keeps each section's
 * owner in step with membership. Add and AddAt set the owner to the collection's Owner cast to
 * JQueryAccordion, while Remove and RemoveAt set it back to null. Any other control type is
 * rejected with ArgumentException before anything is added.
 */
using System;
using System.Web.UI;
using System.Security.Permissions;

namespace Prisavel.Web.UI.WebControls
{
    public class JQueryAccordionSectionControlCollection : ControlCollection
    {
        public JQueryAccordionSectionControlCollection(Control owner)
            : base(owner)
        { }

        public override void Add(Control child)
        {
            if (!(child is JQueryAccordionSection))
            {
                throw new ArgumentException("JQueryTabCollection can only contain JQueryTab controls.");
            }
            ((JQueryAccordionSection)child).SetOwner((JQueryAccordion)Owner);
            base.Add(child);
        }

        public override void AddAt(int index, Control child)
        {
            if (!(child is JQueryAccordionSection))
            {
                throw new ArgumentException("JQueryTabCollection can only contain JQueryTab controls.");
            }
            ((JQueryAccordionSection)child).SetOwner((JQueryAccordion)Owner);
            base.AddAt(index, child);
        }

        public override void Remove(Control value)
        {
            if (this.Contains(value))
                ((JQueryAccordionSection)value).SetOwner(null);
            base.Remove(value);
        }

        public override void RemoveAt(int index)
        {
            // The typed indexer casts, and an out-of-range index throws here before base.RemoveAt
            // runs.
            JQueryAccordionSection section = this[index];
            if (section != null)
                section.SetOwner(null);
            base.RemoveAt(index);
        }

        public new JQueryAccordionSection this[int index]
        {
            get { return (JQueryAccordionSection)base[index]; }
        }
    }
}
