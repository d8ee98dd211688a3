import os, re, signal, socket, sqlite3, subprocess, tempfile, time
from html.parser import HTMLParser
from urllib.parse import urljoin
import pytest, requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
DATA = tempfile.mkdtemp()
DBS = ('bririvik_bravotra', 'bririvik_AM')


def free_port():
    while True:
        with socket.socket() as s:
            s.bind(('127.0.0.1', 0)); port = s.getsockname()[1]
        with socket.socket() as s:
            if s.connect_ex(('127.0.0.1', port + 1)): return port


@pytest.fixture(scope='session')
def server():
    signal.signal(signal.SIGTERM, signal.default_int_handler)  # teardown also on kill/timeout
    port = free_port(); url = 'http://127.0.0.1:%d/' % port
    p = subprocess.Popen(['./start.sh'], cwd=ROOT, start_new_session=True,
                         env=dict(os.environ, PORT=str(port), DATA_DIR=DATA))
    try:
        for _ in range(120):
            assert p.poll() is None, 'start.sh exited'
            try:
                if requests.get(url, timeout=60).ok: break
            except requests.ConnectionError: pass
            time.sleep(1)
        yield url
    finally:
        os.killpg(p.pid, signal.SIGTERM); p.wait()


def fresh_db(**dbs):
    """fresh_db(bririvik_bravotra={'igreja': [('0001', 'Igreja')]}, bririvik_AM={...}); rows are tuples or dicts."""
    for name in DBS:
        path = os.path.join(DATA, name + '.db')
        if os.path.exists(path): os.remove(path)
        c = sqlite3.connect(path)
        c.executescript(open(os.path.join(ROOT, 'src/Databases', name + '.sql'), encoding='utf-8').read())
        for table, rows in dbs.get(name, {}).items():
            for r in rows:
                cols = '(%s)' % ','.join(r) if isinstance(r, dict) else ''
                vals = list(r.values()) if isinstance(r, dict) else list(r)
                c.execute('INSERT INTO %s %s VALUES (%s)' % (table, cols, ','.join('?' * len(vals))), vals)
        c.commit(); c.close()


def db(name):
    c = sqlite3.connect(os.path.join(DATA, name + '.db')); c.row_factory = sqlite3.Row
    return c


class FormParser(HTMLParser):
    def __init__(self):
        super().__init__(); self.action = ''; self.fields = {}; self.select = self.textarea = None

    def handle_starttag(self, tag, a):
        a = dict(a); name = a.get('name')
        if tag == 'form': self.action = a.get('action') or ''
        elif 'disabled' in a: pass
        elif tag == 'input' and name:
            t = (a.get('type') or 'text').lower()
            if t in ('checkbox', 'radio'):
                if 'checked' in a: self.fields[name] = a.get('value') or 'on'
            elif t not in ('submit', 'button', 'image', 'reset', 'file'):
                self.fields[name] = a.get('value') or ''
        elif tag == 'select': self.select = name
        elif tag == 'option' and self.select:
            if 'selected' in a or self.select not in self.fields: self.fields[self.select] = a.get('value') or ''
        elif tag == 'textarea' and name: self.textarea = name; self.fields[name] = ''

    def handle_endtag(self, tag):
        if tag == 'select': self.select = None
        if tag == 'textarea' and self.textarea:
            self.fields[self.textarea] = re.sub(r'\A\r?\n', '', self.fields[self.textarea]); self.textarea = None

    def handle_data(self, data):
        if self.textarea: self.fields[self.textarea] += data


class Client:
    def __init__(self, base):
        self.base = base; self.s = requests.Session()

    def get(self, path, referer=None):
        r = self.s.get(urljoin(self.base, path), headers={'Referer': referer or self.base})
        r.encoding = 'utf-8'; return r

    def post(self, page, target=None, argument='', fields={}, files=None):
        """Posts page's form back; a field set to None is left out."""
        p = FormParser(); p.feed(page.text)
        data = dict(p.fields, __EVENTTARGET=target or '', __EVENTARGUMENT=argument)
        data = {k: v for k, v in dict(data, **fields).items() if v is not None}
        r = self.s.post(urljoin(page.url, p.action), data=data, files=files, headers={'Referer': page.url})
        r.encoding = 'utf-8'; return r


@pytest.fixture
def client(server):
    fresh_db(); return Client(server)
