#!/usr/bin/env python3
# Stand-in for the Reforma GKH site's server: serves the pages of this folder (as python3 -m http.server does) and
# records what the pages send (the login form's query, the forms posted by "Сохранить", deleted rows), one JSON line
# per request in RECORD_FILE, so a run can read back what arrived. 127.0.0.1 only.
#   python3 stubs/WebParsSite/record_server.py 18097 /tmp/reforma-received.jsonl
import json
import os
import sys
from functools import partial
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit


class Handler(SimpleHTTPRequestHandler):
    record_file = None

    def record(self, path, fields):
        with open(self.record_file, "a", encoding="utf-8") as f:
            f.write(json.dumps({"method": self.command, "path": path, "fields": fields}, ensure_ascii=False) + "\n")

    def do_GET(self):
        url = urlsplit(self.path)
        if url.query:
            self.record(url.path, dict(parse_qsl(url.query, keep_blank_values=True)))
        super().do_GET()

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        self.record(urlsplit(self.path).path, dict(parse_qsl(body, keep_blank_values=True)))
        answer = json.dumps({"success": True}).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


if __name__ == "__main__":
    Handler.record_file = sys.argv[2]
    handler = partial(Handler, directory=os.path.dirname(os.path.abspath(__file__)))
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), handler).serve_forever()
