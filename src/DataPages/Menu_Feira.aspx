<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.Menu_Feira" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Feira</title>
    <script type="text/javascript" src="../Scripts/praonde.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
    <h2><asp:Label ID="labModuleTitle" runat="server" Text="Feira" /></h2>
    <div id="Div1" runat="server">
        <p><telerik:RadLabel ID="Label1" runat="server" Text="Código" /><br />
            <telerik:RadTextBox ID="RadTextBox1" runat="server" ReadOnly="true" /></p>
        <p><telerik:RadLabel ID="Label2" runat="server" Text="Título" /><br />
            <telerik:RadTextBox ID="RadTextBox2" runat="server" /></p>
        <p><telerik:RadLabel ID="Label3" runat="server" Text="Foto" /><br />
            <comp:GMultiMedia ID="GMultiMedia1" runat="server" SessionKey="fttitulo27302" /></p>
    </div>
    <p><asp:Label ID="labError" runat="server" CssClass="error" ForeColor="Red" /></p>
</telerik:RadAjaxPanel>
<telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
</form>
</body>
</html>
