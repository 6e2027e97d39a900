#!/usr/bin/env python3
# Stand-in for the SMTP servers (smtp.yandex.ru, smtp.mail.ru) used by 001_SoltaBex and 011's
# Global.SendFeedBackEMail: takes the SMTP dialogue (EHLO, AUTH accepted, MAIL, RCPT, DATA) without
# TLS and writes each message as a .eml file into a folder.
# Usage: python3 smtp_server.py [port=2525] [folder=./mail]
import os, sys, time, socketserver

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 2525
ROOT = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else "mail")
count = 0


class Handler(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode())

    def handle(self):
        global count
        self.reply("220 127.0.0.1 SMTP stand-in")
        while True:
            line = self.rfile.readline()
            if not line:
                return
            cmd = line.decode("latin-1").strip()
            verb = cmd.split(" ")[0].upper()
            if verb == "EHLO":
                self.reply("250-127.0.0.1")
                self.reply("250 AUTH PLAIN LOGIN")
            elif verb == "AUTH":
                args = cmd.split(" ")
                if args[1].upper() == "LOGIN":
                    for prompt in ([] if len(args) > 2 else ["VXNlcm5hbWU6"]) + ["UGFzc3dvcmQ6"]:
                        self.reply("334 " + prompt)
                        self.rfile.readline()
                elif len(args) < 3:
                    self.reply("334 ")
                    self.rfile.readline()
                self.reply("235 Authentication succeeded")
            elif verb == "DATA":
                self.reply("354 End data with <CR><LF>.<CR><LF>")
                data = []
                for raw in iter(self.rfile.readline, b""):
                    if raw in (b".\r\n", b".\n"):
                        break
                    data.append(raw[1:] if raw.startswith(b"..") else raw)
                count += 1
                path = os.path.join(ROOT, "%s-%d.eml" % (time.strftime("%Y%m%d-%H%M%S"), count))
                with open(path, "wb") as f:
                    f.writelines(data)
                print("stored", path, flush=True)
                self.reply("250 OK")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            elif verb in ("HELO", "MAIL", "RCPT", "RSET", "NOOP"):
                self.reply("250 OK")
            else:
                self.reply("502 Command not implemented")


os.makedirs(ROOT, exist_ok=True)
socketserver.ThreadingTCPServer.allow_reuse_address = True
server = socketserver.ThreadingTCPServer(("127.0.0.1", PORT), Handler)
print("SMTP stand-in on 127.0.0.1:%d, mail in %s" % (PORT, ROOT), flush=True)
server.serve_forever()
