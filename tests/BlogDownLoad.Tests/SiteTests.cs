/*
 * Runs each site's downloader against a local Python server that the fixture starts and sets as
 * the default web proxy, so requests to the blog addresses reach that server. The fixture also
 * saves every site's patterns from its dialog defaults, which the login, list, article and
 * download calls then read by type key. The first tests call BlogLogin, ArticListInfo, ArticleInfo
 * and InnerHtml directly; the later ones open the real windows, click their buttons and pump
 * messages with Until until background work re-enables the controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BlogBLL;
using BlogModel;
using Xunit;

namespace BlogDownLoad.Tests
{
    /// <summary>
    /// Starts the stand-in for the three blog sites on a free port, points WebClient at it as the
    /// proxy and saves each site's patterns from its dialog's defaults.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can kill the server when this class's tests finish.
        /// </summary>
        private readonly Process server;

        public static string Stubs
        {
            get
            {
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs")))
                {
                    // TrimEnd drops the trailing separator that BaseDirectory carries, so
                    // GetDirectoryName yields the parent rather than the same folder.
                    root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
                }
                return Path.Combine(root, "stubs");
            }
        }

        public StandInFixture()
        {
            // Binding to port 0 lets the OS choose a free port; the listener is stopped at once so
            // the server can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The script path is quoted so a path with spaces stays one argument, and the port
            // follows it; UseShellExecute false starts python3 directly instead of through the
            // shell.
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Stubs, "blogsites.py") + "\" " + port) { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart (about ten seconds), until a TCP connect
            // succeeds; if none does, the loop just ends and the tests fail on their requests.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Every WebRequest that uses the default proxy now goes to the local server, which
            // must answer for all three sites' host names.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);

            // Saves each dialog's defaults under its type key, so the downloaders below read the
            // same patterns the dialog tests check.
            PatternDialogTests.SaveDefaults(new frmSinaRegexConfig(), "Sina");
            PatternDialogTests.SaveDefaults(new frmBaiduRegexConfig(), "Baidu");
            PatternDialogTests.SaveDefaults(new frmCnBlogsRegexConfig(), "CnBlogs");
        }

        public void Dispose()
        {
            // Ends the server process once every test in the fixture's class has run.
            server.Kill();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one StandInFixture before the first test here and dispose it
    /// after the last, so all these tests share one server and proxy.
    /// </summary>
    public class SiteTests : IClassFixture<StandInFixture>
    {
        /// <summary>
        /// What each downloader window passes for its site: type, fetch kind, the prefix its tree
        /// puts before list addresses, and the stand-in's sample blog.
        /// </summary>
        private static readonly Dictionary<string, string[]> Sites = new Dictionary<string, string[]>
        {
            { "Sina", new[] { "UTF8", "", "sina/sampleblogger" } },
            { "Baidu", new[] { "Default", "http://hi.baidu.com", "baidu/exampleuser" } },
            { "CnBlogs", new[] { "UTF8", "", "cnblogs/dralavik" } },
        };

        /// <summary>
        /// Fetches and parses one list page with the type's fetch kind, then puts the type's prefix
        /// before each item's address; the only non-empty prefix is the host, for the site whose
        /// list gives relative addresses.
        /// </summary>
        private static List<ArticleList> List(string type, string url)
        {
            List<ArticleList> list = new ArticListInfo(type, url, Sites[type][0]).GetArticleList();
            list.ForEach(item => item.ArticleUrl = Sites[type][1] + item.ArticleUrl);
            return list;
        }

        [Theory]
        [InlineData("Sina", "http://blog.sina.com.cn/sampleblogger", "示例新浪博客", "1234567890", "http://blog.sina.com.cn/s/articlelist_1234567890_0_1.html")]
        [InlineData("Baidu", "hi.baidu.com/exampleuser", "示例百度空间", "exampleuser", "http://hi.baidu.com/exampleuser/blog/index/0")]
        [InlineData("CnBlogs", "http://www.cnblogs.com/dralavik\r\n", "示例博客园", "dralavik", "http://www.cnblogs.com/dralavik/default.html?page=1&OnlyTitle=1")]
        public void LoginReadsTheBlogAndGivesTheFirstListAddress(string type, string address, string title, string uid, string listUrl)
        {
            // Login returns the first list address and fills the static Blog fields read next; one
            // case adds a trailing CRLF and another omits the scheme, so Login must handle both.
            Assert.Equal(listUrl, BlogLogin.Login(address, type, Sites[type][0]));
            Assert.Equal(title, Blog.BlogTitle);
            Assert.Equal(uid, Blog.Uid);
            // Only the end is checked, since the avatar address carries the site's host.
            Assert.EndsWith("/img/avatar.png", Blog.BlogPhoto);
        }

        [Theory]
        [InlineData("Baidu", "hi.baidu.com/nobody")]
        [InlineData("CnBlogs", "http://www.cnblogs.com/nobody")]
        public void LoginToAnAddressWithNoBlogFails(string type, string address)
        {
            // An empty string, not an exception, is how Login reports an address with no blog.
            Assert.Equal("", BlogLogin.Login(address, type, Sites[type][0]));
        }

        [Theory]
        [InlineData("Sina", "http://blog.sina.com.cn/s/articlelist_1234567890_0_*.html", 1)]
        [InlineData("Baidu", "http://hi.baidu.com/exampleuser/blog/index/*", 0)]
        [InlineData("CnBlogs", "http://www.cnblogs.com/dralavik/default.html?page=*&OnlyTitle=1", 1)]
        public void ListPagesGiveTheirPosts(string type, string listUrl, int first)
        {
            // The list address has * where the page number goes; one site numbers pages from 0 and
            // the others from 1, hence first.
            List<ArticleList> page1 = List(type, listUrl.Replace("*", first.ToString()));
            List<ArticleList> page2 = List(type, listUrl.Replace("*", (first + 1).ToString()));

            // The server's sample blog has three posts on its first page and one on its second,
            // while the page after that gives an empty list rather than an error.
            Assert.Equal(3, page1.Count);
            Assert.StartsWith("春游记", page1[0].ArticleTitle);
            Assert.Equal("2012-04-08 09:30", page1[0].ArticleTime);
            Assert.Equal("读书笔记：红楼梦", page1[1].ArticleTitle);
            Assert.Single(page2);
            Assert.Equal("新年快乐", page2[0].ArticleTitle);
            Assert.Equal("2012-01-23 00:01", page2[0].ArticleTime);
            Assert.Contains("104", page2[0].ArticleUrl);
            Assert.Empty(List(type, listUrl.Replace("*", (first + 2).ToString())));
            // GetLeftPart(Authority) keeps scheme and host only, so this asks the same host for a
            // path that has no blog.
            Assert.Empty(List(type, new Uri(listUrl).GetLeftPart(UriPartial.Authority) + "/nobody"));
        }

        [Theory]
        [InlineData("Sina", "http://blog.sina.com.cn/s/articlelist_1234567890_0_1.html")]
        [InlineData("Baidu", "http://hi.baidu.com/exampleuser/blog/index/0")]
        [InlineData("CnBlogs", "http://www.cnblogs.com/dralavik/default.html?page=1&OnlyTitle=1")]
        public void AnArticleIsReadAndDecoratedForThePreview(string type, string listUrl)
        {
            List<ArticleList> list = List(type, listUrl);

            // Both are fetched before either is read, as two download batches do at once.
            ArticleInfo first = new ArticleInfo(type, list[0].ArticleUrl, Sites[type][0]);
            ArticleInfo second = new ArticleInfo(type, list[1].ArticleUrl, Sites[type][0]);
            // Reading the first object after the second was fetched checks that each ArticleInfo
            // keeps its own page instead of sharing one.
            Article article = first.GetArticle();
            Assert.Contains("周末去郊外踏青", article.ArticleContent);
            Assert.Equal("游记", article.ArticleType);
            Assert.Equal(2, article.ArticleImages.Count);
            // EndsWith ignores the host part of each image address.
            Assert.EndsWith("/img/spring.png", article.ArticleImages[0].PicUrl);
            Assert.EndsWith("/img/river.gif", article.ArticleImages[1].PicUrl);

            article = second.GetArticle();
            // DecorateHtml fills the type's saved template; arguments go title, URL, time, type,
            // content, then the type key.
            string preview = InnerHtml.DecorateHtml(list[1].ArticleTitle, list[1].ArticleUrl, list[1].ArticleTime, article.ArticleType, article.ArticleContent, type);
            Assert.Contains("<title>读书笔记：红楼梦</title>", preview);
            Assert.Contains(list[1].ArticleUrl, preview);
            Assert.Contains("读书", preview);
            Assert.Contains("2012-03-21 20:15", preview);
            // The saved font pattern must strip the article's font style, leaving "<font >" as in
            // the rule test.
            Assert.Contains("<font >重点</font>", preview);
        }

        [Theory]
        [InlineData("Sina", "http://blog.sina.com.cn/s/articlelist_1234567890_0_1.html")]
        [InlineData("Baidu", "http://hi.baidu.com/exampleuser/blog/index/0")]
        [InlineData("CnBlogs", "http://www.cnblogs.com/dralavik/default.html?page=1&OnlyTitle=1")]
        public void DownloadWritesThePageWithItsImages(string type, string listUrl)
        {
            ArticleList item = List(type, listUrl)[0];
            // Pages go to a DownLoad folder next to the executable, named by the filtered title,
            // with images in a folder of the same name.
            string folder = Path.Combine(Application.StartupPath, "DownLoad");
            string name = ControlDLL.DownLoadArticle.Filter(item.ArticleTitle);
            // Deleting the page first means the read below can only succeed if this run wrote it.
            File.Delete(Path.Combine(folder, name + ".html"));

            ArticleInfo articleInfo = new ArticleInfo(type, item.ArticleUrl, Sites[type][0]);
            // DownLoadArticle gets the parsed article along with the list's title and time.
            articleInfo.DownLoadArticle(articleInfo.GetArticle(), item.ArticleTitle, item.ArticleTime);

            string page = File.ReadAllText(Path.Combine(folder, name + ".html"));
            Assert.Contains("<title>" + name + "</title>", page);
            // Image sources must be rewritten to the page's folder name plus the zero-based index
            // and the source extension.
            Assert.Contains("src=\"" + name + "/0.png\"", page, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("src=\"" + name + "/1.gif\"", page, StringComparison.OrdinalIgnoreCase);
            string images = Path.Combine(StandInFixture.Stubs, "blogs", Sites[type][2]);
            // Saved images must equal the server's source files byte for byte, read from the
            // sample blog folder under stubs.
            Assert.Equal(File.ReadAllBytes(Path.Combine(images, "spring.png")), File.ReadAllBytes(Path.Combine(folder, name, "0.png")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(images, "river.gif")), File.ReadAllBytes(Path.Combine(folder, name, "1.gif")));
        }

        private static T Find<T>(Form window, string name) where T : Control
        {
            // Find also searches nested controls, and Single throws unless exactly one control has
            // the name.
            return (T)window.Controls.Find(name, true).Single();
        }

        private static string Status(Form window, string name)
        {
            // Status texts are items of the ssBlog StatusStrip, looked up by item name.
            return Find<StatusStrip>(window, "ssBlog").Items[name].Text;
        }

        /// <summary>
        /// Pumps the window's messages, as its own loop would, until done holds or ten seconds pass.
        /// </summary>
        private static bool Until(Func<bool> done)
        {
            // Up to 200 passes of 50 ms, about ten seconds; DoEvents lets the window handle queued
            // messages while the test thread waits.
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // done is checked once more, so a condition met during the last pass still counts.
            return done();
        }

        /// <summary>
        /// Opens the site's downloader window, logs in with its address and sets the page boxes.
        /// </summary>
        private static Form LoggedIn(string type, string listUrl, string start, string end)
        {
            // Any type key other than the first two opens the third window.
            Type windowType = type == "Sina" ? typeof(frmSinaBlog) : type == "Baidu" ? typeof(frmBaiduBlog) : typeof(frmCnBlogs);
            Form window = (Form)Activator.CreateInstance(windowType);
            // Shown because PerformClick raises Click only on a control that can be selected,
            // which needs it visible.
            window.Show();
            Find<Button>(window, "btnLogin").PerformClick();
            // The wait passes once the status shows the blog title prefix and the login button is
            // enabled again, which marks login as finished.
            Assert.True(Until(() => Status(window, "lblBlogInfo").StartsWith("博客标题") && Find<Button>(window, "btnLogin").Enabled));
            // After login the address box is reused for the list address with * as page number,
            // and paging is switched on with the given start and end.
            Find<TextBox>(window, "txtBlogUrl").Text = listUrl;
            Find<CheckBox>(window, "chkAllowPages").Checked = true;
            Find<TextBox>(window, "txtStart").Text = start;
            Find<TextBox>(window, "txtEnd").Text = end;
            return window;
        }

        [Theory]
        [InlineData("Sina", "http://blog.sina.com.cn/s/articlelist_1234567890_0_*.html", 1)]
        [InlineData("Baidu", "http://hi.baidu.com/exampleuser/blog/index/*", 0)]
        public void ShowAndDownloadComeBackOnlyWhenEveryPageIsListed(string type, string listUrl, int first)
        {
            // Pages first to first+2 are asked for; the third is empty, so four top-level nodes
            // are expected, one per post.
            Form window = LoggedIn(type, listUrl, first.ToString(), (first + 2).ToString());
            // Three runs check that each click rebuilds the tree instead of adding to it, as the
            // count must stay four.
            for (int run = 0; run < 3; run++)
            {
                // The page threads are held at the window's lock until all have started, so the
                // order in which they list is left to the scheduler.
                lock (window)
                {
                    Find<Button>(window, "btnShow").PerformClick();
                    // Sleeping inside the lock keeps it held while the page threads start.
                    Thread.Sleep(100);
                }
                // The download button coming back enabled marks the end of listing, and the count
                // then shows no page was lost or listed twice.
                Assert.True(Until(() => Find<Button>(window, "btnDownload").Enabled));
                Assert.Equal(4, Find<TreeView>(window, "tvBlogList").Nodes.Count);
            }
            window.Dispose();
        }

        [Fact]
        public void AFailedArticleIsCountedAndTheRestAreDownloaded()
        {
            Form window = LoggedIn("Baidu", "http://hi.baidu.com/exampleuser/blog/index/*", "0", "1");
            TreeView tree = Find<TreeView>(window, "tvBlogList");
            Find<Button>(window, "btnShow").PerformClick();
            // The wait needs both the enabled button and all four posts in the tree.
            Assert.True(Until(() => Find<Button>(window, "btnDownload").Enabled && tree.Nodes.Count == 4));
            // A post's child node holds its address; pointing the first one at a missing item
            // makes that download fail.
            tree.Nodes[0].Nodes[0].Text = "http://hi.baidu.com/exampleuser/item/none";
            // The last post's page is deleted so finding it afterwards proves downloading went on
            // past the failure.
            string last = Path.Combine(Application.StartupPath, "DownLoad", ControlDLL.DownLoadArticle.Filter(tree.Nodes[3].Text) + ".html");
            File.Delete(last);

            // Answers Yes in the confirm box, which runs its own message loop on this thread.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            // Setting DialogResult on the modal box closes it, which lets PerformClick return.
            answer.Tick += (sender, e) =>
            {
                Form confirm = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "确认下载");
                if (confirm != null)
                {
                    confirm.DialogResult = DialogResult.Yes;
                }
            };
            // Started before the click because PerformClick blocks inside the box's modal loop,
            // where timer ticks still arrive.
            answer.Start();
            Find<Button>(window, "btnDownload").PerformClick();
            answer.Stop();
            Assert.True(Until(() => Status(window, "lblNum").StartsWith("全部下载完毕")));
            // The final status must count exactly one failed article.
            Assert.Equal("全部下载完毕！1篇下载失败！", Status(window, "lblNum"));
            Assert.True(File.Exists(last));
            window.Dispose();
        }

        [Fact]
        public void PageBoxesThatAreNotNumbersListPageOne()
        {
            // The start box holds a non-numeric character and the end box 1; only page 1 should be
            // listed, which on this site's 0-based numbering holds one post.
            Form window = LoggedIn("Baidu", "http://hi.baidu.com/exampleuser/blog/index/*", "一", "1");

            Find<Button>(window, "btnShow").PerformClick();
            // The wait needs both buttons enabled and at least one node, so it cannot pass before
            // listing has begun.
            Assert.True(Until(() => Find<Button>(window, "btnShow").Enabled && Find<Button>(window, "btnDownload").Enabled && Find<TreeView>(window, "tvBlogList").Nodes.Count > 0));
            // One node means only the single post on page 1 was listed.
            Assert.Equal(1, Find<TreeView>(window, "tvBlogList").Nodes.Count);
            window.Dispose();
        }
    }
}
