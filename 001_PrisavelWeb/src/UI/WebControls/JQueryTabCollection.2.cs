using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Prisavel.Web.UI.WebControls
{
    /// <summary>
    /// List of tabs. The indexer setter and Remove dispose the tab they take out; Clear and
    /// RemoveAt do not.
    /// </summary>
    [ParseChildren(true, "Tabs")]
    public sealed class JQueryTabCollection : IList<JQueryTab>
    {
        private List<JQueryTab> _list;
        public JQueryTabCollection()
        {
            _list = new List<JQueryTab>();
        }
        #region IList<JQueryTab> Members

        public int IndexOf(JQueryTab item)
        {
            return _list.IndexOf(item);
        }

        public void Insert(int index, JQueryTab item)
        {
            _list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }
        /// <summary>
        /// Raised only by Add, with the added tab as sender; Insert does not raise it.
        /// </summary>
        public event EventHandler TabAdded;

        public JQueryTab this[int index]
        {
            get
            {
                return _list[index];
            }
            // The replaced tab is disposed after the swap. Assigning the same tab again disposes
            // the tab that stays in the list.
            set
            {
                JQueryTab item = _list[index];
                _list[index] = value;
                item.Dispose();
            }
        }

        #endregion

        #region ICollection<JQueryTab> Members

        public void Add(JQueryTab item)
        {
            _list.Add(item);

            if (TabAdded != null)
            {
                TabAdded(item, new EventArgs());
            }
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(JQueryTab item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(JQueryTab[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(JQueryTab item)
        {
            bool result = _list.Remove(item);

            // Dispose runs only when the tab was actually found and removed.
            if (result)
            {
                item.Dispose();
                return result;
            }
            return result;
        }

        #endregion

        #region IEnumerable<JQueryTab> Members

        public IEnumerator<JQueryTab> GetEnumerator()
        {
            foreach (JQueryTab tab in _list)
            {
                yield return tab;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (JQueryTab tab in _list)
            {
                yield return tab;
            }
        }

        #endregion
    }
}
