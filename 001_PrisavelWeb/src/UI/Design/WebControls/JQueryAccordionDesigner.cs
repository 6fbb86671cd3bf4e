using System.Web.UI.Design;

namespace Prisavel.Web.UI.Design.WebControls
{
    /// <summary>
    /// Design-time support for JQueryAccordion; the sections are edited through the Sections
    /// collection editor, so the base designer's rendering is enough.
    /// </summary>
    public class JQueryAccordionDesigner : ControlDesigner
    {
    }
}
