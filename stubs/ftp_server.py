#!/usr/bin/python3
"""Stand-in for an IIS-style FTP server: Debian's pyftpdlib on 127.0.0.1 with one user, whose
directory listings use the MS-DOS layout that FtpClient parses (name from column 39, UTC times).

Usage: /usr/bin/python3 stubs/ftp_server.py <home folder> [port=2121] [user=backup] [password=backup]
"""
import os
import sys
import time

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class DosListingFS(AbstractedFS):
    def format_list(self, basedir, listing, ignore_err=True):
        for name in listing:
            try:
                st = self.lstat(os.path.join(basedir, name))
            except OSError:
                if ignore_err:
                    continue
                raise
            stamp = time.strftime("%m-%d-%y  %I:%M%p", time.gmtime(st.st_mtime))
            if os.path.isdir(os.path.join(basedir, name)):
                line = "%s       <DIR>          %s\r\n" % (stamp, name)
            else:
                line = "%s%21d %s\r\n" % (stamp, st.st_size, name)
            yield line.encode("utf8", self.cmd_channel.unicode_errors)


def main(args):
    home = os.path.abspath(args[0])
    port = int(args[1]) if len(args) > 1 else 2121
    user = args[2] if len(args) > 2 else "backup"
    password = args[3] if len(args) > 3 else "backup"
    authorizer = DummyAuthorizer()
    authorizer.add_user(user, password, home, perm="elradfmwMT")
    handler = FTPHandler
    handler.authorizer = authorizer
    handler.abstracted_fs = DosListingFS
    server = FTPServer(("127.0.0.1", port), handler)
    print("FTP stand-in on 127.0.0.1:%d, home %s" % (port, home), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main(sys.argv[1:])
