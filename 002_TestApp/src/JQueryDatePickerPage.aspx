<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JQueryDatePickerPage.aspx.cs" Inherits="TestApp.JQueryDatePickerPage" %>
<%@ Register Assembly="Prisavel.Web" Namespace="Prisavel.Web.UI.WebControls" TagPrefix="pw" %>
<!DOCTYPE html>
<html>
<head>
    <title>JQueryDatePicker</title>
    <link rel="stylesheet" href="themes/base/jquery-ui.css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="ddlDisplayType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDisplayType_SelectedIndexChanged">
            <asp:ListItem>Button</asp:ListItem>
            <asp:ListItem>ImageButton</asp:ListItem>
            <asp:ListItem>AutoPopup</asp:ListItem>
            <asp:ListItem>Inline</asp:ListItem>
        </asp:DropDownList>
        <p>
            <pw:JQueryDatePicker ID="JQueryDatePicker1" runat="server" />
        </p>
        <p>
            <asp:Button ID="btnReadValue" runat="server" Text="Read Value" OnClick="btnReadValue_Click" />
            <asp:Label ID="lblDateValue" runat="server" />
        </p>
    </form>
</body>
</html>
