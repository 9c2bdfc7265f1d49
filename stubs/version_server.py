#!/usr/bin/env python3
"""Stand-in for the server that publishes xtune's version file (ApplicationSettings.VERDAT).

Usage: version_server.py PORT FILE
Listens on 127.0.0.1:PORT and answers every GET with the contents of FILE, read anew each time.
Point the program at it as an HTTP proxy: http_proxy=http://127.0.0.1:PORT
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        with open(sys.argv[2], "rb") as published:
            body = published.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
