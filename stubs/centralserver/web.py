#!/usr/bin/python3
# Stand-in for the central server's web endpoints (022/021 WEBUtilities, 003 ControleConfigWO mail tab):
#   POST get_points.php  id=      -> "<id>;<sms>;<mail>;<cfid>;<cani>"
#   GET  list_points.php          -> one "<id>;<sms>;<mail>;<cfid>;<cani>" line per client
#   POST add_points.php  id=&sms=&mail=&cfid=&cani=&pass=   -> adds, answers "OK"
#   POST rem_points.php  id=&sms=&mail=&cfid=&cani=&pass=   -> subtracts, answers the OK token the callers look for
#   POST rem_etab.php    id=      -> forgets that client's points, answers "OK"
#   GET  list_mails.php?id=       -> the .html names of MAILS (stubs/centralserver/womails), one a line
#   GET  /womails/<name>          -> that file
# Points are kept per client id in ROOT/points.json, so add/remove/get agree across restarts.
# Usage: web.py ROOT PORT MAILS   (started by stubs/start-centralserver.sh)
import json, os, sys, threading
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

ROOT, PORT, MAILS = sys.argv[1], int(sys.argv[2]), sys.argv[3]
STORE = os.path.join(ROOT, "points.json")
KINDS = ("sms", "mail", "cfid", "cani")
lock = threading.Lock()

def load():
    try:
        with open(STORE) as f:
            return json.load(f)
    except (OSError, ValueError):
        return {}

def save(points):
    with open(STORE, "w") as f:
        json.dump(points, f)

def num(s):
    return f"{s:g}"

def line(cid, p):
    return cid + ";" + ";".join(num(p.get(k, 0)) for k in KINDS)

class H(BaseHTTPRequestHandler):
    def answer(self, body, status=200, ctype="text/plain; charset=utf-8"):
        data = body if isinstance(body, bytes) else body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def route(self, args):
        path = urlsplit(self.path).path
        cid = args.get("id", [""])[0]
        with lock:
            points = load()
            if path == "/get_points.php":
                return self.answer(line(cid, points.get(cid, {})))
            if path == "/list_points.php":
                return self.answer("\n".join(line(c, p) for c, p in sorted(points.items())))
            if path in ("/add_points.php", "/rem_points.php"):
                sign = 1 if path == "/add_points.php" else -1
                p = points.setdefault(cid, {})
                for k in KINDS:
                    try:
                        p[k] = p.get(k, 0) + sign * float(args.get(k, ["0"])[0] or 0)
                    except ValueError:
                        return self.answer("ERREUR " + k, 400)
                save(points)
                return self.answer("OK" if sign > 0 else "BRAVIBEX_OK ECOPROMO_OK")
            if path == "/rem_etab.php":
                points.pop(cid, None)
                save(points)
                return self.answer("OK")
        if path == "/list_mails.php":
            names = sorted(n for n in os.listdir(MAILS) if n.lower().endswith(".html")) if os.path.isdir(MAILS) else []
            return self.answer("\n".join(names))
        if path.startswith("/womails/"):
            name = os.path.basename(path)
            f = os.path.join(MAILS, name)
            if name and os.path.isfile(f):
                with open(f, "rb") as fh:
                    return self.answer(fh.read(), ctype="text/html; charset=utf-8")
        self.answer("Not found", 404)

    def do_GET(self):
        self.route(parse_qs(urlsplit(self.path).query))

    def do_POST(self):
        n = int(self.headers.get("Content-Length") or 0)
        args = parse_qs(urlsplit(self.path).query)
        args.update(parse_qs(self.rfile.read(n).decode("ascii", "replace")))
        self.route(args)

    def log_message(self, *a):
        pass

os.makedirs(ROOT, exist_ok=True)
ThreadingHTTPServer(("127.0.0.1", PORT), H).serve_forever()
