#!/usr/bin/env python3
"""Stands in for the SMS gateway the member site posts to (SMSConfiguration.Interface, or the SmsInterface
setting): takes the form post (action=send&userid=..&account=..&password=..&mobile=..&content=..), appends
the message to a file (one line: time, mobile, content) so a person or a test can read the code that was
sent, and answers in the gateway's XML form (<message>ok</message> on success).

Usage: sms_gateway.py PORT MESSAGES_FILE   (listens on 127.0.0.1 only)
"""
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LOCK = threading.Lock()
SENT = [0]


def parse(body):
    """The site does not URL-encode the values, so content is everything after '&content='."""
    head, _, content = body.partition("&content=")
    fields = dict(p.split("=", 1) for p in head.split("&") if "=" in p)
    if head.startswith("content="):
        fields, content = {}, head[len("content="):]
    fields["content"] = content
    return fields


def reply(status, message, count):
    return ('<?xml version="1.0" encoding="utf-8" ?><returnsms><returnstatus>%s</returnstatus>'
            '<message>%s</message><remainpoint>0</remainpoint><taskID>%d</taskID>'
            '<successCounts>%d</successCounts></returnsms>' % (status, message, SENT[0], count))


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        fields = parse(self.rfile.read(length).decode("utf-8", "replace"))
        mobile = fields.get("mobile", "")
        if fields.get("action") != "send" or not mobile:
            text = reply("Faild", "action=send and mobile are required", 0)
        else:
            content = fields["content"].replace("\r", " ").replace("\n", " ")
            with LOCK:
                SENT[0] += 1
                with open(self.server.messages, "a", encoding="utf-8") as f:
                    f.write("%s\t%s\t%s\n" % (time.strftime("%Y-%m-%d %H:%M:%S"), mobile, content))
            text = reply("Success", "ok", 1)
        data = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.messages = sys.argv[2]
    server.serve_forever()
