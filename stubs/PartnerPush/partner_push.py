#!/usr/bin/env python3
"""Stands in for the partner platforms that the admin site pushes projects to (Home/PushProduct posts to the
PushProductUrl setting, Home/PushCsaiProject to PushCsaiUrl): takes the JSON project posted, appends it to a
file (one JSON line: time, path, the project) so a person or a test can see what was pushed, and answers in
each platform's form: /push/project {"code":0,"reason":..}, /csai/project {"code":0,"msg":..}; a project
without its id or name is refused (code 1).

Usage: partner_push.py PORT RECEIVED_FILE   (listens on 127.0.0.1 only)
"""
import json
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LOCK = threading.Lock()
# path -> (id field, name field, message field of the answer)
PLATFORMS = {
    "/push/project": ("pid", "name", "reason"),
    "/csai/project": ("projectId", "title", "msg"),
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        platform = PLATFORMS.get(self.path.split("?")[0])
        if platform is None:
            self.answer(404, {"code": 404, "reason": "unknown platform " + self.path})
            return
        id_field, name_field, message_field = platform
        length = int(self.headers.get("Content-Length") or 0)
        try:
            project = json.loads(self.rfile.read(length).decode("utf-8"))
        except ValueError:
            self.answer(200, {"code": 1, message_field: "not JSON"})
            return
        missing = [f for f in (id_field, name_field) if not project.get(f)]
        if missing:
            self.answer(200, {"code": 1, message_field: "missing " + ", ".join(missing)})
            return
        with LOCK:
            with open(self.server.received, "a", encoding="utf-8") as f:
                f.write(json.dumps({"time": time.strftime("%Y-%m-%d %H:%M:%S"), "path": self.path,
                                    "project": project}, ensure_ascii=False) + "\n")
        self.answer(200, {"code": 0, message_field: "received project %s" % project[id_field]})

    def answer(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.received = sys.argv[2]
    server.serve_forever()
