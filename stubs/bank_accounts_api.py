#!/usr/bin/env python3
"""Stand-in for the bank's accounts API, which cannot be reached from here.

GET /accounts/v4/accounts with an "Authorization: Bearer <token>" header answers the JSON list of
AccountResponse (ContainerName, and Accounts of Accountv4) read from the file named at start;
without the header, or with another token than the one given at start, it answers 401.
It prints the accounts URL once it listens.

    python3 stubs/bank_accounts_api.py stubs/accounts.json [port] [token]
    (port 5005 when left out, 0 for any free one; any token is taken when none is given)
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

PATH = "/accounts/v4/accounts"


class AccountsHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path.split("?")[0] != PATH:
            self.send_error(404)
            return
        authorization = self.headers.get("Authorization", "")
        token = authorization[len("Bearer "):].strip()
        if not authorization.startswith("Bearer ") or not token or self.server.token not in (None, token):
            self.send_error(401)
            return
        body = json.dumps(self.server.accounts).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    with open(sys.argv[1], encoding="utf-8") as accounts_file:
        accounts = json.load(accounts_file)
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 5005
    server = HTTPServer(("127.0.0.1", port), AccountsHandler)
    server.accounts = accounts
    server.token = sys.argv[3] if len(sys.argv) > 3 else None
    print("http://127.0.0.1:%d%s" % (server.server_port, PATH), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
