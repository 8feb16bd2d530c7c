<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.Tipo_Evento" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Tipo de Evento</title>
    <script type="text/javascript" src="../Scripts/praonde.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
    <h2><asp:Label ID="labModuleTitle" runat="server" Text="Tipo de Evento" /></h2>
    <div id="Div1" runat="server">
        <p><telerik:RadLabel ID="Label1" runat="server" Text="Código" /><br />
            <telerik:RadTextBox ID="RadTextBox1" runat="server" ReadOnly="true" /></p>
        <p><telerik:RadLabel ID="Label2" runat="server" Text="Nome" /><br />
            <telerik:RadTextBox ID="RadTextBox2" runat="server" /></p>
    </div>
    <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="True" AllowSorting="True" AllowCustomPaging="True" PageSize="5"
        OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
        OnItemCommand="Grid1_ItemCommand" OnInsertCommand="Grid_InsertCommand" OnUpdateCommand="Grid_UpdateCommand"
        OnDeleteCommand="Grid_DeleteCommand" OnInit="Grid_Init">
      <MasterTableView DataKeyNames="id" CommandItemDisplay="Top">
        <Columns>
          <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
          <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="id" HeaderText="Código" />
          <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="tpevento" HeaderText="Tipo" />
          <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="nomeev" HeaderText="Nome" />
          <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
        </Columns>
      </MasterTableView>
    </telerik:RadGrid>
    <p><asp:Label ID="labError" runat="server" CssClass="error" ForeColor="Red" /></p>
</telerik:RadAjaxPanel>
<telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
</form>
</body>
</html>
