/*
 * Reads a blog's article list page by page into a tree, shows a selected article in the embedded
 * browser, and downloads every listed article in parallel batches. Login runs first on its own
 * thread and enables the list and download buttons when it returns a page. Listing starts one
 * thread per page, and downloading splits the tree's top-level nodes into chunks run through
 * delegate BeginInvoke. The tree is the shared store: each top-level node is a title, with the URL
 * and the time as its two children. Progress is tracked by the complate array and the pagesLeft
 * counter, and a two-second timer polls the array to report when a download ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BlogBLL;
using BlogModel;
using System.Threading;

namespace BlogDownLoad
{
    public partial class frmCnBlogs : Form
    {
        /// <summary>
        /// A single progress window reused for every login: it is shown on the click and hidden by
        /// GetInfo once login ends, whether it succeeded or not.
        /// </summary>
        frmLoading loading = new frmLoading();
        /// <summary>
        /// Page range, filled by TryParse in btnShow_Click.
        /// </summary>
        int start = 1;
        int end = 1;
        int blogNum = 0;
        /// <summary>
        /// Chunk size for downloads: each BeginInvoke handles at most this many articles.
        /// </summary>
        int threadNum = 10;
        /// <summary>
        /// Pages still being read; getList decrements it on the UI thread, and the list buttons
        /// come back when it reaches zero.
        /// </summary>
        int pagesLeft = 0;
        /// <summary>
        /// Failed articles in the current download, reset at each download and raised with
        /// Interlocked from worker threads.
        /// </summary>
        int failNum = 0;
        /// <summary>
        /// Running count shown in the status label; every worker adds one per article, so the count
        /// is shared across all chunks.
        /// </summary>
        public int downLoadNow = 1;

        /// <summary>
        /// One flag per top-level tree node at the same index, set when that article's attempt
        /// ends, whether it succeeded or failed.
        /// </summary>
        bool[] complate;
        
        /// <summary>
        /// Downloader form for one blog site. List loading, login and downloads run on worker
        /// threads that read the address box and the tree directly, which only works because
        /// cross-thread checks are switched off below; what they change goes through Invoke.
        /// </summary>
        public frmCnBlogs()
        {
            InitializeComponent();

            // Without this, worker threads reading the address box and the tree would throw.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// The network call goes to GetInfo on a separate thread so the form keeps painting while
        /// the loading window is up.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            loading.Show();
            Thread thGetInfo=new Thread(new ThreadStart(GetInfo));
            thGetInfo.Start();
        }

        /// <summary>
        /// Ends the whole application, not just this window.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            tvBlogList.Nodes.Clear();

            // Paging needs all these conditions: the box checked, a '*' in the URL to substitute,
            // and both page boxes holding numbers, the start not after the end. Otherwise only
            // page "1" is read.
            if (chkAllowPages.Checked && txtBlogUrl.Text.IndexOf('*') != -1 && txtStart.Text != "" && txtEnd.Text != ""
                && int.TryParse(txtStart.Text.Trim(), out start) && int.TryParse(txtEnd.Text.Trim(), out end) && start <= end)
            {
                pagesLeft = end - start + 1;

                btnShow.Enabled = false;
                btnDownload.Enabled = false;

                // One thread per page, named by its page number. Example: pages 2 to 4 start
                // threads "2", "3" and "4".
                for (int i = start; i <= end; i++)
                {
                    Thread th = new Thread(new ParameterizedThreadStart(getList));
                    th.Name = i.ToString();
                    th.Start(i.ToString());

                }
            }
            else
            {
                string url = txtBlogUrl.Text.Trim();
                pagesLeft = 1;
                Thread th = new Thread(new ParameterizedThreadStart(getList));
                th.Name = "1";
                th.Start("1");
            }
        }

        /// <summary>
        /// Only title nodes (those with no parent) load an article; selecting a URL or time child
        /// does nothing. The fetch runs on the UI thread.
        /// </summary>
        private void tvBlogList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvBlogList.SelectedNode.Parent == null)
            {
                ArticleInfo articleInfo = new ArticleInfo("CnBlogs", tvBlogList.SelectedNode.Nodes[0].Text, "UTF8");

                Article article = articleInfo.GetArticle();

                wbBlog.DocumentText = InnerHtml.DecorateHtml(tvBlogList.SelectedNode.Text, tvBlogList.SelectedNode.Nodes[0].Text, tvBlogList.SelectedNode.Nodes[1].Text, article.ArticleType, article.ArticleContent, "CnBlogs");
            }
        }

        private void chkAllowPages_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAllowPages.Checked)
                pnlPages.Visible = true;
            else
                pnlPages.Visible = false;
        }

        /// <summary>
        /// Polled every 2000 ms while a download runs. It returns at the first unfinished flag, so
        /// the finish message appears only once every article has been attempted. With zero nodes
        /// the array is empty, and the first tick finishes at once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach(bool bol in complate)
            {
                if(!bol)
                {
                    return;
                }
            }

            timer1.Enabled = false;
            lblNum.Text = "全部下载完毕！" + (failNum > 0 ? failNum + "篇下载失败！" : "");
            btnUnDownload.Visible = false;

            btnShow.Enabled = true;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否下载全部共" + tvBlogList.Nodes.Count + "篇网页？", "确认下载", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                btnShow.Enabled = false;

                btnUnDownload.Visible = true;

                // The flags must exist before DownMain starts the workers that write them, and the
                // timer is enabled only afterwards.
                complate = new bool[tvBlogList.Nodes.Count];

                downLoadNow = 1;
                failNum = 0;
                DownMain();
                
                timer1.Enabled = true;
            }
        }
        private void btnUnDownload_Click(object sender, EventArgs e)
        {
            string notDo = "未执行\n";
            // Lists the indexes still unfinished; a line break follows index 0 and every multiple
            // of 15, whether or not that index was listed.
            for (int i = 0; i < complate.Length; i++)
            {
                if (!complate[i])
                {
                    notDo += i + "\t";
                }
                if (i % 15 == 0)
                {
                    notDo += "\n";
                }
            }

            MessageBox.Show(notDo);
        }

        /// <summary>
        /// Only a close started by the user asks for confirmation: Yes ends the application, and No
        /// cancels the close.
        /// </summary>
        private void frmCnBlogs_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {

                DialogResult dr = MessageBox.Show("是否关闭博客下载器？", "关闭提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    Application.Exit();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        #region 委托

        public delegate void downLoad(int startNum, int endNum);
        /// <summary>
        /// Splits the nodes into ranges of threadNum. Example with 25 nodes: num is 2 and the
        /// remainder 5, giving ranges 0 to 10, 10 to 20 and 20 to 25. With 20 nodes, the last pass
        /// gets 20 to 20, an empty range.
        /// </summary>
        private void DownMain()
        {
            btnDownload.Enabled = false;

            blogNum = tvBlogList.Nodes.Count;

            int num = blogNum / threadNum;
            int yushu = blogNum % threadNum;

            for (int i = 0; i <= num; i++)
            {
                downLoad down = new downLoad(DownLoad);
                if (blogNum - (i + 1) * threadNum >= 0)
                {
                    down.BeginInvoke(i * threadNum, (i + 1) * threadNum, null, null);
                }
                else
                {
                    down.BeginInvoke(i * threadNum, i * threadNum + yushu, null, null);
                }
            }
        }

        /// <summary>
        /// Handles the nodes in the half-open range from startNum up to endNum on a pool thread,
        /// reading node text directly and updating the label through Invoke.
        /// </summary>
        private void DownLoad(int startNum, int endNum)
        {
            for (int i = startNum; i < endNum; i++)
            {
                this.Invoke(new MethodInvoker(delegate { lblNum.Text = "共有" + blogNum + "帖，第" + downLoadNow + "个网页正在下载"; }));

                try
                {
                    ArticleInfo articleInfo = new ArticleInfo("CnBlogs", tvBlogList.Nodes[i].Nodes[0].Text, "UTF8");

                    articleInfo.DownLoadArticle(articleInfo.GetArticle(), tvBlogList.Nodes[i].Text, tvBlogList.Nodes[i].Nodes[1].Text);

                    this.Invoke(new MethodInvoker(delegate { lblNum.Text = "第" + downLoadNow + "页下载结束！"; }));
                }
                catch (Exception ex)
                {
                    // A failed article is counted for timer1_Tick, and the batch goes on.
                    Console.WriteLine(ex.Message);
                    Interlocked.Increment(ref failNum);
                }
                // Set after a success and after a failure alike, so that timer1_Tick can finish.
                complate[i] = true;

                downLoadNow++;
            }
        }

        public delegate void setTreeNode(List<ArticleList> articleList);
        /// <summary>
        /// The lock lets page threads run one at a time, so pages reach the tree in whatever order
        /// the threads acquire it, which need not be page order. The page number, as a string,
        /// replaces every '*' in the address; an address without a '*' is used unchanged.
        /// </summary>
        private void getList(Object page)
        {
            lock (this)
            {
                string url = txtBlogUrl.Text.Trim().Replace("*", (string)page);

                this.Invoke(new MethodInvoker(delegate { lblNum.Text = "正在读取第" + page + "页数据……"; }));

                ArticListInfo articleListInfo = new ArticListInfo("CnBlogs", url, "UTF8");

                setTreeNode setTree = new setTreeNode(SetTreeNode);
                // Nodes, labels and buttons must be changed on the UI thread, so they are handed
                // over through Invoke.
                tvBlogList.Invoke(setTree, articleListInfo.GetArticleList());

                this.Invoke(new MethodInvoker(delegate
                {
                    lblNum.Text = "列表读取完毕！";

                    // Buttons are re-enabled once every page thread has added its list.
                    if (--pagesLeft == 0)
                    {
                        btnShow.Enabled = true;
                        btnDownload.Enabled = true;
                    }
                }));
            }
        }

        /// <summary>
        /// Appends to the tree without clearing it, so pages accumulate; btnShow_Click clears the
        /// tree beforehand. Each title node gets its URL at index 0 and its time at index 1, the
        /// positions the other methods read.
        /// </summary>
        private void SetTreeNode(List<ArticleList> articleList)
        {
            foreach (ArticleList aList in articleList)
            {
                TreeNode node1 = new TreeNode(aList.ArticleTitle);
                TreeNode node2 = new TreeNode(aList.ArticleUrl);
                TreeNode node3 = new TreeNode(aList.ArticleTime);
                node1.Nodes.Add(node2);
                node1.Nodes.Add(node3);

                tvBlogList.Nodes.Add(node1);
            }
        }

        /// <summary>
        /// Login runs off the UI thread, between the two Invokes. An empty return means failure;
        /// otherwise the address box is replaced with the returned page, which later listing then
        /// uses.
        /// </summary>
        private void GetInfo()
        {
            // Controls are changed through Invoke, on the UI thread.
            this.Invoke(new MethodInvoker(delegate
            {
                btnLogin.Enabled = false;
                btnDownload.Enabled = false;
                btnShow.Enabled = false;
            }));
            string indexPage = BlogLogin.Login(txtBlogUrl.Text, "CnBlogs", "UTF8");

            this.Invoke(new MethodInvoker(delegate
            {
                if (indexPage != "")
                {
                    btnDownload.Enabled = true;
                    btnShow.Enabled = true;
                    txtBlogUrl.Text = indexPage;
                    lblBlogInfo.Text = "博客标题：" + Blog.BlogTitle + "       登陆ID：" + Blog.Uid+"      ";
                }
                else
                {
                    MessageBox.Show("登陆失败！");
                }

                loading.Hide();
                btnLogin.Enabled = true;
            }));
        }
        #endregion

    }


}
