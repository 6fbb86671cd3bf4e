/*
 * The ways a date picker can be shown or opened.
 */
using System.Web;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    public enum DatePickerDisplayModes
    {
        Button,
        ImageButton,
        AutoPopup,
        Inline
    }
}
