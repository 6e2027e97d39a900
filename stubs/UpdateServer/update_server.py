#!/usr/bin/env python3
# Stand-in for the update server that ObmeVio's VersionUpdater reads (010 Downloader.cs: DownloaderJKH and
# DownloaderJKHDemo ask http://updates.example/images/program/update/ for version.txt / version-demo.txt -
# line 1 the version, line 2 the MD5 of the archive, then [comment]...[/comment] - and the 7z archive
# updatefile.txt / updatefile-demo.txt). ObmeVio reaches it as the HTTP proxy for that host (its App.config
# <defaultProxy>), so requests carry the full address; each is answered with the file of that name from the folder.
# Usage: python3 update_server.py [port=18091] [folder=.]
import os, sys, urllib.parse
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 18091
ROOT = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else ".")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        name = os.path.basename(urllib.parse.unquote(urllib.parse.urlsplit(self.path).path))
        path = os.path.join(ROOT, name)
        if not name or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
    print("Update server stand-in on 127.0.0.1:%d serving %s" % (PORT, ROOT), flush=True)
    server.serve_forever()
