<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Erro</title>
</head>
<body>
    <h2>Erro</h2>
    <p>Código do erro: <span id="errorCode"><%= HttpUtility.HtmlEncode(Convert.ToString(Session["errorCode"])) %></span></p>
    <p>Mensagem: <span id="errorMessage"><%= HttpUtility.HtmlEncode(Convert.ToString(Session["errorMessage"])) %></span></p>
</body>
</html>
