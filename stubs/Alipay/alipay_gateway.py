#!/usr/bin/env python3
"""Stands in for the Alipay gateway (a billing service) the member site's payment code talks to (the
AlipayGateway setting): it answers query_timestamp with an anti-phishing key, shows the payment request it
was sent but takes no payment (every order stays unpaid), and answers notify_verify "false" for every
notify_id unless a test has itself confirmed that id with a POST to /confirm (notify_id=...).

Usage: alipay_gateway.py PORT   (listens on 127.0.0.1 only)
"""
import html
import secrets
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

CONFIRMED = set()
LOCK = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    def answer(self, text, content_type="text/plain"):
        data = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def params(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if self.command == "POST":
            length = int(self.headers.get("Content-Length") or 0)
            query.update(parse_qs(self.rfile.read(length).decode("utf-8")))
        return url.path, {k: v[0] for k, v in query.items()}

    def do_GET(self):
        path, p = self.params()
        if path == "/confirm" and self.command == "POST":
            with LOCK:
                CONFIRMED.add(p.get("notify_id", ""))
            return self.answer("ok")
        service = p.get("service")
        if service == "query_timestamp":
            return self.answer('<?xml version="1.0" encoding="utf-8"?><alipay><is_success>T</is_success>'
                               '<request><param name="service">query_timestamp</param></request><response>'
                               '<timestamp><encrypt_key>%s</encrypt_key></timestamp></response></alipay>'
                               % secrets.token_hex(16), "text/xml")
        if service == "notify_verify":
            with LOCK:
                verified = p.get("notify_id") in CONFIRMED
            return self.answer("true" if verified else "false")
        if service == "create_direct_pay_by_user":
            return self.answer("<html><body><h3>Payment gateway stand-in</h3><p>Order %s, %s: %s.</p>"
                               "<p>Not paid: this stand-in takes no payments.</p></body></html>"
                               % (html.escape(p.get("out_trade_no", "")), html.escape(p.get("subject", "")),
                                  html.escape(p.get("total_fee", ""))), "text/html")
        return self.answer("ILLEGAL_SERVICE")

    do_POST = do_GET

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
