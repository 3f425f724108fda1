# Stand-in for the code.example forge: python3 stubs/forge.py FOLDER PORT
# serves FOLDER/<user>/<repo>/ on 127.0.0.1.
import os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer

class Forge(BaseHTTPRequestHandler):
    def do_GET(self):
        try:
            user, repo, kind, branch, *name = self.path[1:].split('/')
            folder = os.path.join(sys.argv[1], user, repo)
            if kind == 'raw':
                body = open(os.path.join(folder, *name), 'rb').read()
            else:
                body = ''.join('<a href="/%s/%s/blob/%s/%s">' % (user, repo, branch, f)
                               for f in os.listdir(folder)).encode()
        except (OSError, ValueError):
            return self.send_error(404)
        self.send_response(200)
        self.end_headers()
        self.wfile.write(body)

HTTPServer(('127.0.0.1', int(sys.argv[2])), Forge).serve_forever()
