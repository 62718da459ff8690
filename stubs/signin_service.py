#!/usr/bin/env python3
# Stand-in for the vendor's sign-in/licence service that FormRegister (Get code, Register) talks to
# at AudioSettings' sign-in endpoint. The real service is not to be had: this one refuses every
# request (HTTP 403 with a short message) and never grants a code, a registration or premium access.
#   python3 stubs/signin_service.py PORT      (listens on 127.0.0.1:PORT)
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REFUSAL = b"Refused: this sign-in service stand-in grants no code, registration or premium access."


class Refuse(BaseHTTPRequestHandler):
    def refuse(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.rfile.read(length)
        self.send_response(403)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(REFUSAL)))
        self.end_headers()
        self.wfile.write(REFUSAL)

    do_GET = do_POST = do_PUT = do_DELETE = refuse

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Refuse).serve_forever()
