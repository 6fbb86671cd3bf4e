/*
 * A design-time collection editor for accordion sections. It allows one item to be selected at a
 * time, sets the form's title, and offers JQueryAccordionSection as the only type of new item.
 * Each new item is created through its public parameterless constructor, and its type name is
 * written to trace output. Callers need unmanaged-code permission.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection ;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design ;
using System.Windows.Forms.Design;
 
namespace Prisavel.Web.UI.WebControls
{
  #region JQueryAccordionSectionCollectionEditor

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
  public class JQueryAccordionSectionCollectionEditor: System.ComponentModel.Design.CollectionEditor
  {
    public JQueryAccordionSectionCollectionEditor(System.Type type) : base (type)
    {
    }

    protected override bool CanSelectMultipleInstances()
    {
        // False turns off multi-selection in the form's item list.
        return false;
    }

    protected override CollectionForm CreateCollectionForm()
    {
        CollectionForm form = base.CreateCollectionForm();
        form.Text = "Section Collection Editor";
        return form;
    }

    protected override object CreateInstance(System.Type itemType)
    {

        // The type comes from CreateNewItemTypes; with null arguments Activator picks the public
        // parameterless constructor and throws MissingMethodException when the type has none.
        System.Diagnostics.Trace.WriteLine("Creating Type " + itemType.FullName);
        // Create a JQueryAccordionSection as default.
        return Activator.CreateInstance(itemType,
                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, 
                                null,
                                null, 
                                null);
    }

    protected override Type[] CreateNewItemTypes()
    {
        return new Type [] { typeof(JQueryAccordionSection)};
    }
  }
  #endregion
}
