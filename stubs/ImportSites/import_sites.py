#!/usr/bin/env python3
# Stand-in web sites for 009's site imports, one port each on 127.0.0.1: reformagkh.ru (Form_reformagkh and
# Form_reformagkh_org, reformagkh.py), a *.gkh-khv.ru firm site (Form_gkhkhv, gkhkhv.py) and maps.rosreestr.ru
# (Form_rosreestr, rosreestr.py). request_hosts.ini beside ObmeVio.exe points the sites' addresses here.
# Usage: python3 import_sites.py [reformagkh port=18096] [gkh-khv port=18098] [rosreestr port=18099]
import os, sys, threading, urllib.parse
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler

sys.dont_write_bytecode = True
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import gkhkhv, reformagkh, rosreestr


def handler(site):
    class Handler(BaseHTTPRequestHandler):
        def reply(self, form):
            url = urllib.parse.urlsplit(self.path)
            query = urllib.parse.parse_qs(url.query)
            status, kind, body = site.answer(url.path, query, form) if site is gkhkhv else site.answer(url.path, query)
            data = body.encode("utf-8") if isinstance(body, str) else body
            self.send_response(status)
            self.send_header("Content-Type", kind + ("; charset=utf-8" if kind.startswith(("text", "application/json")) else ""))
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def do_GET(self):
            self.reply({})

        def do_POST(self):
            length = int(self.headers.get("Content-Length", 0))
            self.reply(urllib.parse.parse_qs(self.rfile.read(length).decode("utf-8")))

        def log_message(self, format, *args):
            sys.stderr.write("%s %s\n" % (site.__name__, format % args))
    return Handler


if __name__ == "__main__":
    ports = [int(p) for p in sys.argv[1:4]] + [18096, 18098, 18099][len(sys.argv[1:4]):]
    servers = [ThreadingHTTPServer(("127.0.0.1", port), handler(site)) for port, site in zip(ports, (reformagkh, gkhkhv, rosreestr))]
    for server in servers[1:]:
        threading.Thread(target=server.serve_forever, daemon=True).start()
    print("Import site stand-ins on 127.0.0.1: reformagkh %d, gkh-khv %d, rosreestr %d" % tuple(ports), flush=True)
    servers[0].serve_forever()
