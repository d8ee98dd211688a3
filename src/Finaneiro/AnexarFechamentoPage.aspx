<%@ Page Language="C#" Inherits="PROJETO.DataPages.AnexarFechamentoPage" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="COMPONENTS" Namespace="COMPONENTS" TagPrefix="cc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Anexar fechamento</title>
    <script src="../JS/Common.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2><telerik:RadLabel ID="Label1" runat="server" /></h2>
            <p><telerik:RadLabel ID="labError" runat="server" ForeColor="Red" /></p>
            <p>Mês <telerik:RadTextBox ID="RadTextBox1" runat="server" ReadOnly="true" />
                Ano <telerik:RadTextBox ID="RadTextBox2" runat="server" ReadOnly="true" /></p>
            <p><telerik:RadLabel ID="Label2" runat="server" Text="Relatório de fechamento (PDF)" />
                <cc:GMultiMedia ID="GMultiMedia1" runat="server" SessionHandlerObjectName="anexoRelatorio36461" SaveAsFile="true" EncryptedFile="false" />
                <asp:Image ID="imgFoto" runat="server" Width="48" /></p>
            <div id="Div2" runat="server"><asp:LinkButton ID="Link1" runat="server" Text="Ver relatório enviado" OnClick="___Link1_OnClick" /></div>
            <p><telerik:RadLabel ID="Label3" runat="server" Text="Extrato bancário (OFX)" />
                <cc:GMultiMedia ID="GMultiMedia2" runat="server" SessionHandlerObjectName="anexoOfx36461" SaveAsFile="true" EncryptedFile="false" />
                <asp:Image ID="imgFoto1" runat="server" Width="48" /></p>
            <div id="Div3" runat="server"><asp:LinkButton ID="Link4" runat="server" Text="Ver extrato enviado" OnClick="___Link4_OnClick" /></div>
            <p><telerik:RadLabel ID="Label4" runat="server" Text="Relatórios do mês:" />
                <asp:LinkButton ID="Link5" runat="server" Text="Fechamento de caixa" OnClick="___Link5_OnClick" />
                <asp:LinkButton ID="Link6" runat="server" Text="Relatório contábil" OnClick="___Link6_OnClick" /></p>
            <p><telerik:RadButton ID="Button1" runat="server" Text="Enviar" OnClick="___Button1_OnClick" />
                <telerik:RadButton ID="Button2" runat="server" Text="Fechar" OnClick="___Button2_OnClick" /></p>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
