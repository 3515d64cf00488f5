#!/usr/bin/env python3
"""Stand-in for the address service that RealTimeCheck.GetLocalIPv4 asks (IPINFO_URL): an HTTP
server on 127.0.0.1 that answers GET /ip with the caller's address as plain text or, when started
with an address, with that one (this machine has no outside address; it stands for a router's).
Usage: ipinfo.py PORT [ADDRESS]"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path != "/ip":
            self.send_error(404)
            return
        body = (sys.argv[2] if len(sys.argv) > 2 else self.client_address[0]).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
