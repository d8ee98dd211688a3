def test_start_page(client):
    r = client.get('')
    assert r.status_code == 200 and 'Financeiro' in r.text
    assert 'href="Finaneiro/MesvigentePage.aspx">Mês vigente<' in r.text
    assert 'href="Finaneiro/DataPageRelIDPBAM.aspx">Fechamentos IDPB-AM<' in r.text
