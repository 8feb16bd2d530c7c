<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>PraOnde</title>
    <script type="text/javascript" src="Scripts/praonde.js"></script>
    <style type="text/css">
        body { margin: 0; font-family: Arial, Helvetica, sans-serif; }
        #labProjectTitle { display: block; padding: 6px 8px; font-size: 1.4em; font-weight: bold; }
        #mnuMainMenu, #tbMain { padding: 4px 8px; background: #eef2f6; border-bottom: 1px solid #ccd; }
        #IFrame1 { display: block; width: 100%; min-height: 400px; border: none; }
    </style>
</head>
<body>
<form id="Form1" runat="server">
<telerik:RadAjaxPanel ID="ajxMainAjaxPanel" runat="server">
    <asp:Label ID="labProjectTitle" runat="server" Text="PraOnde" />
    <telerik:RadMenu ID="mnuMainMenu" runat="server">
      <Items>
        <telerik:RadMenuItem ID="MenuItem29" Text="Cadastros">
          <Items>
            <telerik:RadMenuItem ID="MenuItem31" Text="Baile" NavigateUrl="DataPages/Menu_Baile.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem32" Text="Balada" NavigateUrl="DataPages/Menu_Balada.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem33" Text="Beleza" NavigateUrl="DataPages/Menu_Beleza.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem34" Text="Comida" NavigateUrl="DataPages/Menu_Comida.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem35" Text="Esporte" NavigateUrl="DataPages/Menu_Esporte.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem36" Text="Feira" NavigateUrl="DataPages/Menu_Feira.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem37" Text="Passeio" NavigateUrl="DataPages/Menu_Passeio.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem38" Text="Samba" NavigateUrl="DataPages/Menu_Samba.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem39" Text="Show" NavigateUrl="DataPages/Menu_Show.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem40" Text="Teatro" NavigateUrl="DataPages/Menu_Teatro.aspx" Target="IFrame1" />
            <telerik:RadMenuItem ID="MenuItem41" Text="Tipo de Evento" NavigateUrl="DataPages/Tipo_Evento.aspx" Target="IFrame1" />
          </Items>
        </telerik:RadMenuItem>
        <telerik:RadMenuItem ID="MenuItem1" Text="Sistema">
          <Items>
            <telerik:RadMenuItem ID="MenuItem17" Text="Logoff" NavigateUrl="javascript:Logoff();" />
          </Items>
        </telerik:RadMenuItem>
      </Items>
    </telerik:RadMenu>
    <telerik:RadToolBar ID="tbMain" runat="server" OnClientButtonClicking="OnToolbarClick">
      <Items>
        <telerik:RadToolBarButton ID="Button1" Text="Primeiro" CommandName="First" />
        <telerik:RadToolBarButton ID="Button2" Text="Anterior" CommandName="Previous" />
        <telerik:RadToolBarButton ID="Button3" Text="Próximo" CommandName="Next" />
        <telerik:RadToolBarButton ID="Button4" Text="Último" CommandName="Last" />
        <telerik:RadToolBarButton ID="Button5" Text="Novo" CommandName="New" />
        <telerik:RadToolBarButton ID="Button6" Text="Editar" CommandName="Edit" />
        <telerik:RadToolBarButton ID="Button7" Text="Salvar" CommandName="Save" />
        <telerik:RadToolBarButton ID="Button8" Text="Cancelar" CommandName="Cancel" />
        <telerik:RadToolBarButton ID="Button9" Text="Excluir" CommandName="Remove" />
        <telerik:RadToolBarButton ID="Button10" Text="Sair" CommandName="Logoff" />
      </Items>
    </telerik:RadToolBar>
    <iframe id="IFrame1" name="IFrame1" src="Pages/BlankPage.aspx" onload="resizeIframe();"></iframe>
</telerik:RadAjaxPanel>
</form>
</body>
</html>
