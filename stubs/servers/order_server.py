#!/usr/bin/env python3
"""Stand-in for the shop's order download endpoint (<shop>/manager/order/download) that the order
download of the integration part (ZalmeLin.Integration, HttpOrder/OrderLoader) calls.

It answers a GET query or a POST form with hostName, shopDigest, startDate, endDate
("yyyy-MM-dd HH:mm:ss", UTC), status and onlyNew: every <order> of a local XML file whose date lies
between startDate and endDate is sent back inside <orders>, as the one XML entry of a ZIP file, the
way the program reads it. A request without hostName or shopDigest gets 400; another path gets 404.
Listens on 127.0.0.1 only.  Usage: order_server.py ORDERS.xml [port]   (default 8766)
"""
import io
import sys
import zipfile
import xml.etree.ElementTree as ET
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

DATE_FORMAT = "%Y-%m-%d %H:%M:%S"
orders_file = None


def parse_date(text):
    return datetime.strptime(text.strip(), DATE_FORMAT)


def answer(params):
    root = ET.parse(orders_file).getroot()
    start = parse_date(params.get("startDate", "0001-01-01 00:00:00"))
    end = parse_date(params.get("endDate", "9999-12-31 23:59:59"))
    result = ET.Element("orders")
    for order in root.iter("order"):
        if start <= parse_date(order.get("date", "")) <= end:
            result.append(order)
    data = io.BytesIO()
    with zipfile.ZipFile(data, "w", zipfile.ZIP_DEFLATED) as archive:
        archive.writestr("orders.xml", ET.tostring(result, encoding="utf-8", xml_declaration=True))
    return data.getvalue()


class Handler(BaseHTTPRequestHandler):
    def handle_request(self, query):
        if not urlsplit(self.path).path.endswith("/manager/order/download"):
            self.send_error(404)
            return
        params = {k: v[0] for k, v in parse_qs(query, keep_blank_values=True).items()}
        if not params.get("hostName") or not params.get("shopDigest"):
            self.send_error(400, "hostName and shopDigest are required")
            return
        body = answer(params)
        self.send_response(200)
        self.send_header("Content-Type", "application/zip")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.handle_request(urlsplit(self.path).query)

    def do_POST(self):
        length = int(self.headers.get("Content-Length", "0"))
        self.handle_request(self.rfile.read(length).decode("utf-8"))


if __name__ == "__main__":
    orders_file = sys.argv[1]
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 8766
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("order server on 127.0.0.1:%d serving %s" % (port, orders_file), flush=True)
    server.serve_forever()
