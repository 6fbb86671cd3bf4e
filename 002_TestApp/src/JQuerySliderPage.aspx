<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JQuerySliderPage.aspx.cs" Inherits="TestApp.JQuerySliderPage" %>
<%@ Register Assembly="Prisavel.Web" Namespace="Prisavel.Web.UI.WebControls" TagPrefix="pw" %>
<!DOCTYPE html>
<html>
<head>
    <title>JQuerySlider</title>
    <link rel="stylesheet" href="themes/base/jquery-ui.css" />
    <style type="text/css">.slider { margin: 1em; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <pw:JQuerySlider ID="JQuerySlider1" runat="server" CssClass="slider" />
        <p>
            <asp:Button ID="btnReadValue" runat="server" Text="Read Value" OnClick="btnReadValue_Click" />
            <asp:Label ID="lblValue" runat="server" />
        </p>
    </form>
</body>
</html>
