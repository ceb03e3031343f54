#!/usr/bin/python3
# Stand-in for the FTP host that PelroTra uploads the supporter file to (Module1.na,
# ftp://jalvotra.de/public_html/supervisors/<user>@<pc>.user): an FTP server from Debian's
# python3-pyftpdlib on 127.0.0.1:21 (FTP_PORT) over the folder FTP_ROOT (default ~/stubs-hosts/ftp,
# with public_html/supervisors). Any user name and password log in (the host's accounts are not
# this program's concern); each login and upload is printed with the user name.
import os
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

wurzel = os.environ.get("FTP_ROOT") or os.path.expanduser("~/stubs-hosts/ftp")
os.makedirs(os.path.join(wurzel, "public_html", "supervisors"), exist_ok=True)


class JederBenutzer(DummyAuthorizer):
    def validate_authentication(self, username, password, handler):
        if not self.has_user(username):
            self.add_user(username, "", wurzel, perm="elradfmwMT")


class Protokoll(FTPHandler):
    authorizer = JederBenutzer()

    def on_file_received(self, datei):
        print("Upload von %s: %s" % (self.username, datei), flush=True)


s = FTPServer(("127.0.0.1", int(os.environ.get("FTP_PORT", "21"))), Protokoll)
s.serve_forever()
