import datetime, re
from conftest import db, fresh_db

PAGE = 'Finaneiro/DataPageRelIDPBAM.aspx'
COLS = ('codigoIgreja', 'Igreja', 'mesReferencia', 'anoReferencia', 'EntregueIgreja', 'recebidoIDPBAM',
        'dataEntregue', 'dataRecebido', 'anexoRelatorio', 'anexoOfx')
ROWS = [('0001', 'Igreja', 1, 2026, 0, 0, None, None, 'r1.pdf', 'p1.ofx'),
        ('0001', 'Igreja', 2, 2026, 1, 0, '2026-03-10 00:00:00', None, 'r2.pdf', 'p2.ofx'),
        ('0001', 'Igreja', 3, 2026, 1, 1, '2026-04-05 00:00:00', '2026-04-08 00:00:00', 'r3.pdf', 'p3.ofx'),
        ('0002', 'Outra', 4, 2026, 0, 0, None, None, None, None)]


def open_page(client, igreja=True):
    fresh_db(bririvik_bravotra={'igreja': [('0001', 'Igreja')] if igreja else []},
             bririvik_AM={'TB_MESES_FECHAMENTO_IGREJA': [dict(zip(COLS, r)) for r in ROWS]})
    client.get('')
    return client.get(PAGE)


def rows(page):
    """Each repeater row: label, check boxes, dates, the style of each Div."""
    found = []
    for block in page.text.split('<fieldset>')[1:]:
        text = lambda ctl: re.search(r'_%s[^"]*">([^<]*)<' % ctl, block).group(1)
        checked = lambda ctl: 'checked' in re.search(r'<input[^>]*name="[^"]*\$%s"[^>]*>' % ctl, block).group(0)
        style = lambda ctl: re.search(r'<div id="[^"]*_%s[^"]*"(?: style="([^"]*)")?' % ctl, block).group(1)
        found.append((text('Label8'), checked('RadCheckBox1'), text('Label10'), checked('RadCheckBox2'), text('Label12'),
                      style('Div2'), style('Div3'), style('Div4')))
    return found


def test_open_shows_church_and_its_months(client):
    r = open_page(client)
    assert r.status_code == 200
    assert re.search(r'value="0001"[^>]*name="TxtCodigo"', r.text)
    assert re.search(r'value="%d"[^>]*name="TxtAno"' % datetime.date.today().year, r.text)
    assert rows(r) == [
        ('Janeiro/2026', False, '', False, '', None, 'display:none;', 'display:none;'),
        ('Fevereiro/2026', True, '10/03/2026', False, '', None, None, 'display:none;'),
        ('Março/2026', True, '05/04/2026', True, '08/04/2026', 'display:none;', 'display:none;', 'display:table;')]


def test_open_without_church_shows_no_rows(client):
    assert rows(open_page(client, igreja=False)) == []


def test_button1_opens_attach_page_for_its_row(client):
    r = client.post(open_page(client), 'Repeater1$ctl01$Button1')
    assert re.findall(r"Navigate\('([^']*)'", r.text) == [
        '/Finaneiro/AnexarFechamentoPage.aspx?ParamMes=2&ParamAno=2026&ParamLinkRel=r2.pdf&ParamLinkPlan=p2.ofx']
    with db('bririvik_AM') as c:
        c.execute("UPDATE TB_MESES_FECHAMENTO_IGREJA SET anexoRelatorio = ?, anexoOfx = ?", ("Relatório d'Fevereiro & Março.pdf", 'extrato #2.ofx'))
    r = client.post(r, 'Repeater1$ctl01$Button1')
    assert re.findall(r"Navigate\('([^']*)'", r.text) == ['/Finaneiro/AnexarFechamentoPage.aspx?ParamMes=2&ParamAno=2026'
        '&ParamLinkRel=Relat%C3%B3rio%20d%27Fevereiro%20%26%20Mar%C3%A7o.pdf&ParamLinkPlan=extrato%20%232.ofx']


def test_button2_opens_files_popup_for_its_row(client):
    r = client.post(open_page(client), 'Repeater1$ctl02$Button2')
    assert re.findall(r"NavigatePopup\('([^']*)'", r.text) == [
        '/Finaneiro/VisualizarArquivosPage.aspx?ParamLink=&ParamCodigoIGreja=0001&ParamMes=3&ParamAno=2026']
    for name, table in (('bririvik_bravotra', 'igreja SET codigo'), ('bririvik_AM', 'TB_MESES_FECHAMENTO_IGREJA SET codigoIgreja')):
        with db(name) as c: c.execute("UPDATE %s = 'AM & 01'" % table)
    r = client.post(client.get(PAGE), 'Repeater1$ctl02$Button2')
    assert re.findall(r"NavigatePopup\('([^']*)'", r.text) == [
        '/Finaneiro/VisualizarArquivosPage.aspx?ParamLink=&ParamCodigoIGreja=AM%20%26%2001&ParamMes=3&ParamAno=2026']
