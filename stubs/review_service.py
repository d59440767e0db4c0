# Stand-in for the review service (http://reviews.example/services/review.php), which can't be
# reached here. The dialog gets to it through http_proxy=http://127.0.0.1:PORT.
# Usage: python3 stubs/review_service.py PORT STORE  (each accepted review is added to STORE as a JSON line)
import json, re, sys, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

FIELDS = ("ReviewApp", "SoftwareVersion", "SerialKey", "Name", "Email", "ReviewMsg", "Rating", "YourOS")


def read_review(body):
    """Reads each element on its own, as the body is not one well-formed document."""
    review = {}
    for name in FIELDS:
        match = re.search(r"<%s>.*?</%s>" % (name, name), body, re.S)
        if not match:
            raise ValueError("missing " + name)
        review[name] = ET.fromstring(match.group(0)).text or ""
    return review


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        url = urlsplit(self.path)
        if (url.hostname or self.headers.get("Host", "")).split(":")[0] != "reviews.example" or url.path != "/services/review.php":
            return self.send_error(404)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        try:
            review = read_review(body)
        except (ValueError, ET.ParseError) as error:
            return self.send_error(400, str(error))
        with open(sys.argv[2], "a", encoding="utf-8") as store:
            store.write(json.dumps(review, ensure_ascii=False) + "\n")
        reply = "Thank you, %s, for your review of %s." % (review["Name"], review["ReviewApp"])
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.end_headers()
        self.wfile.write(reply.encode("utf-8"))


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
