#!/usr/bin/env python3
# Stand-in for the download site that serves SelsaVo's version.txt, which can't be had here.
# SelsaVo reaches it as its web proxy (http_proxy=http://localhost:PORT): every request for a
# path ending in version.txt is answered with the version given on the command line.
# Usage: versionserver.py VERSION [PORT]   (PORT defaults to 8089)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class VersionHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        if not self.path.split("?")[0].endswith("/version.txt"):
            self.send_error(404)
            return
        body = (sys.argv[1] + "\r\n").encode("ascii")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 8089
    HTTPServer(("127.0.0.1", port), VersionHandler).serve_forever()
