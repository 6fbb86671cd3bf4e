/*
 * A typed list over the owning tab view's TabControls; it stores no items itself, so every read
 * and write goes to the owner's control collection. Adding a tab detaches it from any current
 * owner, turns off its automatic ID and makes this tab view its owner, and removing it clears its
 * owner. The untyped IList members check the item type and then call the typed members. The
 * indexer setter removes the item at an index and inserts the new one there. NotifyTabsChanged
 * runs after each change and has an empty body.
 */
using System;
using System.Collections;

namespace Prisavel.Web.UI.WebControls
{
    public class JQueryTabCollection : IList
    {
        /// <summary>
        /// The tab view whose TabControls hold the items; it is set only by the internal
        /// constructor, and Tabs dereferences it on every call.
        /// </summary>
        JQueryTabView _owner = null;

        internal JQueryTabCollection(JQueryTabView owner)
        {
            _owner = owner;
        }

        public void Add(JQueryTab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }
            // This must come before SetOwner, which overwrites Owner and would lose the tab's
            // previous owner.
            RemoveIfAlreadyExistsInTabs(tab);
            tab.PreventAutoID();
            tab.SetOwner(_owner);

            Tabs.Add(tab);
            NotifyTabsChanged();
        }
        public void AddAt(int index, JQueryTab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }
            // As in Add, the tab is detached from any current owner before insertion.
            RemoveIfAlreadyExistsInTabs(tab);
            tab.PreventAutoID();
            tab.SetOwner(_owner);
            Tabs.AddAt(index, tab);
            NotifyTabsChanged();
        }

        public void Clear()
        {
            // Owners are cleared while the tabs can still be enumerated, before the collection is
            // emptied.
            foreach (JQueryTab tab in Tabs)
                tab.SetOwner(null);
            Tabs.Clear();
            NotifyTabsChanged(); 
        }

        public bool Contains(JQueryTab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }
            return Tabs.Contains(tab);
        }

        public void CopyTo(JQueryTab[] array, int index)
        {
            Tabs.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return Tabs.GetEnumerator();
        }
        private JQueryTab GetTabAndVerify(object value)
        {
            JQueryTab tab = value as JQueryTab;
            if (tab == null)
            {
                // A null value also lands here, so it raises ArgumentException rather than
                // ArgumentNullException.
                throw new ArgumentException("Invalid type. Must be JQueryTab.");
            }
            return tab;
        }

        public int IndexOf(JQueryTab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }
            return Tabs.IndexOf(tab);
        }

        public void Insert(int index, JQueryTab tab)
        {
            AddAt(index, tab);
        }

        internal void NotifyTabsChanged()
        {
        }

        public void Remove(JQueryTab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }
            Tabs.Remove(tab);
            // The owner is cleared after the removal call, whether or not the tab was found.
            tab.SetOwner(null);
            NotifyTabsChanged();
        }

        public void RemoveAt(int index)
        {
            // The tab is read first so that its owner can be cleared before removal.
            JQueryTab tab = Tabs[index];
            if (tab != null)
            {
                tab.SetOwner(null);
            }
            Tabs.RemoveAt(index);
            NotifyTabsChanged();
        }


        private void RemoveIfAlreadyExistsInTabs(JQueryTab tab)
        {
            if (tab.Owner != null)
                tab.Owner.Tabs.Remove(tab);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            Tabs.CopyTo(array, index);
        }

        int IList.Add(object value)
        {
            JQueryTab item = GetTabAndVerify(value);
            Add(item);
            // The index is looked up after Add, for example 2 when two other tabs were present.
            return IndexOf(item);
        }

        bool IList.Contains(object value)
        {
            return Contains(GetTabAndVerify(value));
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(GetTabAndVerify(value));
        }

        void IList.Insert(int index, object value)
        {
            AddAt(index, GetTabAndVerify(value));
        }

        void IList.Remove(object value)
        {
            Remove(GetTabAndVerify(value));
        }
        public int Count { get { return Tabs.Count; } }

        public bool IsReadOnly { get { return Tabs.IsReadOnly; } }

        public bool IsSynchronized { get { return false; } }


        public JQueryTab this[int index]
        {
            get
            {
                return Tabs[index];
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
                return Tabs[index];
            }
            set
            {
                // The type is checked before anything changes; replacing index 0 of [A,B] with C
                // gives [C,B].
                JQueryTab item = GetTabAndVerify(value);
                RemoveAt(index);
                AddAt(index, item);
            }
        }
        private JQueryTabControlCollection Tabs
        {
            get
            {
                // The collection is taken from the owner on every access, not cached.
                return _owner.TabControls;
            }

        }


    }
}
