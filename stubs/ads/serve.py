# Stand-in for the game's house-ad server (an ad service, not rebuilt): serves the files of this
# folder on 127.0.0.1 at the port given, also to requests that name the host in their URL, as a
# proxy gets them. Usage: python3 serve.py PORT
import functools, http.server, os, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()


folder = os.path.dirname(os.path.abspath(__file__))
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), functools.partial(Handler, directory=folder)).serve_forever()
