#!/usr/bin/python3
# Stand-in for the central server's FTP (017 LibSynchonize jobs, 003 backup/restore through FTP):
# Debian's python3-pyftpdlib serving one folder on 127.0.0.1 with the layout the jobs use:
# in/ (uploads from the outlets), out/ (files for the outlets, out/NNNNN/ per outlet), maj_weapon/
# (program updates + CLIENTS_MAJ_FILES.xml / DESCRIPTION_MAJ_FILES.xml), backup/ (database backups).
# Usage: ftp.py ROOT PORT USER PASSWORD   (started by stubs/start-centralserver.sh)
import os, sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
import logging
logging.basicConfig(level=logging.WARNING)

root, port, user, password = sys.argv[1], int(sys.argv[2]), sys.argv[3], sys.argv[4]
for d in ("in", "out", "maj_weapon", "backup"):
    os.makedirs(os.path.join(root, d), exist_ok=True)
auth = DummyAuthorizer()
auth.add_user(user, password, root, perm="elradfmwMT")


class Handler(FTPHandler):
    # Mono's FtpWebRequest asks SIZE without a TYPE I first; answer it as in binary mode.
    def ftp_SIZE(self, path):
        kind, self._current_type = self._current_type, "i"
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = kind


handler = Handler
handler.authorizer = auth
handler.passive_ports = range(60000, 60100)
server = FTPServer(("127.0.0.1", port), handler)
server.serve_forever()
