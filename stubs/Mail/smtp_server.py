#!/usr/bin/env python3
"""Stands in for the SMTP server the member site sends mail through (EmailConfiguration.SMTPService,
port from Web.config's mailSettings): a minimal SMTP listener that accepts any login, keeps each message
as an .eml file in a folder and appends a readable line (time, to, subject, body text) to mail.log there.

Usage: smtp_server.py PORT MAIL_FOLDER   (listens on 127.0.0.1 only)
"""
import email
import email.policy
import os
import socketserver
import sys
import threading
import time

LOCK = threading.Lock()


class Handler(socketserver.StreamRequestHandler):
    def say(self, line):
        self.wfile.write((line + "\r\n").encode("ascii"))

    def handle(self):
        self.say("220 localhost SMTP stand-in")
        rcpt = []
        while True:
            raw = self.rfile.readline()
            if not raw:
                return
            line = raw.decode("utf-8", "replace").rstrip("\r\n")
            verb = line.split(" ", 1)[0].upper()
            if verb == "EHLO":
                self.say("250-localhost")
                self.say("250-AUTH PLAIN LOGIN")
                self.say("250 8BITMIME")
            elif verb == "AUTH":
                parts = line.split()
                if parts[1].upper() == "LOGIN":
                    for prompt in ("VXNlcm5hbWU6", "UGFzc3dvcmQ6"):
                        self.say("334 " + prompt)
                        self.rfile.readline()
                elif len(parts) == 2:
                    self.say("334 ")
                    self.rfile.readline()
                self.say("235 Authentication successful")
            elif verb == "RCPT":
                rcpt.append(line.split(":", 1)[1].strip())
                self.say("250 OK")
            elif verb == "DATA":
                self.say("354 End data with <CR><LF>.<CR><LF>")
                lines = []
                while True:
                    data = self.rfile.readline()
                    if not data or data in (b".\r\n", b".\n"):
                        break
                    lines.append(data[1:] if data.startswith(b"..") else data)
                self.store(b"".join(lines), rcpt)
                rcpt = []
                self.say("250 OK queued")
            elif verb == "QUIT":
                self.say("221 Bye")
                return
            elif verb in ("HELO", "MAIL", "RSET", "NOOP"):
                self.say("250 OK")
            else:
                self.say("502 Command not implemented")

    def store(self, data, rcpt):
        folder = self.server.folder
        message = email.message_from_bytes(data, policy=email.policy.default)
        body = message.get_body(preferencelist=("plain", "html"))
        text = body.get_content() if body is not None else ""
        with LOCK:
            name = "%s-%d.eml" % (time.strftime("%Y%m%d%H%M%S"), len(os.listdir(folder)))
            with open(os.path.join(folder, name), "wb") as f:
                f.write(data)
            with open(os.path.join(folder, "mail.log"), "a", encoding="utf-8") as f:
                f.write("%s\t%s\t%s\t%s\n" % (time.strftime("%Y-%m-%d %H:%M:%S"), ",".join(rcpt),
                                              message["subject"], " ".join(text.split())))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    os.makedirs(sys.argv[2], exist_ok=True)
    server = Server(("127.0.0.1", int(sys.argv[1])), Handler)
    server.folder = sys.argv[2]
    server.serve_forever()
