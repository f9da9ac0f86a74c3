#!/usr/bin/env python3
"""Stand-in for the licence servers the registration part (ZalmeLin.Registration) calls: the registration web page shown in
HtmlRegistrationForm and the SOAP validation service of WebReference/ValidationService.

It always refuses: the registration page never reaches the wizard's final step (no "#finish-wizard" button),
so no licence is ever handed out, and every validation request is answered with isValidReturn = false.
Listens on 127.0.0.1 only.  Usage: licence_server.py [port]   (default 8765)
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REGISTRATION_PAGE = b"""<html><head><title>Registration</title></head>
<body><h3>Registration</h3>
<p>Registration is not available on this server. No licence can be issued.</p>
<form method="get" action="register"><input type="submit" name="next" value="Next"></form>
</body></html>"""

VALIDATION_ANSWER = b"""<?xml version="1.0" encoding="utf-8"?>
<soapenv:Envelope xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/"
 xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
<soapenv:Body soapenv:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/">
<ns1:isValidResponse xmlns:ns1="urn:impl.service.axis.ws.ls.zaltatia.co.uk">
<isValidReturn xsi:type="xsd:boolean">false</isValidReturn>
</ns1:isValidResponse>
</soapenv:Body>
</soapenv:Envelope>"""


class Handler(BaseHTTPRequestHandler):
	def answer(self, body, content_type):
		self.send_response(200)
		self.send_header("Content-Type", content_type)
		self.send_header("Content-Length", str(len(body)))
		self.end_headers()
		self.wfile.write(body)

	def do_GET(self):
		self.answer(REGISTRATION_PAGE, "text/html")

	def do_POST(self):
		self.rfile.read(int(self.headers.get("Content-Length", 0)))
		self.answer(VALIDATION_ANSWER, "text/xml; charset=utf-8")


if __name__ == "__main__":
	port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
	ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
