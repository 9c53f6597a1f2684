#!/usr/bin/env python3
"""Stand-in store for AmazonAffiliateHelper: serves on 127.0.0.1 a search page for ?k=<keyword>
listing the items of store_catalog.tsv (beside this file) whose titles hold the keyword, in the
markup the helper reads. Usage: python3 stubs/store.py [port]  (default 8123)."""
import html, http.server, os, sys, urllib.parse

CATALOG = os.path.join(os.path.dirname(os.path.abspath(__file__)), "store_catalog.tsv")


def page(keyword):
    items = []
    with open(CATALOG, encoding="utf-8") as f:
        for line in f.read().splitlines():
            title, image, code, price = (line.split("\t") + [""] * 4)[:4]
            if keyword.lower() in title.lower():
                price_span = f'<span class="a-offscreen">{html.escape(price)}</span>' if price else ""
                items.append(f'<div class="sg-col-inner"><a href="/item/dp/{code}/ref=sr_1">'
                             f'<img src="{html.escape(image)}"></a>'
                             f'<span class="a-size-base-plus">{html.escape(title)}</span>{price_span}</div>')
    return "<html><body>" + "".join(items) + "</body></html>"


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        query = urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query)
        body = page(query.get("k", [""])[0]).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    server = http.server.HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8123), Handler)
    print(f"store stand-in on http://127.0.0.1:{server.server_port}/s?k=", flush=True)
    server.serve_forever()
