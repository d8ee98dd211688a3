<%@ Page Language="C#" Inherits="PROJETO.DataPages.MesvigentePage" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Mês vigente</title>
    <script src="../JS/Common.js"></script>
    <script>
        function sweetAlert_SweetAlert1() { alert('Mês livre: ainda não foi aberto.'); }
        function sweetAlert_SweetAlert2() { alert('Mês já utilizado!'); }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h1>Mês vigente</h1>
            <p><telerik:RadLabel ID="labError" runat="server" ForeColor="Red" /></p>
            <p><telerik:RadLabel ID="Label6" runat="server" Text="Mês de referência" />
                <telerik:RadComboBox ID="CBMesReferencia" runat="server" OnItemsRequested="___CBMesReferencia_OnItemsRequested" />
                <telerik:RadLabel ID="Label16" runat="server" Text="Ano" />
                <telerik:RadTextBox ID="txtAno" runat="server" /></p>
            <p><telerik:RadLabel ID="Label20" runat="server" Text="Mês aberto" />
                <telerik:RadTextBox ID="RadTextBox1" runat="server" ReadOnly="true" />
                <telerik:RadLabel ID="Label21" runat="server" Text="Ano aberto" />
                <telerik:RadTextBox ID="RadTextBox2" runat="server" ReadOnly="true" /></p>
            <p><input type="button" value="Salvar" onclick="__doPostBack('MainAjaxPanel','Save')" />
                <telerik:RadButton ID="Button23" runat="server" Text="Lançar contribuição ministerial" OnClick="___Button23_OnClick" />
                <telerik:RadButton ID="Button24" runat="server" Text="Verificar mês" OnClick="___Button24_OnClick" /></p>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" PageSize="10" OnInit="Grid_Init"
                OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="mesReferencia,anoReferencia" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_mesExtensoReferencia" DataField="mesReferencia" HeaderText="Mês" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_anoReferencia" DataField="anoReferencia" HeaderText="Ano" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
