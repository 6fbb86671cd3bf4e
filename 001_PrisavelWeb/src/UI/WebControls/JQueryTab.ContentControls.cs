/*
 * Gives the tab its own ControlCollection for content controls, created on first read and held
 * apart from the tab's Controls collection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
namespace Prisavel.Web.UI.WebControls
{
    [DefaultProperty("Name"), DefaultEvent("")]
    public partial class JQueryTab : Control, INamingContainer
    {
        private ControlCollection _controls;
        [PersistenceMode(PersistenceMode.EncodedInnerDefaultProperty)]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public ControlCollection ContentControls
        {
            get
            {
                if (_controls == null)
                {
                    // The tab is passed as the collection's owner, and nothing is allocated until
                    // the property is first read.
                    _controls = new ControlCollection(this);
                }
                return _controls;
            }
        }
    }
}
