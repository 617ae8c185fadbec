#!/usr/bin/python3
"""Stand-in for the support FTP servers, for local runs and tests.

Serves ROOT on 127.0.0.1:PORT (default 2121) with pyftpdlib to the user logupload and the
password that LogBundleUploadUtil names. Bundles go into ROOT/incoming; a STOR over a name that
is already there is refused with a 550 reply.
Usage: /usr/bin/python3 ftp_server.py ROOT [PORT]
"""
import os
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class NoOverwriteHandler(FTPHandler):
    def ftp_STOR(self, file, mode="w"):
        if os.path.exists(file):
            self.respond("550 File already exists.")
            return
        return super().ftp_STOR(file, mode)


def main():
    root = sys.argv[1]
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 2121
    os.makedirs(os.path.join(root, "incoming"), exist_ok=True)
    authorizer = DummyAuthorizer()
    authorizer.add_user("logupload", "<FTP_PASSWORD>", root, perm="elw")
    NoOverwriteHandler.authorizer = authorizer
    FTPServer(("127.0.0.1", port), NoOverwriteHandler).serve_forever()


if __name__ == "__main__":
    main()
