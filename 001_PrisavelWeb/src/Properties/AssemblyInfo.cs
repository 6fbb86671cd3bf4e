using System.Web.UI;

// WebResource.axd serves an embedded resource only when it is declared here.
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_132_DEBUG, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_CORE, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_DRAGGABLE, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_RESIZABLE, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_SLIDER, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_DIALOG, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_EXT_DIALOG, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_ACCORDION, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_EXT_ACCORDION, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_TABS, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.JQUERY_JAVASCRIPT_UI_DATEPICKER, "text/javascript")]
[assembly: WebResource(Prisavel.Web.WebResources.IMAGE_DATEPICKER, "image/gif")]
