#!/usr/bin/env python3
# Stand-in for a Reporting Services report server (the 2003/12 SOAP endpoint ReportService.asmx):
# answers only the calls the program's proxy norneRix.ReportingService.ReportingService makes,
# from report definition files (.rdl XML) in a folder: the report "/Sales/Invoice" is the file
# <folder>/Sales/Invoice.rdl.
#   GetReportParameters(Report): the report's ReportParameter elements (name, data type, default values);
#   ListChildren(Item, Recursive): the folders and reports under a folder ("/" is the folder given).
# An unknown report or folder, or a file that is no report definition, gets a SOAP fault.
# No login is asked for. Usage: python3 stubs/ReportServer.py <port> <folder>  (port 0: a free one);
# it prints the URL it listens on (127.0.0.1) and serves until stopped.
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = "http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices"
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>%s</soap:Body></soap:Envelope>')


class Fault(Exception):
    pass


def local(tag):
    return tag.rsplit("}", 1)[-1]


def child(element, name):
    return next((c for c in element if local(c.tag) == name), None)


def text(element, name, default=""):
    found = child(element, name)
    return default if found is None or found.text is None else found.text.strip()


def find(path, suffix):
    # a report or folder path ("/a/b") as a file under the folder; None when it is not there
    parts = [p for p in path.split("/") if p]
    if not path.startswith("/") or any(p in (".", "..") for p in parts):
        raise Fault("The path of the item '%s' is not valid." % path)
    file = os.path.join(FOLDER, *parts) + suffix if parts else FOLDER
    return file if (os.path.isfile(file) if suffix else os.path.isdir(file)) else None


def get_report_parameters(request):
    report = text(request, "Report")
    file = find(report, ".rdl")
    if file is None:
        raise Fault("The item '%s' cannot be found." % report)
    try:
        root = ET.parse(file).getroot()
    except ET.ParseError as e:
        raise Fault("The report definition of '%s' is not valid: %s" % (report, e))
    if local(root.tag) != "Report":
        raise Fault("The report definition of '%s' is not valid." % report)
    out = []
    for parameter in (e for e in root.iter() if local(e.tag) == "ReportParameter"):
        default = child(parameter, "DefaultValue")
        values = child(default, "Values") if default is not None else None
        # literal values only: an expression ("=...") is worked out when the report runs
        defaults = "".join("<Value>%s</Value>" % escape(v.text or "") for v in (values if values is not None else [])
                           if local(v.tag) == "Value" and not (v.text or "").startswith("="))
        out.append("<ReportParameter><Name>%s</Name><Type>%s</Type><Nullable>%s</Nullable><AllowBlank>%s</AllowBlank>"
                   "<Prompt>%s</Prompt>%s</ReportParameter>" % (
                       escape(parameter.get("Name", "")), escape(text(parameter, "DataType", "String")),
                       text(parameter, "Nullable", "false").lower(), text(parameter, "AllowBlank", "false").lower(),
                       escape(text(parameter, "Prompt")), "<DefaultValues>%s</DefaultValues>" % defaults if defaults else ""))
    return "<GetReportParametersResponse xmlns=\"%s\"><Parameters>%s</Parameters></GetReportParametersResponse>" % (NS, "".join(out))


def list_children(request):
    item = text(request, "Item", "/")
    folder = find(item, "")
    if folder is None:
        raise Fault("The item '%s' cannot be found." % item)
    out = []

    def walk(directory, path):
        for name in sorted(os.listdir(directory)):
            file = os.path.join(directory, name)
            if os.path.isdir(file):
                out.append((path + name, "Folder"))
                if text(request, "Recursive").lower() == "true":
                    walk(file, path + name + "/")
            elif name.endswith(".rdl"):
                out.append((path + name[:-4], "Report"))

    walk(folder, item.rstrip("/") + "/")
    items = "".join("<CatalogItem><Name>%s</Name><Path>%s</Path><Type>%s</Type></CatalogItem>" % (
        escape(path.rsplit("/", 1)[-1]), escape(path), kind) for path, kind in out)
    return "<ListChildrenResponse xmlns=\"%s\"><CatalogItems>%s</CatalogItems></ListChildrenResponse>" % (NS, items)


METHODS = {"GetReportParameters": get_report_parameters, "ListChildren": list_children}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        status = 200
        try:
            envelope = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length", 0))))
            body = child(envelope, "Body")
            request = body[0] if body is not None and len(body) else None
            if request is None or local(request.tag) not in METHODS:
                raise Fault("The method is not supported by this stand-in.")
            answer = METHODS[local(request.tag)](request)
        except (Fault, ET.ParseError) as e:
            status = 500
            answer = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>" % escape(str(e))
        data = (ENVELOPE % answer).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    if len(sys.argv) != 3 or not os.path.isdir(sys.argv[2]):
        sys.exit("usage: python3 ReportServer.py <port> <folder of .rdl files>")
    FOLDER = os.path.abspath(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("listening on http://127.0.0.1:%d/ReportServer/ReportService.asmx" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
