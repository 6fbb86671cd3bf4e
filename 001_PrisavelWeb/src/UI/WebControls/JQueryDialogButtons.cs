using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    public enum JQueryDialogButtons
    {
        /// <summary>
        /// Must stay first: an unset DialogButtons reads as 0, which is OK.
        /// </summary>
        OK,
        OKCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel
    }
}
