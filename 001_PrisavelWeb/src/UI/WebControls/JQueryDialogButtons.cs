using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    public enum JQueryDialogButtons
    {
        /// <summary>
        /// What an unset DialogButtons reads as.
        /// </summary>
        OK,
        OKCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel
    }
}
