#!/usr/bin/env python3
"""Stand-in for the scale gateway (the weighing-scale checkout service that BrareTra.exe, 014, calls).

A small SOAP 1.1 service, document/literal/wrapped, namespace http://ws.gw.mt.com/, that answers the operation
BrareTra calls of BrareTra/Pelsanor/CheckoutTafPort.cs from the receipts of a data file:
  scanTaf(checkoutTafRequestCmd) -> <scanTafResponse><return>the stored receipt</return></scanTafResponse>
A receipt matches when its ReceiptID equals the request's, and its DepartmentID, ScaleID and ReceiptDate equal
the request's where the request carries them (BrareTra leaves DepartmentID/ScaleID out for -1); the first match
wins. Each <Receipt> of the data file holds the children of <return> as the proxy reads them (see receipts.xml).

Unknown receipt: the proxy declares no fault, and every field of scanTafResponseReturn is optional (value fields
carry ...Specified flags, ArticleData/LotMasks are arrays with no minimum), so "nothing found" is an empty
<return/>. A request that is not a SOAP call of scanTaf gets a SOAP 1.1 Client fault (HTTP 500).

Usage: python3 scalegateway.py [port=33557] [data=receipts.xml beside this file]; listens on 127.0.0.1 only.
"""
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
NS = "http://ws.gw.mt.com/"
FILTERS = ("DepartmentID", "ScaleID", "ReceiptDate")


def local(tag):
    return tag.rsplit("}", 1)[-1]


def load(path):
    return ET.parse(path).getroot().findall("Receipt")


def find(receipts, cmd):
    asked = {local(e.tag): (e.text or "").strip() for e in cmd}
    for r in receipts:
        if r.findtext("ReceiptID", "").strip() != asked.get("ReceiptID"):
            continue
        if all(asked.get(f) in (None, "") or r.findtext(f, "").strip() == asked[f] for f in FILTERS):
            return r
    return None


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><S:Envelope xmlns:S="%s"><S:Body>%s</S:Body></S:Envelope>'
            % (SOAP, body)).encode("utf-8")


def fault(msg):
    return envelope("<S:Fault><faultcode>S:Client</faultcode><faultstring>%s</faultstring></S:Fault>" % escape(msg))


class Handler(BaseHTTPRequestHandler):
    receipts = []

    def answer(self, status, data):
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        try:
            req = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length", 0))))
            op = next(iter(req.find("{%s}Body" % SOAP)))
            name = local(op.tag)
            cmd = op.find("checkoutTafRequestCmd")
            if op.tag != "{%s}%s" % (NS, name) or name != "scanTaf" or cmd is None:
                raise ValueError("unknown operation " + op.tag)
        except Exception as ex:  # not a call of this service
            return self.answer(500, fault(str(ex)))
        r = find(self.receipts, cmd)
        ret = "<return>%s</return>" % ("" if r is None else "".join(ET.tostring(c, "unicode") for c in r))
        self.answer(200, envelope('<ns2:%sResponse xmlns:ns2="%s">%s</ns2:%sResponse>' % (name, NS, ret, name)))

    def log_message(self, fmt, *args):
        sys.stderr.write("scalegateway: " + fmt % args + "\n")


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 33557
    data = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "receipts.xml")
    Handler.receipts = load(data)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
