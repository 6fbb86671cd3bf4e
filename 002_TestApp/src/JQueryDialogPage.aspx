<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JQueryDialogPage.aspx.cs" Inherits="TestApp.JQueryDialogPage" %>
<%@ Register Assembly="Prisavel.Web" Namespace="Prisavel.Web.UI.WebControls" TagPrefix="pw" %>
<!DOCTYPE html>
<html>
<head>
    <title>JQueryDialog</title>
    <link rel="stylesheet" href="themes/base/jquery-ui.css" />
</head>
<body>
    <form id="form1" runat="server">
        <pw:JQueryDialog ID="JQueryDialog1" runat="server" AutoOpen="true" Title="Pick a Date" DialogButtons="OKCancel">
            <pw:JQueryDatePicker ID="JQueryDatePicker1" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="Perform a Postback" OnClick="Button2_Click1" />
        </pw:JQueryDialog>
    </form>
</body>
</html>
