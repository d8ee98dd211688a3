<%@ Page Language="C#" Inherits="PROJETO.DataPages.DataPageRelIDPBAM" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Src="~/Controls/Header_Secretaria.ascx" TagPrefix="uc" TagName="Header_Secretaria" %>
<%@ Register Src="~/Controls/Sidebar_Financeiro.ascx" TagPrefix="uc" TagName="Sidebar_Financeiro" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Fechamentos IDPB-AM</title>
    <script src="../JS/Common.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <uc:Header_Secretaria ID="gvLayoutHeader" runat="server" />
        <uc:Sidebar_Financeiro ID="gvLayoutSidebar" runat="server" />
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Fechamentos mensais</h2>
            <p><telerik:RadLabel ID="labError" runat="server" ForeColor="Red" /></p>
            <p><telerik:RadLabel ID="Label1" runat="server" Text="Igreja" />
                <telerik:RadTextBox ID="TxtCodigo" runat="server" ReadOnly="true" />
                <telerik:RadLabel ID="Label2" runat="server" Text="Ano" />
                <telerik:RadTextBox ID="TxtAno" runat="server" ReadOnly="true" />
                <telerik:RadComboBox ID="ComboBox1" runat="server" OnItemsRequested="___ComboBox1_OnItemsRequested" />
                <telerik:RadButton ID="Button4" runat="server" Text="Pesquisar" OnClick="___Button4_OnClick" /></p>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <fieldset>
                        <legend><telerik:RadLabel ID="Label8" runat="server" /></legend>
                        <telerik:RadCheckBox ID="RadCheckBox1" runat="server" Text="Entregue" Enabled="false" />
                        <telerik:RadLabel ID="Label10" runat="server" />
                        <telerik:RadCheckBox ID="RadCheckBox2" runat="server" Text="Recebido" Enabled="false" />
                        <telerik:RadLabel ID="Label12" runat="server" />
                        <div id="Div2" runat="server"><telerik:RadButton ID="Button1" runat="server" Text="Anexar/Enviar" OnClick="___Button1_OnClick" /></div>
                        <div id="Div3" runat="server">Aguardando recebimento</div>
                        <div id="Div4" runat="server">Recebido</div>
                        <telerik:RadButton ID="Button2" runat="server" Text="Ver arquivos" OnClick="___Button2_OnClick" />
                    </fieldset>
                </ItemTemplate>
            </asp:Repeater>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
