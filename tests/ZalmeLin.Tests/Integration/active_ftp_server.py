"""Test server: pyftpdlib on 127.0.0.1 refusing passive mode (no PASV/EPSV), anonymous writable root.
Usage: active_ftp_server.py ROOT PORT"""
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

authorizer = DummyAuthorizer()
authorizer.add_anonymous(sys.argv[1], perm="elradfmwMT")
FTPHandler.authorizer = authorizer
FTPHandler.proto_cmds = {k: v for k, v in FTPHandler.proto_cmds.items() if k not in ("PASV", "EPSV")}
FTPServer(("127.0.0.1", int(sys.argv[2])), FTPHandler).serve_forever()
