#!/usr/bin/env python3
# Stand-in for the Yandex.Disk WebDAV service used by 001_SoltaBex (YandexDisk.cs): stores what
# MKCOL/PUT send under a folder, answers PROPPATCH (publish) with a public_url link served by GET.
# Usage: python3 webdav_server.py [port=8090] [folder=./webdav-store]
import os, select, sys, urllib.parse
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8090
ROOT = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else "webdav-store")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def local(self):
        rel = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path).strip("/")
        path = os.path.normpath(os.path.join(ROOT, rel))
        return path if path.startswith(ROOT) else ROOT

    def body(self):
        if "Content-Length" in self.headers:
            return self.rfile.read(int(self.headers["Content-Length"]))
        if self.command != "PROPPATCH":
            return b""
        # Mono sends a PROPPATCH body with no Content-Length: take what has arrived.
        select.select([self.connection], [], [], 0.5)
        self.connection.setblocking(False)
        try:
            return self.rfile.read1(65536) or b""
        finally:
            self.connection.setblocking(True)

    def answer(self, code, data=b"", ctype="text/plain"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_MKCOL(self):
        self.body()
        path = self.local()
        if os.path.exists(path):
            return self.answer(405)
        if not os.path.isdir(os.path.dirname(path)):
            return self.answer(409)
        os.mkdir(path)
        self.answer(201)

    def do_PUT(self):
        data, path = self.body(), self.local()
        if not os.path.isdir(os.path.dirname(path)):
            return self.answer(409)
        with open(path, "wb") as f:
            f.write(data)
        print("stored", path, len(data), "bytes", flush=True)
        self.answer(201)

    def do_PROPPATCH(self):
        self.body()
        if not os.path.isfile(self.local()):
            return self.answer(404)
        link = "http://127.0.0.1:%d%s" % (PORT, urllib.parse.urlsplit(self.path).path)
        xml = ('<?xml version="1.0" encoding="utf-8"?><d:multistatus xmlns:d="DAV:"><d:response>'
               '<d:href>%s</d:href><d:propstat><d:status>HTTP/1.1 200 OK</d:status><d:prop>'
               '<public_url xmlns="urn:yandex:disk:meta">%s</public_url></d:prop></d:propstat>'
               '</d:response></d:multistatus>' % (self.path, link))
        self.answer(207, xml.encode(), "application/xml; charset=utf-8")

    def do_GET(self):
        path = self.local()
        if not os.path.isfile(path):
            return self.answer(404)
        with open(path, "rb") as f:
            self.answer(200, f.read(), "application/octet-stream")


os.makedirs(ROOT, exist_ok=True)
server = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
print("WebDAV stand-in on http://127.0.0.1:%d, files in %s" % (PORT, ROOT), flush=True)
server.serve_forever()
