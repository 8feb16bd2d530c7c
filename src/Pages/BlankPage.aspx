<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.Pages.BlankPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
