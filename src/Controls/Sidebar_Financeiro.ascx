<%@ Control Language="C#" Inherits="PROJETO.Sidebar_Financeiro" %>
<ul>
    <li><a href="<%= ResolveUrl("~/Finaneiro/MesvigentePage.aspx") %>">Mês vigente</a></li>
    <li><a href="<%= ResolveUrl("~/Finaneiro/DataPageRelIDPBAM.aspx") %>">Fechamentos IDPB-AM</a></li>
</ul>
