#!/usr/bin/env python3
"""Stand-in for the geocoding service that GoogleMapGeocode calls, which cannot be reached here.

Answers GET /...?address=... with a GeocodeResponse XML: the address is looked up, case-insensitively
and with spaces normalised, in places.tsv beside this file (name, latitude, longitude).
Usage: geocoder.py [PORT]  (default: $GEOCODER_PORT or 8089), on 127.0.0.1.
"""
import os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs


def normalise(text):
    return " ".join(text.lower().split())


with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "places.tsv"), encoding="utf-8") as f:
    PLACES = {normalise(name): (lat, lng) for name, lat, lng in (line.rstrip("\n").split("\t") for line in f if line.strip())}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        address = parse_qs(urlparse(self.path).query).get("address", [""])[0]
        place = PLACES.get(normalise(address))
        if place:
            body = ("<GeocodeResponse><status>OK</status><result><geometry><location><lat>%s</lat><lng>%s</lng>"
                    "</location></geometry></result></GeocodeResponse>" % place)
        else:
            body = "<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>"
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1] if len(sys.argv) > 1 else os.environ.get("GEOCODER_PORT", "8089"))
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
