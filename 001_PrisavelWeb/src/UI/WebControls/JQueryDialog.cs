/*
 * A Panel rendered as a client-side jQuery dialog: the contents sit inside a paragraph, and Title
 * goes out as the title attribute. At pre-render a startup script builds the dialog, with the
 * button set chosen by DialogButtons. Open state survives postbacks through a hidden field: client
 * handlers write 'true' on dialogopen and 'false' on dialogclose. OnInit reads the field back into
 * _dialogOpenOnPostback, and OnPreRender writes it out again and reopens the dialog if it was
 * open. The other settings live in ViewState, and the getters supply the defaults.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;

namespace Prisavel.Web.UI.WebControls
{
    [AspNetHostingPermissionAttribute(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermissionAttribute(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [PersistChildren(true)]
    [ParseChildren(false)]
    [Designer("System.Web.UI.Design.WebControls.PanelContainerDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [ToolboxData("<{0}:JQueryDialog runat=\"server\" ></{0}:JQueryDialog>")]
    public class JQueryDialog : Panel
    {
        /// <summary>
        /// Open state read from the posted hidden field; it stays false on a first request.
        /// </summary>
        bool _dialogOpenOnPostback = false;
        
        public JQueryDialog(){ }

        [Browsable(false)]
        public string ClientJQueryControlId { get { EnsureID(); return "jq" + ClientID; } }
        [Browsable(false)]
        public string ClientDialogOpenOnPostbackControlId { get { return ClientJQueryControlId + "_DialogOpen"; } }
        [Browsable(false)]
        public bool DialogOpenOnPostback { get { return _dialogOpenOnPostback; } }

        [DefaultValue("")]
        [Category("Appearance")]
        public string Title
        {
            // An unset title reads as "Dialog".
            get { return (ViewState["DialogTitle"] != null ? ViewState["DialogTitle"].ToString() : "Dialog"); }
            set { ViewState["DialogTitle"] = value; }
        }

        [DefaultValue("")]
        [Category("Behavior")]
        public JQueryDialogButtons DialogButtons
        {
            // An unset value reads as OK, which shows a single OK button.
            get { return ViewState["DialogButtons"] != null ? (JQueryDialogButtons)ViewState["DialogButtons"] : JQueryDialogButtons.OK; }
            set { ViewState["DialogButtons"] = value; }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public bool AutoOpen
        {
            get { return ViewState["AutoOpen"] != null ? (bool)ViewState["AutoOpen"] : false; }
            set { ViewState["AutoOpen"] = value; }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public bool IsModal
        {
            // Modal unless it is set to false.
            get { return ViewState["IsModal"] != null ? (bool)ViewState["IsModal"] : true; }
            set { ViewState["IsModal"] = value; }
        }

        [DefaultValue("")]
        [Category("Behavior")]
        public bool UseBgiFrame
        {
            get { return ViewState["UseBgiFrame"] != null ? (bool)ViewState["UseBgiFrame"] : true; }
            set { ViewState["UseBgiFrame"] = value; }
        }

        [DefaultValue("")]
        [Category("Behavior")]
        public string OnClientDialogClosedCallback
        {
            // Emitted verbatim as the argument to the 'setCloseCallback' dialog call; empty means
            // that call is not written.
            get { return ViewState["OnClientDialogClosedCallback"] != null ? ViewState["OnClientDialogClosedCallback"].ToString() : "" ; }
            set { ViewState["OnClientDialogClosedCallback"] = value; }
        }

        [DefaultValue("")]
        [Category("Behavior")]
        public string OnClientValidateDialog
        {
            // Name of a client function that is called before any button closes the dialog; empty
            // skips the check.
            get { return ViewState["OnClientValidateDialog"] != null ? ViewState["OnClientValidateDialog"].ToString() : ""; }
            set { ViewState["OnClientValidateDialog"] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureID();
            Page.RegisterRequiresControlState(this);
            ClientScriptProxy clientScript = ClientScriptProxy.Current;
            JQueryUtil.RegisterRequiredResources(clientScript, this);
            clientScript.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_DIALOG, false);
            clientScript.RegisterClientScriptInclude(this, WebResources.JQUERY_JAVASCRIPT_UI_EXT_DIALOG, false);
            if (Page.IsPostBack)
            {
                // On postback the hidden field is posted as "true" or "false", in either case; a
                // missing field or any other value reads as closed.
                bool.TryParse(Page.Request.Form[ClientDialogOpenOnPostbackControlId], out _dialogOpenOnPostback);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptProxy clientScript = ClientScriptProxy.Current;
            // Only the button sets that include Cancel allow closing with Escape, because this
            // value feeds closeOnEscape.
            bool canClose = (DialogButtons == JQueryDialogButtons.OKCancel || DialogButtons == JQueryDialogButtons.RetryCancel ||
                DialogButtons == JQueryDialogButtons.YesNoCancel);
            // Written lowercase ("true"/"false") so that bool.TryParse in the next request's
            // OnInit reads it back.
            clientScript.RegisterHiddenField(this, ClientDialogOpenOnPostbackControlId, _dialogOpenOnPostback.ToString().ToLower());
            StringBuilder sbStartup = new StringBuilder();
            // Global variables named from ClientID, so each dialog on a page gets its own wrapper
            // and hidden-field reference.
            sbStartup.Append("var ");
            sbStartup.Append(ClientJQueryControlId);
            sbStartup.Append(" = jQuery('#");
            sbStartup.Append(ClientID);
            sbStartup.AppendLine("');");

            sbStartup.Append("var ");
            sbStartup.Append(ClientDialogOpenOnPostbackControlId);
            sbStartup.Append(" = document.getElementById('");
            sbStartup.Append(ClientDialogOpenOnPostbackControlId);
            sbStartup.AppendLine("');");
            
            // Setup waits for the window load event, through a function named "Init_" plus the
            // wrapper name.
            sbStartup.Append("$(window).bind('load', ");
            sbStartup.Append("Init_");
            sbStartup.Append(ClientJQueryControlId);
            sbStartup.AppendLine(");");
            sbStartup.Append("function Init_");
            sbStartup.Append(ClientJQueryControlId);
            sbStartup.AppendLine("(){");
            sbStartup.Append(ClientJQueryControlId);
            sbStartup.Append(".dialog({bgiframe: ");
            sbStartup.AppendLine(UseBgiFrame.ToString().ToLower());
            // autoOpen is always false; opening happens explicitly at the end of the init
            // function, so postback state can decide.
            sbStartup.AppendLine(", autoOpen : false");
            sbStartup.Append(", modal : ");
            sbStartup.AppendLine(IsModal.ToString().ToLower());
            sbStartup.Append(", closeOnEscape : ");
            sbStartup.AppendLine(canClose.ToString().ToLower());
            sbStartup.AppendLine(", buttons : { ");
            // Buttons are added in a fixed order: YesNoCancel gives Cancel, No, Yes, and
            // AbortRetryIgnore gives Ignore, Retry, Abort.
            StringBuilder sbButtons = new StringBuilder();
            if (DialogButtons == JQueryDialogButtons.OKCancel || DialogButtons == JQueryDialogButtons.RetryCancel ||
                DialogButtons == JQueryDialogButtons.YesNoCancel)
            {
                AppendButton(sbButtons, "Cancel", "Cancel");
            }

            if (DialogButtons == JQueryDialogButtons.AbortRetryIgnore || DialogButtons == JQueryDialogButtons.RetryCancel)
            {
                if(DialogButtons == JQueryDialogButtons.AbortRetryIgnore)
                {
                    AppendButton(sbButtons, "Ignore", "Ignore");
                }
                AppendButton(sbButtons, "Retry", "Retry");
                if (DialogButtons == JQueryDialogButtons.AbortRetryIgnore)
                {
                    AppendButton(sbButtons, "Abort", "Abort");
                }
            }

            if (DialogButtons == JQueryDialogButtons.YesNo || DialogButtons == JQueryDialogButtons.YesNoCancel)
            {
                AppendButton(sbButtons, "No", "No");
                AppendButton(sbButtons, "Yes", "Yes");
            }

            if (DialogButtons == JQueryDialogButtons.OKCancel|| DialogButtons == JQueryDialogButtons.OK)
            {
                AppendButton(sbButtons, "OK", "OK");
            }

            // Closes the buttons object, the options object and the dialog call together.
            sbButtons.AppendLine("}});");
            sbStartup.Append(sbButtons.ToString());
            
            sbStartup.Append(ClientJQueryControlId);
            // The open and close handlers keep the hidden field matching the visible state, so the
            // next postback posts the real state.
            sbStartup.AppendLine(".bind('dialogopen', function (event, ui){");
            sbStartup.Append(ClientDialogOpenOnPostbackControlId);
            sbStartup.AppendLine(".value = 'true';");
            sbStartup.AppendLine("});");
            
            sbStartup.Append(ClientJQueryControlId);
            sbStartup.AppendLine(".bind('dialogclose', function (event, ui){");
            sbStartup.Append(ClientDialogOpenOnPostbackControlId);
            sbStartup.AppendLine(".value = 'false';");
            sbStartup.AppendLine("});");
            if (!string.IsNullOrEmpty(OnClientDialogClosedCallback))
            {
                sbStartup.Append(ClientJQueryControlId);
                sbStartup.Append(".dialog('setCloseCallback',");
                sbStartup.Append(OnClientDialogClosedCallback);
                sbStartup.AppendLine(");");
            }

            // AutoOpen counts only on the first request; after a postback the dialog reopens only
            // if the posted field said it was open. So if a user closes an AutoOpen dialog and
            // posts back, it stays closed.
            if ((AutoOpen && !Page.IsPostBack) || _dialogOpenOnPostback)
            {
                sbStartup.Append(ClientJQueryControlId);
                sbStartup.AppendLine(".dialog('open');");
            }
            sbStartup.AppendLine("}");
            // The key includes ClientID, which allows one startup block per dialog; the final true
            // makes the registrar wrap the code in script tags.
            clientScript.RegisterStartupScript(Page, typeof(WebResources), "_jsStartup__" + ClientID, sbStartup.ToString(), true);
            base.OnPreRender(e);
        }

        /// <summary>
        /// Writes one "Label : function(event){...}" entry in which the label is also the object
        /// key; result names the member of the client DialogResult that is passed to the validator
        /// and to close.
        /// </summary>
        void AppendButton(StringBuilder sbButtons, string button, string result)
        {
            // The comma goes in only before entries after the first, so the object literal never
            // starts with one.
            if (sbButtons.Length > 0) sbButtons.Append(", ");
            
            sbButtons.Append(button);
            sbButtons.AppendLine(" : function(event) { ");
            
            if (!string.IsNullOrEmpty(OnClientValidateDialog))
            {
                sbButtons.Append("var valResult = ");
                sbButtons.Append(OnClientValidateDialog);
                sbButtons.Append("(event, ");
                sbButtons.Append(ClientJQueryControlId);
                sbButtons.Append(", DialogResult.");
                sbButtons.Append(result);
                sbButtons.AppendLine(");");
                // Loose equality means a validator returning undefined, null or false keeps the
                // dialog open; any other value lets it close.
                sbButtons.AppendLine("if(valResult == null || valResult == false)");
                sbButtons.AppendLine("  return; ");
            }

            sbButtons.Append(ClientJQueryControlId);
            sbButtons.Append(".dialog('close', null, DialogResult.");
            sbButtons.Append(result);
            sbButtons.AppendLine("); }");
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // The client dialog takes its caption from this title attribute.
            writer.AddAttribute(HtmlTextWriterAttribute.Title, Title);
        }
        
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The child content is wrapped in a p element inside the panel's own tag.
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            base.RenderContents(writer);
            writer.RenderEndTag();
        }
    }
}
