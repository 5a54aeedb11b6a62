#!/usr/bin/env python3
"""Stand-in for the three blog sites the downloader reads: blog.sina.com.cn, hi.baidu.com and
www.cnblogs.com, which can't be reached here. The program reaches it as its HTTP proxy
(http_proxy=http://127.0.0.1:PORT), so each request arrives with its full URL.

It holds blogs as data (DATA/<site>/<name>/blog.json and the images beside it) and renders every
page from that data on each request, in markup that the pattern dialogs' default patterns match.

    python3 stubs/blogsites.py PORT [DATA]
"""
import json
import mimetypes
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

PAGE_SIZE = 3
HOSTS = {'blog.sina.com.cn': 'sina', 'hi.baidu.com': 'baidu', 'www.cnblogs.com': 'cnblogs'}
DATA = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'blogs')


def load(site, name):
    path = os.path.join(DATA, site, name, 'blog.json')
    if not os.path.isfile(path):
        return None
    with open(path, encoding='utf-8') as f:
        blog = json.load(f)
    blog['name'] = name
    return blog


def find(site, key):
    """A blog by its address name, or on Sina by its numeric uid too."""
    folder = os.path.join(DATA, site)
    for name in sorted(os.listdir(folder)) if os.path.isdir(folder) else []:
        blog = load(site, name)
        if blog and key in (name, blog.get('uid')):
            return blog
    return None


def post(blog, post_id):
    return next((p for p in blog['posts'] if p['id'] == post_id), None)


def page(blog, n):
    return blog['posts'][n * PAGE_SIZE:(n + 1) * PAGE_SIZE] if n >= 0 else []


def body(site, blog, p, img):
    """The post's body with each {image:FILE} written in the site's own img markup."""
    base = 'http://%s/%s/img/' % (next(h for h, s in HOSTS.items() if s == site), blog['name'])
    return re.sub(r'\{image:([^}]+)\}', lambda m: img % (base + m.group(1)), p['body'])


def doc(title, inner):
    return '<html>\r\n<head><meta charset="utf-8"><title>%s</title></head>\r\n<body>\r\n%s\r\n</body>\r\n</html>\r\n' % (title, inner)


def sina(parts, query):
    if len(parts) == 1:
        blog = find('sina', parts[0])
        return blog and doc(blog['title'], '<span class="strong" id="blogname">%s</span>\r\n'
                            '<img id="blogInfoPhoto" src="http://blog.sina.com.cn/%s/img/%s" alt="">\r\n'
                            '<script>\r\nvar uid = "%s";\r\n</script>' % (blog['title'], blog['name'], blog['avatar'], blog['uid']))
    m = re.fullmatch(r'articlelist_(\w+)_0_(\d+)\.html', parts[1]) if parts[0] == 's' and len(parts) == 2 else None
    if m:
        blog = find('sina', m.group(1))
        return blog and doc(blog['title'], ''.join(
            '<div class="articleTitle">\r\n<span class="atc_title"><a href="http://blog.sina.com.cn/s/blog_%s_%s.html" target="_blank">%s</a></span>\r\n'
            '<span></span>\r\n<span class="time space6">(%s)</span>\r\n</div>\r\n' % (blog['uid'], p['id'], p['title'], p['time'])
            for p in page(blog, int(m.group(2)) - 1)))
    m = re.fullmatch(r'blog_(\w+)_(\w+)\.html', parts[1]) if parts[0] == 's' and len(parts) == 2 else None
    blog = m and find('sina', m.group(1))
    p = blog and post(blog, m.group(2))
    return p and doc(p['title'], '<h2>%s</h2>\r\n<table><tr><td>分类：<a href="http://blog.sina.com.cn/s/articlelist_%s_0_1.html">%s</a></td></tr></table>\r\n'
                     '<div id="articleBody" class="articleContent">%s</div>' % (p['title'], blog['uid'], p['category'], body('sina', blog, p, '<img SRC="%s" alt="">')))


def baidu(parts, query):
    blog = find('baidu', parts[0])
    if not blog:
        return None
    if len(parts) == 1:
        return doc(blog['title'], '<div class="portrait"><img src="http://hi.baidu.com/%s/img/%s" /></div>\r\n'
                   '<a href="http://hi.baidu.com/%s/rss">RSS</a>' % (blog['name'], blog['avatar'], blog['name']))
    if parts[1:3] == ['blog', 'index'] and len(parts) == 4 and parts[3].isdigit():
        return doc(blog['title'], ''.join(
            '<div class="tit"><a href="/%s/item/%s" target="_blank">%s</a></div>\r\n<div class="date">%s</div>\r\n' % (blog['name'], p['id'], p['title'], p['time'])
            for p in page(blog, int(parts[3]))))
    p = post(blog, parts[2]) if parts[1] == 'item' and len(parts) == 3 else None
    return p and doc(p['title'], '<h2>%s</h2>\r\n<div id="blog_text" class="cnt">%s</div>\r\n<a href="/%s/blog/category/%s">类别：%s</a>'
                     % (p['title'], body('baidu', blog, p, '<img src="%s">'), blog['name'], p['category'], p['category']))


def cnblogs(parts, query):
    blog = find('cnblogs', parts[0])
    if not blog:
        return None
    if len(parts) == 1:
        return doc(blog['title'], '<a id="Header1_HeaderTitle" class="headermaintitle" href="http://www.cnblogs.com/%s/">%s</a>\r\n'
                   '<img class="author_avatar" src="http://www.cnblogs.com/%s/img/%s" alt="" />\r\n'
                   "<script>var currentBlogApp = '%s';</script>" % (blog['name'], blog['title'], blog['name'], blog['avatar'], blog['name']))
    if parts[1:] == ['default.html'] and query.get('OnlyTitle') == ['1'] and query.get('page', [''])[0].isdigit():
        return doc(blog['title'], ''.join(
            '<div class="postTitle"><a id="homepage1_TitleUrl_%d" class="postTitle2" href="http://www.cnblogs.com/%s/p/%s.html">%s</a></div>\r\n'
            '<div class="postDesc">posted @ %s %s</div>\r\n' % (i, blog['name'], p['id'], p['title'], p['time'], blog['name'])
            for i, p in enumerate(page(blog, int(query['page'][0]) - 1))))
    m = re.fullmatch(r'(\w+)\.html', parts[2]) if parts[1] == 'p' and len(parts) == 3 else None
    p = m and post(blog, m.group(1))
    return p and doc(p['title'], '<h2>%s</h2>\r\n<div id="BlogPostCategory">分类：<a href="http://www.cnblogs.com/%s/">%s</a></div>\r\n'
                     '<div id="cnblogs_post_body">%s</div>' % (p['title'], blog['name'], p['category'], body('cnblogs', blog, p, '<img src="%s" alt="" />')))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path if '://' in self.path else 'http://' + self.headers.get('Host', '') + self.path)
        site = HOSTS.get(url.hostname or '')
        parts = [p for p in url.path.split('/') if p]
        data, kind = None, 'text/html; charset=utf-8'
        if site and len(parts) == 3 and parts[1] == 'img' and find(site, parts[0]):
            path = os.path.join(DATA, site, parts[0], parts[2])
            if os.path.isfile(path):
                with open(path, 'rb') as f:
                    data, kind = f.read(), mimetypes.guess_type(path)[0] or 'application/octet-stream'
        elif site and parts:
            text = globals()[site](parts, parse_qs(url.query))
            data = text and text.encode('utf-8')
        self.send_response(200 if data else 404)
        data = data or b'<html><body>404 Not Found</body></html>'
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
