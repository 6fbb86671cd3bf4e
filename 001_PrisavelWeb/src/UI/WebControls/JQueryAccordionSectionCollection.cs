/*
 * A typed list over the owning accordion's SectionControls; it stores no items itself, so every
 * read and write goes to the owner's control collection. Adding a section detaches it from any
 * current owner, turns off its automatic ID and makes this accordion its owner, and removing it
 * clears its owner. The untyped IList members check the item type and then call the typed members.
 * The indexer setter removes the item at an index and inserts the new one there.
 * NotifySectionsChanged is called after each change and has an empty body.
 */
using System;
using System.Collections;

namespace Prisavel.Web.UI.WebControls
{
    public class JQueryAccordionSectionCollection : IList
    {
        /// <summary>
        /// The accordion whose SectionControls hold the items; it is set only by the internal
        /// constructor, and Sections dereferences it on every call.
        /// </summary>
        JQueryAccordion _owner = null;

        internal JQueryAccordionSectionCollection(JQueryAccordion owner)
        {
            _owner = owner;
        }

        public void Add(JQueryAccordionSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException("section");
            }
            // This must run before SetOwner below, because SetOwner overwrites Owner and the old
            // owner could no longer be found.
            RemoveIfAlreadyExistsInSections(section);
            section.PreventAutoID();
            section.SetOwner(_owner);

            Sections.Add(section);
            NotifySectionsChanged();
        }
        public void AddAt(int index, JQueryAccordionSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException("section");
            }
            // The section is detached from any current owner before insertion, as in Add.
            RemoveIfAlreadyExistsInSections(section);
            section.PreventAutoID();
            section.SetOwner(_owner);
            Sections.AddAt(index, section);
            NotifySectionsChanged();
        }

        public void Clear()
        {
            // Owners are cleared while the sections can still be enumerated, before the collection
            // is emptied.
            foreach (JQueryAccordionSection section in Sections)
                section.SetOwner(null);
            Sections.Clear();
            NotifySectionsChanged(); 
        }

        public bool Contains(JQueryAccordionSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException("section");
            }
            return Sections.Contains(section);
        }

        public void CopyTo(JQueryAccordionSection[] array, int index)
        {
            Sections.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return Sections.GetEnumerator();
        }
        
        private JQueryAccordionSection GetSectionAndVerify(object value)
        {
            JQueryAccordionSection section = value as JQueryAccordionSection;
            if (section == null)
            {
                // A null value also ends up here, so it raises ArgumentException, not
                // ArgumentNullException.
                throw new ArgumentException("Invalid type. Must be JQueryAccordionSection.");
            }
            return section;
        }

        public int IndexOf(JQueryAccordionSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException("section");
            }
            return Sections.IndexOf(section);
        }

        public void Insert(int index, JQueryAccordionSection section)
        {
            AddAt(index, section);
        }

        internal void NotifySectionsChanged()
        {
        }

        public void Remove(JQueryAccordionSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException("section");
            }
            Sections.Remove(section);
            // The owner is cleared after the removal call, whether or not the section was found.
            section.SetOwner(null);
            NotifySectionsChanged();
        }

        public void RemoveAt(int index)
        {
            // The section is read before removal so that its owner can be cleared.
            JQueryAccordionSection section = Sections[index];
            if (section != null)
            {
                section.SetOwner(null);
            }
            Sections.RemoveAt(index);
            NotifySectionsChanged();
        }


        private void RemoveIfAlreadyExistsInSections(JQueryAccordionSection section)
        {
            if (section.Owner != null)
                section.Owner.Sections.Remove(section);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            Sections.CopyTo(array, index);
        }

        int IList.Add(object value)
        {
            JQueryAccordionSection item = GetSectionAndVerify(value);
            Add(item);
            // The position is looked up after Add, for example 3 when three other sections were
            // present.
            return IndexOf(item);
        }

        bool IList.Contains(object value)
        {
            return Contains(GetSectionAndVerify(value));
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(GetSectionAndVerify(value));
        }

        void IList.Insert(int index, object value)
        {
            AddAt(index, GetSectionAndVerify(value));
        }

        void IList.Remove(object value)
        {
            Remove(GetSectionAndVerify(value));
        }
        public int Count { get { return Sections.Count; } }

        public bool IsReadOnly { get { return Sections.IsReadOnly; } }

        public bool IsSynchronized { get { return false; } }


        public JQueryAccordionSection this[int index]
        {
            get
            {
                return Sections[index];
            }
        }

        public object SyncRoot { get { return this; } }

        private bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        bool System.Collections.IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return Sections[index];
            }
            set
            {
                // The type is checked first, so a bad value leaves the list unchanged; replacing
                // index 1 of [A,B,C] with D gives [A,D,C].
                JQueryAccordionSection item = GetSectionAndVerify(value);
                RemoveAt(index);
                AddAt(index, item);
            }
        }
        private JQueryAccordionSectionControlCollection Sections
        {
            get
            {
                // The collection is taken from the owner on every access, not cached.
                return _owner.SectionControls;
            }

        }


    }
}
