#!/usr/bin/env python3
"""Stand-in for the support HTTPS upload servers, for local runs and tests.

Listens on 127.0.0.1:PORT (default 8021) over plain HTTP and stores the body of each PUT or POST
in ROOT under the last part of the request path.
Usage: python3 http_upload_server.py ROOT [PORT]
"""
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


class UploadHandler(BaseHTTPRequestHandler):
    root = "."

    def do_PUT(self):
        name = os.path.basename(urllib.parse.unquote(urllib.parse.urlsplit(self.path).path))
        remaining = int(self.headers["Content-Length"])
        with open(os.path.join(self.root, name), "wb") as stored:
            while remaining > 0:
                chunk = self.rfile.read(min(remaining, 65536))
                if not chunk:
                    break
                stored.write(chunk)
                remaining -= len(chunk)
        self.send_response(201)
        self.send_header("Content-Length", "0")
        self.end_headers()

    do_POST = do_PUT


def main():
    UploadHandler.root = sys.argv[1]
    os.makedirs(UploadHandler.root, exist_ok=True)
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 8021
    HTTPServer(("127.0.0.1", port), UploadHandler).serve_forever()


if __name__ == "__main__":
    main()
