import os, re, datetime
from conftest import fresh_db, db, ROOT, FormParser

PAGE = 'Finaneiro/AnexarFechamentoPage.aspx?ParamMes=3&ParamAno=2026'
ROW = dict(codigoIgreja='0001', Igreja='Igreja', mesReferencia=3, anoReferencia=2026, ExtensoMes='Março')
ARQ = os.path.join(ROOT, 'src/Arquivos')
FILES = {'GMultiMedia1': ('rel.pdf', b'%PDF-1.4 x', 'application/pdf'), 'GMultiMedia2': ('ext.ofx', b'OFXHEADER:100', 'text/plain')}


def setup(lancamentos=()):
    fresh_db(bririvik_bravotra={'igreja': [('0001', 'Igreja')], 'TB_LANCAMENTO': [dict(mesReferencia=m, anoReferencia=2026,
             dataLancamento='2026-%02d-10 00:00:00' % m, descricao=d, tipo=t, valor=v) for m, d, t, v in lancamentos]},
             bririvik_AM={'TB_MESES_FECHAMENTO_IGREJA': [ROW]})


def fields(page):
    p = FormParser(); p.feed(page.text)
    return p.fields['RadTextBox1'], p.fields['RadTextBox2']


def test_open(client):
    setup()
    r = client.get(PAGE + '&ParamLinkRel=a.pdf')
    assert 'Anexos - Referente ao mês: Março/2026' in r.text
    assert fields(r) == ('3', '2026')
    assert 'id="Div2" style="display:block;"' in r.text and 'id="Div3" style="display:none;"' in r.text
    r = client.get('Finaneiro/AnexarFechamentoPage.aspx?ParamMes=4&ParamAno=2026')
    assert fields(r) == ('', '')


def test_send(client):
    setup([(3, 'Saldo anterior', 'R', 1000.0), (3, 'Contribuição Ministerial', 'CM', 150.0), (4, 'Oferta', 'RO', 5.0)])
    page, before = client.get(PAGE), set(os.listdir(ARQ))
    for _ in range(2):
        r = client.post(page, 'Button1', files=FILES)
        assert 'GetRadWindow().Caller.Refresh()' in r.text and 'id="labError" style="color:Red;"></span>' in r.text
    local, am = db('bririvik_bravotra'), db('bririvik_AM')
    row = am.execute('SELECT * FROM TB_MESES_FECHAMENTO_IGREJA').fetchone()
    for col, ext, data in (('anexoRelatorio', '.pdf', b'%PDF-1.4 x'), ('anexoOfx', '.ofx', b'OFXHEADER:100')):
        assert row[col].endswith(ext) and open(os.path.join(ARQ, row[col]), 'rb').read() == data
    assert (row['EntregueIgreja'], row['VALORARECEBER']) == (1, 150) and row['dataEntregue'].startswith(str(datetime.date.today()))
    rel = [('0001', 3, 2026, 'Saldo anterior', 'R', 1000), ('0001', 3, 2026, 'Contribuição Ministerial', 'CM', 150)]
    assert [tuple(r) for r in local.execute('SELECT codigoIgreja, mesReferencia, anoReferencia, descricao, tipo, valor FROM TB_REL_FECHAMENTO')] == rel
    assert [tuple(r) for r in local.execute('SELECT * FROM TB_MESES_FECHAMENTO_IGREJA')] == [('0001', 3, 2026, 150)]
    assert [tuple(r) for r in am.execute('SELECT codigoIgreja, mesReferencia, anoReferencia, descricao, tipo, valor FROM TB_REL_FECHAMENTO WHERE ExtensoMes = ?', ('Março',))] == rel
    for f in set(os.listdir(ARQ)) - before: os.remove(os.path.join(ARQ, f))


def test_send_error(client):
    setup()
    page = client.get(PAGE)
    db('bririvik_bravotra').execute('DROP TABLE TB_REL_FECHAMENTO')
    r = client.post(page, 'Button1')
    assert re.search(r'id="labError"[^>]*>[^<]*TB_REL_FECHAMENTO', r.text)


def test_buttons_and_links(client):
    setup()
    page = client.get(PAGE + '&ParamLinkRel=r.pdf&ParamLinkPlan=p.ofx')
    assert 'GetRadWindow().close()' in client.post(page, 'Button2').text
    expected = {'Link1': 'Finaneiro/VisualizarArquivosPage.aspx?ParamLink=r.pdf', 'Link4': 'Finaneiro/VisualizarArquivosPage.aspx?ParamLink=p.ofx',
                'Link5': 'Relatorios/RelFechamentoCaixa.aspx?ParamAno=2026&ParamMes=3',
                'Link6': 'Relatorios/RelContabil.aspx?ParamIgreja=0001&ParamAno=2026&ParamMes=3'}
    for link, url in expected.items():
        assert "NavigatePopup('/%s');" % url in client.post(page, link).text
