import datetime, re
from conftest import fresh_db, db

PAGE = 'Finaneiro/MesvigentePage.aspx'
YEAR = datetime.date.today().year


def entry(mes, ano, tipo, valor, descricao='x'):
    return dict(mesReferencia=mes, anoReferencia=ano, dataLancamento='%d-%02d-01' % (ano, mes), descricao=descricao, tipo=tipo, valor=valor)


def local(sql):
    return [tuple(r) for r in db('bririvik_bravotra').execute(sql)]


def error(r):
    return re.search(r'id="labError"[^>]*>(.*?)</span>', r.text).group(1)


def save(client, mes, ano):
    return client.post(client.get(PAGE), 'MainAjaxPanel', 'Save', {'CBMesReferencia': str(mes), 'txtAno': str(ano)})


def test_open_lists_months_and_current_year(client):
    r = client.get(PAGE)
    assert re.findall(r'<option value="(\d+)">([^<]+)', r.text)[::11] == [('1', 'Janeiro'), ('12', 'Dezembro')]
    assert 'value="%d" name="txtAno"' % YEAR in r.text
    bare = client.s.get(client.base + PAGE, allow_redirects=False)
    assert bare.status_code == 302 and bare.headers['Location'].endswith('Default.aspx')


def test_open_shows_saved_month(client):
    fresh_db(bririvik_bravotra={'TB_MES_REFERENCIA': [dict(mesReferencia=5, anoReferencia=2025)]})
    r = client.get(PAGE)
    assert '<option value="5" selected>Maio' in r.text and 'value="2025" name="txtAno"' in r.text


def test_save_opens_month_everywhere(client):
    fresh_db(bririvik_bravotra={'igreja': [('0001', 'Igreja Central')],
                                'TB_MESES_USADOS': [(2, 2026, 1)],
                                'TB_LANCAMENTO': [entry(2, 2026, 'R', 100), entry(2, 2026, 'RO', 700), entry(2, 2026, 'D', 200), entry(2, 2026, 'CM', 70)]})
    assert error(save(client, 3, 2026)) == ''
    save(client, 3, 2026)
    assert local('SELECT mesReferencia, anoReferencia FROM TB_MES_REFERENCIA') == [(3, 2026)]
    assert local('SELECT * FROM TB_MESES_USADOS ORDER BY mesReferencia') == [(2, 2026, 0), (3, 2026, 1)]
    assert local("SELECT valor FROM TB_LANCAMENTO WHERE mesReferencia = 3 AND descricao = 'Saldo anterior' AND tipo = 'R'") == [(530.0,)]
    rows = db('bririvik_AM').execute('SELECT codigoIgreja, Igreja, mesReferencia, anoReferencia, ExtensoMes, EntregueIgreja FROM TB_MESES_FECHAMENTO_IGREJA').fetchall()
    assert [tuple(r) for r in rows] == [('0001', 'Igreja Central', 3, 2026, 'Março', 0)]
    save(client, 4, 2026)
    assert local('SELECT mesReferencia, anoReferencia FROM TB_MES_REFERENCIA') == [(4, 2026)]
    assert local('SELECT * FROM TB_MESES_USADOS ORDER BY mesReferencia') == [(2, 2026, 0), (3, 2026, 0), (4, 2026, 1)]


def test_january_balance_comes_from_december_of_the_year_before(client):
    fresh_db(bririvik_bravotra={'TB_LANCAMENTO': [entry(12, 2025, 'RO', 300), entry(1, 2025, 'RO', 999)]})
    save(client, 1, 2026)
    assert local("SELECT valor FROM TB_LANCAMENTO WHERE anoReferencia = 2026 AND descricao = 'Saldo anterior'") == [(300.0,)]


def test_save_with_empty_year_is_refused(client):
    r = save(client, 3, '')
    assert 'anoReferencia não pode ser vazio!' in error(r)
    assert local('SELECT COUNT(*) FROM TB_MES_REFERENCIA') == [(0,)]
    assert local('SELECT COUNT(*) FROM TB_MESES_USADOS') == [(0,)]


def test_ministerial_contribution_posted_once(client):
    fresh_db(bririvik_bravotra={'TB_LANCAMENTO': [entry(3, 2026, 'RO', 1000), entry(3, 2026, 'RO', 500), entry(4, 2026, 'RO', 80)]})
    r = client.get(PAGE)
    for _ in range(2):
        r = client.post(r, 'Button23', fields={'CBMesReferencia': '3', 'txtAno': '2026'})
    assert local("SELECT mesReferencia, anoReferencia, descricao, valor FROM TB_LANCAMENTO WHERE tipo = 'CM'") == [(3, 2026, 'Contribuição Ministerial', 150.0)]


def test_check_month(client):
    fresh_db(bririvik_bravotra={'TB_MESES_USADOS': [(3, 2026, 1)]})
    r = client.get(PAGE)
    used = client.post(r, 'Button24', fields={'CBMesReferencia': '3', 'txtAno': '2026'})
    free = client.post(r, 'Button24', fields={'CBMesReferencia': '4', 'txtAno': '2026'})
    assert 'sweetAlert_SweetAlert2();' in used.text and 'sweetAlert_SweetAlert1();' not in used.text
    assert 'sweetAlert_SweetAlert1();' in free.text and 'sweetAlert_SweetAlert2();' not in free.text


def grid_rows(r):
    return re.findall(r'<td>(\d+)</td>\s*<td>(\d+)</td>', r.text)


def test_grid_lists_edits_inserts_and_deletes(client):
    fresh_db(bririvik_bravotra={'TB_MESES_USADOS': [(m, 2025, 0) for m in range(1, 12)] + [(2, 2026, 1), (1, 2026, 0)]})
    r = client.get(PAGE)
    assert grid_rows(r)[:3] == [('1', '2026'), ('2', '2026'), ('1', '2025')] and len(grid_rows(r)) == 10
    assert grid_rows(client.post(r, 'Grid1', 'Page:1')) == [('9', '2025'), ('10', '2025'), ('11', '2025')]
    r = client.post(client.post(r, 'Grid1', 'Edit:1'), 'Grid1', 'Update:1', {'Grid1$r1$GridColumn_mesExtensoReferencia': '5'})
    r = client.post(client.post(r, 'Grid1', 'InitInsert'), 'Grid1', 'PerformInsert',
                    {'Grid1$ins$GridColumn_mesExtensoReferencia': '7', 'Grid1$ins$GridColumn_anoReferencia': '2027'})
    client.post(r, 'Grid1', 'Delete:0')
    assert local('SELECT mesReferencia, anoReferencia FROM TB_MESES_USADOS WHERE anoReferencia > 2025 ORDER BY 2, 1') == [(1, 2026), (5, 2026)]


def test_grid_insert_with_empty_year_is_refused(client):
    r = client.post(client.get(PAGE), 'Grid1', 'InitInsert')
    r = client.post(r, 'Grid1', 'PerformInsert', {'Grid1$ins$GridColumn_mesExtensoReferencia': '7', 'Grid1$ins$GridColumn_anoReferencia': ''})
    assert 'anoReferencia não pode ser vazio!' in error(r)
    assert local('SELECT COUNT(*) FROM TB_MESES_USADOS') == [(0,)]
