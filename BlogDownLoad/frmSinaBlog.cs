using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BlogBLL;
using System.Threading;
using BlogModel;

namespace BlogDownLoad
{
    /// <summary>
    /// 新浪博客爬虫
    /// </summary>
    public partial class frmSinaBlog : Form
    {
        /// <summary>
        /// 加载窗口
        /// </summary>
        frmLoading loading = new frmLoading();
        /// <summary>
        /// 新浪首页
        /// </summary>
        int start = 1;
        /// <summary>
        /// 新浪尾页
        /// </summary>
        int end = 1;
        /// <summary>
        /// bloag总数
        /// </summary>
        int blogNum = 0;
        /// <summary>
        /// 线程数
        /// </summary>
        int threadNum = 10;
        /// <summary>
        /// 未读完的页数
        /// </summary>
        int pagesLeft = 0;
        /// <summary>
        /// 下载失败的文章数
        /// </summary>
        int failNum = 0;
        public int downLoadNow = 1;
        public delegate void setTreeNode(List<ArticleList> articleList);
        public delegate void downLoad(int startNum, int endNum);
        public frmSinaBlog()
        {
            InitializeComponent();
            // Worker threads read the address box and the tree directly, and this switches off the
            // WinForms check that would otherwise throw on those reads; what they change goes
            // through Invoke.
            CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            loading.Show();
            Thread getInfo = new Thread(GetInfo);
            getInfo.Start();
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// 显示文章列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShow_Click(object sender, EventArgs e)
        {
            tvBlogList.Nodes.Clear();
            // Several pages are fetched only when paging is checked, the address contains '*', and
            // both page boxes hold numbers with the start not after the end; otherwise only page 1
            // is fetched, with '*' replaced by "1".
            if (chkAllowPages.Checked && txtBlogUrl.Text.IndexOf('*') != -1 && txtStart.Text != "" && txtEnd.Text != ""
                && int.TryParse(txtStart.Text.Trim(), out start) && int.TryParse(txtEnd.Text.Trim(), out end) && start <= end)
            {
                pagesLeft = end - start + 1;
                btnShow.Enabled = false;
                btnDownload.Enabled = false;
                // One thread per page, each named by its page number.
                for (int pages = start; pages <= end; pages++)
                {
                    Thread thList = new Thread(getList);
                    thList.Name = pages.ToString();
                    thList.Start(pages.ToString());
                }
            }
            else
            {
                pagesLeft = 1;
                Thread thList = new Thread(getList);
                thList.Name = "1";
                thList.Start("1");
            }
        }
        /// <summary>
        /// 显示文章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvBlogList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only top-level nodes are articles; their first child holds the article address and
            // their second holds the time, as SetTreeNode builds them.
            if (tvBlogList.SelectedNode.Parent == null)
            {
                ArticleInfo articleInfo = new ArticleInfo("Sina", tvBlogList.SelectedNode.Nodes[0].Text, "UTF8");
                BlogModel.Article article = articleInfo.GetArticle();
                wbBlog.DocumentText = InnerHtml.DecorateHtml(tvBlogList.SelectedNode.Text, tvBlogList.SelectedNode.Nodes[0].Text, tvBlogList.SelectedNode.Nodes[1].Text, article.ArticleType, article.ArticleContent,"Sina");
            }
        }
        /// <summary>
        /// 页码是否可见
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllowPages_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAllowPages.Checked)
            {
                pnlPages.Visible = true;
            }
            else
            {
                pnlPages.Visible = false;
            }
        }
        bool[] complate;
        /// <summary>
        /// 检测是否已全部操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 2000 ms after a download starts and returns early while any article is
            // still pending.
            foreach (bool item in complate)
            {
                if (!item)
                {
                    return;
                }
            }
            timer1.Enabled = false;
            lblNum.Text="全部下载完毕！" + (failNum > 0 ? failNum + "篇下载失败！" : "");
            btnUnDownload.Visible = false;
            btnShow.Enabled = true;
        }
        /// <summary>
        /// 下载文章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("是否下载全部共" + tvBlogList.Nodes.Count + "篇网页？", "确认下载", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                btnShow.Enabled = false;
                btnUnDownload.Visible = true;
                // The array is sized to the current node count; DownLoad indexes it by node
                // position, so the tree must not change while downloading.
                complate = new bool[tvBlogList.Nodes.Count];
                downLoadNow = 1;
                failNum = 0;
                DownMain();
                timer1.Enabled = true;
            }
        }
        /// <summary>
        /// 查看进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnDownload_Click(object sender, EventArgs e)
        {
            string notDo = "未执行"+"\n";
            for (int i = 0; i < complate.Length; i++)
            {
                if (!complate[i])
                {
                    notDo += i + "\t";
                }
                // Adds a line break after index 0 and after every later multiple of 15, whether or
                // not that index is pending.
                if (i % 15 == 0)
                {
                    notDo += "\n";
                }
            }
            MessageBox.Show(notDo);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSinaBlog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult result = MessageBox.Show("是否关闭博客下载器？", "关闭提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Application.Exit();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 主线程
        /// </summary>
        private void DownMain()
        {
            btnDownload.Enabled = false;
            blogNum = tvBlogList.Nodes.Count;
            // Batches of threadNum articles: with 25 nodes and threadNum 10, n is 2 and mod is 5,
            // so the loop runs i = 0, 1, 2 and gives the ranges [0,10), [10,20) and [20,25).
            int n = blogNum / threadNum;//切割次数
            int mod = blogNum % threadNum;//最后头数

            for (int i = 0; i <= n; i++)
            {
                downLoad down = new downLoad(DownLoad);
                // When blogNum is an exact multiple of threadNum, the last pass has mod 0 and gets
                // an empty range, so that delegate starts but does no work.
                if ((blogNum - (i + 1) * threadNum) >= 0)
                {
                    // BeginInvoke on a delegate runs DownLoad on a thread-pool thread, so the
                    // batches run at the same time and this method returns before any download
                    // finishes.
                    down.BeginInvoke(i * threadNum, (i + 1) * threadNum, null, null);
                }
                else
                {
                    down.BeginInvoke(i * threadNum, i * threadNum + mod, null, null);
                }
            }
        }
        /// <summary>
        /// 下载文章
        /// </summary>
        /// <param name="startNum">开始头数</param>
        /// <param name="endNum">结束头数</param>
        private void DownLoad(int startNum, int endNum)
        {
            for (int i = startNum; i < endNum; i++)
            {
                this.Invoke(new MethodInvoker(delegate { lblNum.Text = "共有" + blogNum + "帖，第" + downLoadNow + "个网页正在下载"; }));
                try
                {
                    ArticleInfo articleInfo = new ArticleInfo("Sina", tvBlogList.Nodes[i].Nodes[0].Text, "UTF8");
                    articleInfo.DownLoadArticle(articleInfo.GetArticle(), tvBlogList.Nodes[i].Text, tvBlogList.Nodes[i].Nodes[1].Text);
                    this.Invoke(new MethodInvoker(delegate { lblNum.Text = "第" + downLoadNow + "页下载结束！"; }));
                }
                catch (Exception ex)
                {
                    // A failed article is counted for timer1_Tick, and the batch goes on.
                    Console.WriteLine(ex.Message);
                    Interlocked.Increment(ref failNum);
                }
                // Each index is set by only one batch, whether its article was saved or failed,
                // and timer1_Tick reads this array to tell when every article is done.
                complate[i] = true;
                // Several batches increment this without a lock, so the count shown in lblNum is a
                // progress hint, not an exact index.
                downLoadNow++;
            }
        }
        private void getList(object page)
        {
            // The lock runs the page threads one at a time, but their start order is not fixed, so
            // list pages may be appended to the tree out of order.
            lock (this)
            {
                string url = txtBlogUrl.Text.Trim().Replace("*", (string)page);
                this.Invoke(new MethodInvoker(delegate { lblNum.Text = "正在读取第" + page + "页数据……"; }));
                ArticListInfo articleListInfo = new ArticListInfo("Sina", url, "UTF8");
                setTreeNode set = new setTreeNode(SetTreeNode);
                // Nodes, labels and buttons are changed through Invoke, on the UI thread.
                tvBlogList.Invoke(set, articleListInfo.GetArticleList());
                this.Invoke(new MethodInvoker(delegate
                {
                    lblNum.Text = "列表读取完毕！";
                    // The buttons come back once every page thread has added its list.
                    if (--pagesLeft == 0)
                    {
                        btnShow.Enabled = true;
                        btnDownload.Enabled = true;
                    }
                }));
            }
        }
        private void SetTreeNode(List<ArticleList> articleList)
        {
            foreach (ArticleList item in articleList)
            {
                TreeNode root = new TreeNode(item.ArticleTitle);
                TreeNode urlNode = new TreeNode(item.ArticleUrl);
                TreeNode timeNode = new TreeNode(item.ArticleTime);
                root.Nodes.Add(urlNode);
                root.Nodes.Add(timeNode);
                tvBlogList.Nodes.Add(root);
            }
        }
        private void GetInfo()
        {
            // Controls are changed through Invoke, on the UI thread; this thread does the login.
            this.Invoke(new MethodInvoker(delegate
            {
                btnLogin.Enabled = false;
                btnDownload.Enabled = false;
                btnShow.Enabled = false;
            }));
            string url = BlogLogin.Login(txtBlogUrl.Text, "Sina", "UTF8");
            this.Invoke(new MethodInvoker(delegate
            {
                // An empty string from BlogLogin.Login means the lookup failed.
                if (url != "")
                {
                    btnDownload.Enabled = true;
                    btnShow.Enabled = true;
                    txtBlogUrl.Text = url;
                    // Blog is read only after a login that did not return an empty string.
                    lblBlogInfo.Text = "博客标题：" + Blog.BlogTitle + "       登陆ID：" + Blog.Uid + "      ";
                }
                else
                {
                    MessageBox.Show("登陆失败！");
                }
                loading.Hide();
                btnLogin.Enabled = true;
            }));
        }
    }
}
