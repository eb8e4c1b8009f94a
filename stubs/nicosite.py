#!/usr/bin/env python3
"""Stand-in for the video site (its real hosts can't be reached here), for tests and the example.

A small HTTP proxy: the library reaches it through the system's default proxy (http_proxy).
It answers, for the site's host names, from nicosite-data.json beside it:
  GET  /watch/<video id>   the watch page WatchInfoContents parses (Video JSON, so.addVariable
                           calls, the mylist form); an unknown id gets 404.
  POST /<n>/api/ (message server, any host starting with "msg.")
                           <thread thread=".." res_from=".." fork="1"/> elements, answered with a
                           <packet> of each thread's header and its stored chats (fork or not),
                           from res_from on (negative: the last -res_from chats).
  GET  /files/<name>       the text of that file in the data, for the download jobs.
  anything else            404.
Usage: python3 nicosite.py [--port N]   (prints "PORT n" once it listens; 0 picks a free port)
"""
import json, os, re, sys, time, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape, quoteattr

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "nicosite-data.json"), encoding="utf-8"))
VIDEOS = {v["id"]: v for v in DATA["videos"]}


def watch_page(v):
    video = {"v": v["thread"], "id": v["id"], "title": v["title"], "description": v["description"],
             "thumbnail": "http://tn.example.invalid/smile?i=" + v["id"][2:], "postedAt": v["postedAt"],
             "length": v["length"], "viewCount": v["views"], "mylistCount": v["mylists"],
             "isDeleted": False, "isMymemory": False, "isMonetized": False, "isR18": False,
             "tags": v["tags"], "lockedTags": v["lockedTags"],
             "mainCommunityId": None, "communityId": None, "channelId": None}
    var = [("v", v["thread"]), ("deleted", "0"), ("mylist_counter", str(v["mylists"])),
           ("movie_type", "mp4"), ("country_code", v["country"]), ("has_owner_thread", "1" if "fork" in DATA["threads"].get(v["thread"], {}) else "0"),
           ("wv_time", str(int(time.time()))), ("category", v["category"]), ("csrfToken", v["csrfToken"])]
    script = "\n".join('so.addVariable("%s", "%s");' % (k, urllib.parse.quote_plus(x)) for k, x in var)
    options = "".join('<option value="%s">%s</option>' % (escape(i), escape(n)) for i, n in v["mylistGroups"])
    return ("<html><head><title>%s</title></head><body>\n<script type=\"text/javascript\">\nvar Video = %s;\n</script>\n"
            "<script type=\"text/javascript\">\nvar so = new SWFObject(\"player.swf\", \"flvplayer\", \"544\", \"384\", 9);\n%s\n"
            "so.addParam(\"allowScriptAccess\", \"always\");\n</script>\n"
            "<form name=\"mylist_form\" action=\"/mylist_add\"><input type=\"hidden\" name=\"csrf_token\" value=\"%s\">"
            "<select name=\"group_id\">%s</select></form>\n</body></html>\n") % (
        escape(v["title"]), json.dumps(video), script, escape(v["csrfToken"]), options)


def thread_packet(body):
    out = []
    for attrs in re.findall(r"<thread\s([^>]*?)/?>", body):
        a = dict(re.findall(r'(\w+)="([^"]*)"', attrs))
        tid, fork = a.get("thread", ""), a.get("fork", "0") == "1"
        t = DATA["threads"].get(tid)
        if t is None:
            out.append('<thread resultcode="1" thread=%s/>' % quoteattr(tid))
            continue
        chats = [dict(c, no=i + 1) for i, c in enumerate(t.get("fork" if fork else "chats", []))]
        res_from = int(a.get("res_from", "-1000"))
        chats = chats[res_from:] if res_from < 0 else [c for c in chats if c["no"] >= res_from]
        out.append('<thread resultcode="0" thread=%s last_res="%d" ticket="0x%08x" revision="1"%s server_time="%d"/>' % (
            quoteattr(tid), len(t.get("fork" if fork else "chats", [])), int(tid) & 0xffffffff, ' fork="1"' if fork else "", int(time.time())))
        for c in chats:
            out.append('<chat thread=%s no="%d" vpos="%d" date="%d" mail=%s user_id=%s%s%s>%s</chat>' % (
                quoteattr(tid), c["no"], c["vpos"], c["date"], quoteattr(c["mail"]), quoteattr(c["user_id"]),
                ' premium="1"' if c.get("premium") else "", ' fork="1"' if fork else "", escape(c["text"])))
    return '<?xml version="1.0" encoding="UTF-8"?><packet>' + "".join(out) + "</packet>"


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, *args):
        pass

    def reply(self, code, body, ctype="text/html; charset=utf-8"):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def handle_any(self, body):
        url = urllib.parse.urlsplit(self.path)
        host, path = (url.hostname or self.headers.get("Host", "")).lower(), url.path
        m = re.match(r"^/watch/([^/?]+)$", path)
        if host.startswith("msg.") and self.command == "POST":
            self.reply(200, thread_packet(body), "text/xml; charset=utf-8")
        elif m:
            v = VIDEOS.get(m.group(1))
            self.reply(200, watch_page(v)) if v else self.reply(404, "<html><body>not found</body></html>")
        elif path.startswith("/files/") and path[7:] in DATA["files"]:
            self.reply(200, DATA["files"][path[7:]], "text/plain; charset=utf-8")
        else:
            self.reply(404, "not found", "text/plain")

    def do_GET(self):
        self.handle_any("")

    def do_POST(self):
        n = int(self.headers.get("Content-Length", "0"))
        self.handle_any(self.rfile.read(n).decode("utf-8"))


if __name__ == "__main__":
    port = int(sys.argv[sys.argv.index("--port") + 1]) if "--port" in sys.argv else 0
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("PORT %d" % server.server_address[1], flush=True)
    server.serve_forever()
