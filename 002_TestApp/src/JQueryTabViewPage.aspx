<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JQueryTabViewPage.aspx.cs" Inherits="TestApp.JQueryTabViewPage" %>
<%@ Register Assembly="Prisavel.Web" Namespace="Prisavel.Web.UI.WebControls" TagPrefix="pw" %>
<!DOCTYPE html>
<html>
<head>
    <title>JQueryTabView</title>
    <link rel="stylesheet" href="themes/base/jquery-ui.css" />
    <script type="text/javascript">
        // A tab's client handler; each pick is written under the tab views.
        function onTab3Selected(event, ui) { document.getElementById('events').innerHTML += 'Tab 3 selected<br />'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <pw:JQueryTabView ID="JQueryTabView1" runat="server">
            <pw:JQueryTab runat="server" Name="Tab 1">
                <ContentTemplate>
                    <asp:Panel ID="Panel1" runat="server">Panel 1 of the first view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab runat="server" Name="Tab 2">
                <ContentTemplate>
                    <asp:Panel ID="Panel2" runat="server">Panel 2 of the first view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab runat="server" Name="Tab 3">
                <ContentTemplate>
                    <asp:Panel ID="Panel3" runat="server">Panel 3 of the first view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab runat="server" Name="Tab 4">
                <ContentTemplate>
                    <asp:Panel ID="Panel4" runat="server">Panel 4 of the first view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab runat="server" Name="Tab 5">
                <ContentTemplate>
                    <asp:Panel ID="Panel5" runat="server">Panel 5 of the first view.</asp:Panel>
                    <asp:Button ID="Button1" runat="server" Text="Post Back" />
                </ContentTemplate>
            </pw:JQueryTab>
        </pw:JQueryTabView>
        <pw:JQueryTabView ID="JQueryTabView2" runat="server">
            <pw:JQueryTab ID="JQueryTab1" runat="server" Name="Tab 1">
                <ContentTemplate>
                    <asp:Panel ID="Panel6" runat="server">Panel 6 of the second view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab ID="JQueryTab2" runat="server" Name="Tab 2">
                <ContentTemplate>
                    <asp:Panel ID="Panel7" runat="server">Panel 7 of the second view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab ID="JQueryTab3" runat="server" Name="Tab 3" OnClientTabSelected="onTab3Selected">
                <ContentTemplate>
                    <asp:Panel ID="Panel8" runat="server">Panel 8 of the second view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab ID="JQueryTab4" runat="server" Name="Tab 4">
                <ContentTemplate>
                    <asp:Panel ID="Panel9" runat="server">Panel 9 of the second view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
            <pw:JQueryTab ID="JQueryTab5" runat="server" Name="Tab 5">
                <ContentTemplate>
                    <asp:Panel ID="Panel10" runat="server">Panel 10 of the second view.</asp:Panel>
                </ContentTemplate>
            </pw:JQueryTab>
        </pw:JQueryTabView>
        <p id="events"></p>
    </form>
</body>
</html>
