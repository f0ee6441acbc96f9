#!/usr/bin/env python3
"""Stand-in for the Momo web server, for trying and testing the program on this machine.

    python3 server.py PORT DATA_FOLDER

Listens on 127.0.0.1:PORT and keeps its users and pictures in DATA_FOLDER (users.json,
pictures.json and the PNG files). Pages:
  POST /api       getPictureCount, signIn, addNewPicture; answers JSON with STATUS "200" or "404"
  GET/POST /register   a form that creates a user (LOGIN, PASSWORD)
  GET /go?id=LOGIN&acode=ACCODE or /go?sid=SID   that user's or session's pictures
  GET /pic/NAME   one picture
"""
import email.parser, email.policy, html, json, os, secrets, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

PORT, DATA = int(sys.argv[1]), sys.argv[2]
LOCK = threading.Lock()


def load(name, empty):
    path = os.path.join(DATA, name)
    if not os.path.exists(path):
        return empty
    with open(path) as f:
        return json.load(f)


def save(name, value):
    with open(os.path.join(DATA, name), "w") as f:
        json.dump(value, f, indent=1)


def owner(form):
    """A signed-in user's pictures belong to the login, an anonymous one's to the session id."""
    return "user:" + form.get("LOGIN", "") if form.get("regedUser") == "1" else "sid:" + form.get("SID", "")


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body, kind="text/html; charset=utf-8"):
        data = body if isinstance(body, bytes) else body.encode()
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def form(self):
        """The posted fields as a dict; a multipart file field is kept as bytes."""
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        kind = self.headers.get("Content-Type", "")
        if not kind.startswith("multipart/"):
            return {k: v[0] for k, v in parse_qs(body.decode()).items()}
        message = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(
            b"Content-Type: " + kind.encode() + b"\r\n\r\n" + body)
        return {part.get_param("name", header="content-disposition"):
                part.get_payload(decode=True) if part.get_filename() else part.get_content()
                for part in message.iter_parts()}

    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        if url.path == "/register":
            self.answer(200, "<form method=post>Login (e-mail) <input name=LOGIN> Password "
                             "<input name=PASSWORD type=password> <button>Register</button></form>")
        elif url.path == "/go":
            with LOCK:
                users = load("users.json", {})
                pictures = load("pictures.json", [])
            if "id" in query:
                user = users.get(query["id"])
                if not user or user["ACCODE"] == "" or user["ACCODE"] != query.get("acode"):
                    return self.answer(403, "Wrong login or access code")
                mine = "user:" + query["id"]
            else:
                mine = "sid:" + query.get("sid", "")
            items = "".join('<li><a href="/pic/%s">%s</a></li>' % (p["FILE"], p["FILE"])
                            for p in pictures if p["OWNER"] == mine)
            self.answer(200, "<h1>My images</h1><ul>%s</ul>" % items)
        elif url.path.startswith("/pic/") and os.path.basename(url.path) == url.path[5:] \
                and os.path.isfile(os.path.join(DATA, url.path[5:])):
            with open(os.path.join(DATA, url.path[5:]), "rb") as f:
                self.answer(200, f.read(), "image/png")
        else:
            self.answer(404, "Not found")

    def do_POST(self):
        path, form = urlsplit(self.path).path, self.form()
        with LOCK:
            users = load("users.json", {})
            if path == "/register":
                login, password = form.get("LOGIN", ""), form.get("PASSWORD", "")
                if not login or not password or login in users:
                    return self.answer(409, "Login empty or taken")
                users[login] = {"PASSWORD": password, "ACCODE": ""}
                save("users.json", users)
                return self.answer(200, "Registered " + html.escape(login))
            if path != "/api":
                return self.answer(404, "Not found")
            pictures = load("pictures.json", [])
            if "getPictureCount" in form:
                result = {"STATUS": "200", "COUNT": sum(p["OWNER"] == owner(form) for p in pictures)}
            elif "signIn" in form:
                user = users.get(form.get("LOGIN", ""))
                if user and user["PASSWORD"] == form.get("PASSWORD"):
                    user["ACCODE"] = secrets.token_hex(8)
                    save("users.json", users)
                    mine = "user:" + form["LOGIN"]
                    result = {"STATUS": "200", "ACCODE": user["ACCODE"],
                              "COUNT": sum(p["OWNER"] == mine for p in pictures)}
                else:
                    result = {"STATUS": "404"}
            elif "addNewPicture" in form and isinstance(form.get("PICTURE"), bytes):
                name = "%d.png" % (len(pictures) + 1)
                with open(os.path.join(DATA, name), "wb") as f:
                    f.write(form["PICTURE"])
                pictures.append(dict({k: form.get(k, "") for k in ("HOST", "IP", "REGION", "LANG")},
                                     FILE=name, OWNER=owner(form)))
                save("pictures.json", pictures)
                result = {"STATUS": "200", "LINK": "http://%s/pic/%s" % (self.headers["Host"], name)}
            else:
                result = {"STATUS": "400"}
        self.answer(200, json.dumps(result), "application/json")


os.makedirs(DATA, exist_ok=True)
ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
