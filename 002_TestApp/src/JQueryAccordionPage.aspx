<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JQueryAccordionPage.aspx.cs" Inherits="TestApp.JQueryAccordionPage" %>
<%@ Register Assembly="Prisavel.Web" Namespace="Prisavel.Web.UI.WebControls" TagPrefix="pw" %>
<!DOCTYPE html>
<html>
<head>
    <title>JQueryAccordion</title>
    <link rel="stylesheet" href="themes/base/jquery-ui.css" />
    <script type="text/javascript">
        // The accordion's client handlers; each change is written under the accordion.
        function showEvent(text) { document.getElementById('events').innerHTML += text + '<br />'; }
        function onSectionChanged(event, ui) { showEvent('Opened: ' + jQuery.trim(ui.newHeader.text())); }
        function onSection3Selected(event, ui) { showEvent('Section 3 selected'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <pw:JQueryAccordion ID="JQueryAccordion1" runat="server" Width="400" SelectionMode="DblClick" Collapsible="true"
            OnClientActiveSectionChanged="onSectionChanged">
            <Sections>
                <pw:JQueryAccordionSection ID="JQueryAccordionSection1" runat="server" Name="Section 1">
                    <ContentTemplate>The first section.</ContentTemplate>
                </pw:JQueryAccordionSection>
                <pw:JQueryAccordionSection ID="JQueryAccordionSection2" runat="server" Name="Section 2">
                    <ContentTemplate>The second section.</ContentTemplate>
                </pw:JQueryAccordionSection>
                <pw:JQueryAccordionSection ID="JQueryAccordionSection3" runat="server" Name="Section 3" OnClientSectionSelected="onSection3Selected">
                    <ContentTemplate>
                        <asp:Button ID="Button1" runat="server" Text="Post Back" />
                    </ContentTemplate>
                </pw:JQueryAccordionSection>
                <pw:JQueryAccordionSection ID="JQueryAccordionSection4" runat="server" Name="Section 4">
                    <ContentTemplate>The fourth section.</ContentTemplate>
                </pw:JQueryAccordionSection>
                <pw:JQueryAccordionSection ID="JQueryAccordionSection5" runat="server" Name="Section 5">
                    <ContentTemplate>The fifth section.</ContentTemplate>
                </pw:JQueryAccordionSection>
            </Sections>
        </pw:JQueryAccordion>
        <p id="events"></p>
    </form>
</body>
</html>
