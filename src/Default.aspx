<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Financeiro</title></head>
<body>
<h1>Financeiro</h1>
<ul>
<li><a href="Finaneiro/MesvigentePage.aspx">Mês vigente</a></li>
<li><a href="Finaneiro/DataPageRelIDPBAM.aspx">Fechamentos IDPB-AM</a></li>
</ul>
</body>
</html>
