/*
 * Drives a blog-reader form around three background jobs. Login resolves the blog from the address
 * box and enables the buttons. Reading the list starts one thread per page, and each thread adds
 * that page's articles to the tree as title nodes with url and time children. Downloading splits
 * the tree into batches of threadNum, run through delegate BeginInvoke; each batch marks its slots
 * in complate, while timer1 polls complate until every slot is true. The list must be read before
 * downloading, because btnDownload_Click sizes complate and DownMain sizes the batches from the
 * current node count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BlogDownLoad
{
    public partial class frmBaiduBlog : Form
    {
        private IContainer components = null;
        /// <summary>
        /// One loading window is created with the form; it is shown on each login and hidden again
        /// in GetInfo's last Invoke.
        /// </summary>
        frmLoading loading = new frmLoading();//载入窗体

        private int start = 1;//读取开始页
        private int end = 1;//读取结束页
        private int blogNum = 0;//文章总数
        /// <summary>
        /// Batch size for DownMain; with 25 articles the batches cover 0-9, 10-19 and 20-24.
        /// </summary>
        private int threadNum = 10;//下载线程数
        /// <summary>
        /// Decremented only inside getList's Invoke, so every change happens on the UI thread.
        /// </summary>
        private int pagesLeft = 0;//未读完的页数
        private int failNum = 0;//下载失败的文章数
        public int downLoadNow = 1;//当前正在下载的线程
        /// <summary>
        /// One slot per top-level tree node, allocated in btnDownload_Click before timer1 starts;
        /// timer1_Tick reads it.
        /// </summary>
        private bool[] complate;//各网页下载完成情况

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmBaiduBlog()
        {
            InitializeComponent();
            //允许跨线程访问控件
            // Worker threads read the address box and the tree directly; what they change goes
            // through Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// 登陆百度博客
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The window is shown first so it is visible while GetInfo does the network call off
            // the UI thread.
            loading.Show();
            System.Threading.Thread th = new System.Threading.Thread(GetInfo);
            th.Start();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Application.Exit closes forms with CloseReason.ApplicationExitCall, so
            // frmBaiduBlog_FormClosing does not ask again.
            Application.Exit();
        }
        /// <summary>
        /// 显示文章列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShow_Click(object sender, EventArgs e)
        {

            // Cleared before any page thread starts, so the threads append to an empty tree.
            tvBlogList.Nodes.Clear();
            //判断是否为多页文章
            // Page boxes that are not numbers, or a start after the end, read the single page.
            if (chkAllowPages.Checked && txtBlogUrl.Text.IndexOf('*') != -1 && txtStart.Text != "" && txtEnd.Text != ""
                && Int32.TryParse(txtStart.Text.Trim(), out start) && Int32.TryParse(txtEnd.Text.Trim(), out end) && start <= end)
            {

                // Pages 3 to 5 give pagesLeft = 3; the last page thread to finish turns the
                // buttons back on.
                pagesLeft = end - start + 1;
                btnShow.Enabled = false;
                btnDownload.Enabled = false;
                for (int i = start; i <= end; i++)
                {
                    // Each thread gets its page number as a string to put in place of '*';
                    // getList's lock makes the pages run one after another, in whatever order they
                    // take the lock.
                    System.Threading.Thread th = new System.Threading.Thread((getList));
                    th.Name = i.ToString();
                    th.Start(i.ToString());
                }
            }
            else//是单页内容
            {
                // Page "1" only changes the address if it contains '*'; otherwise the address is
                // read as typed.
                pagesLeft = 1;
                System.Threading.Thread th = new System.Threading.Thread((getList));
                th.Name = "1";
                th.Start("1");

            }
        }

        /// <summary>
        /// 选择文章列表后刷新文章页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvBlogList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only title nodes load an article; clicking a url or time child does nothing.
            // Nodes[0] is the url and Nodes[1] the time, in the order SetTreeNode adds them.
            if (tvBlogList.SelectedNode.Parent == null)
            {
                //没有父节点
                BlogBLL.ArticleInfo articleInfo = new BlogBLL.ArticleInfo("Baidu", tvBlogList.SelectedNode.Nodes[0].Text, "Default");
                BlogModel.Article article = articleInfo.GetArticle();
                wbBlog.DocumentText = BlogBLL.InnerHtml.DecorateHtml(tvBlogList.SelectedNode.Text, tvBlogList.SelectedNode.Nodes[0].Text, tvBlogList.SelectedNode.Nodes[1].Text, article.ArticleType, article.ArticleContent, "Baidu");
            }
        }

        /// <summary>
        /// 以否允许显示多页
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

        /// <summary>
        /// 刷新状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Returns at the first unfinished slot, so the check runs again on the next tick, 2000
            // ms later.
            foreach (bool item in complate)
            {
                if (item == false)
                {
                    return;
                }
            }
            // Stopped first so the final message is written only once per download.
            timer1.Enabled = false;
            //下载完毕
            lblNum.Text = "全部下载完毕！" + (failNum > 0 ? failNum + "篇下载失败！" : "");
            btnUnDownload.Visible = false;
            btnShow.Enabled = true;
        }
        /// <summary>
        /// 下载全部文章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {

            // Counts only top-level nodes, one per article.
            DialogResult dr = MessageBox.Show("是否下载全部共" + tvBlogList.Nodes.Count + "篇网页？", "确认下载", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                //开始下载
                btnShow.Enabled = false;
                btnUnDownload.Visible = true;
                //初始化下载完成情况
                complate = new bool[tvBlogList.Nodes.Count];
                // Reset before DownMain so counts from an earlier run do not carry over.
                downLoadNow = 1;
                failNum = 0;
                // Returns as soon as the batches are queued; completion is detected only by timer1
                // polling complate.
                DownMain();

                timer1.Enabled = true;

            }
        }
        /// <summary>
        /// 查看没执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnDownload_Click(object sender, EventArgs e)
        {
            string notDo = "未执行\n";
            // Lists zero-based indexes that are not yet done; a line break follows index 0 and
            // each multiple of 15, whether or not that index was listed.
            for (int i = 0; i < complate.Length; i++)
            {
                if (complate[i] == false)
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
        /// Signature for a half-open range [startNum, endNum) of node indexes.
        /// </summary>
        public delegate void downLoad(int startNum, int endNum);
        /// <summary>
        /// 下载博客
        /// </summary>
        private void DownMain()
        {
            btnDownload.Enabled = false;
            blogNum = tvBlogList.Nodes.Count;
            // With blogNum 25: threadfen 2, threadmod 5; i=0 gives [0,10), i=1 gives [10,20), and
            // i=2 fails the test (25-30<0), giving [20,25).
            int threadfen = blogNum / threadNum;
            int threadmod = blogNum % threadNum;
            // When blogNum is an exact multiple such as 20, the last pass gives [20,20), a batch
            // whose loop never runs; with no nodes at all, that is the only batch.
            for (int i = 0; i <= threadfen; i++)
            {
                downLoad d = new downLoad(DownLoad);
                if (blogNum - (i + 1) * threadNum >= 0)
                {
                    // BeginInvoke runs DownLoad on a thread-pool thread and returns at once, so
                    // the batches run side by side.
                    d.BeginInvoke(i * threadNum, (i + 1) * threadNum, null, null);
                }
                else
                {
                    d.BeginInvoke(i * threadNum, i * threadNum + threadmod, null, null);
                }
            }

        }
        /// <summary>
        /// 异步下载
        /// </summary>
        /// <param name="startNum">0开始</param>
        /// <param name="endNum">0开始</param>
        private void DownLoad(int startNum, int endNum)
        {

            // endNum is exclusive; each index belongs to exactly one batch, so each complate slot
            // is written by one thread.
            for (int i = startNum; i < endNum; i++)
            {
                // Runs on a pool thread and writes to the label through Invoke. downLoadNow is
                // shared by all batches without locking, so the number shown is only approximate.
                this.Invoke(new MethodInvoker(delegate { lblNum.Text = "共有" + blogNum + "帖，第" + downLoadNow + "个网页正在下载"; }));
                // The article is fetched by its url child and saved under the title and time
                // children.
                try
                {
                    // 获得文章内容
                    BlogBLL.ArticleInfo articleInfo = new BlogBLL.ArticleInfo("Baidu", tvBlogList.Nodes[i].Nodes[0].Text, "Default");
                    //下载文章
                    articleInfo.DownLoadArticle(articleInfo.GetArticle(), tvBlogList.Nodes[i].Text, tvBlogList.Nodes[i].Nodes[1].Text);
                    this.Invoke(new MethodInvoker(delegate { lblNum.Text = "第" + downLoadNow + "页下载结束！"; }));
                }
                catch (Exception ex)
                {
                    // A failed article is counted for timer1_Tick, and the batch goes on.
                    Console.WriteLine(ex.Message);
                    System.Threading.Interlocked.Increment(ref failNum);
                }
                //下载完成该网页（成功或失败）
                complate[i] = true;
                ///用于显示下载到了第几个
                downLoadNow++;
            }
        }

        /// <summary>
        /// Lets getList hand the fetched list to SetTreeNode on the tree's UI thread.
        /// </summary>
        public delegate void setTreeNode(List<BlogModel.ArticleList> articleList);
        /// <summary>
        ///异步读取帖子列表
        /// </summary>
        /// <param name="page"></param>
        private void getList(object page)
        {
            // Locks on the form, so only one page reads the address box, fetches and adds nodes at
            // a time.
            lock (this)
            {

                string docUrl = txtBlogUrl.Text.Trim().Replace("*", (string)page);
                this.Invoke(new MethodInvoker(delegate { lblNum.Text = "正在读取第" + page + "页数据……"; }));


                // GetArticleList is evaluated as the Invoke argument, so the fetch happens on this
                // worker thread and only adding nodes runs on the UI thread.
                BlogBLL.ArticListInfo articleListInfo = new BlogBLL.ArticListInfo("Baidu", docUrl, "Default");
                setTreeNode d = new setTreeNode(SetTreeNode);
                // Nodes, labels and buttons change through Invoke on the UI thread while the list
                // fetch runs here.
                tvBlogList.Invoke(d, articleListInfo.GetArticleList());
                this.Invoke(new MethodInvoker(delegate
                {
                    lblNum.Text = "列表读取完毕！";

                    // Buttons come back on once every page thread has added its list.
                    if (--pagesLeft == 0)
                    {
                        btnShow.Enabled = true;
                        btnDownload.Enabled = true;
                    }
                }));
            }


        }

        /// <summary>
        /// 把文章列表读入TreeView
        /// </summary>
        /// <param name="articleList"></param>
        private void SetTreeNode(List<BlogModel.ArticleList> articleList)
        {


            // Entries are appended in list order below whatever earlier pages have already added.
            foreach (BlogModel.ArticleList item in articleList)
            {
                TreeNode tnode = new TreeNode(item.ArticleTitle);
                // The host is prefixed with no slash of its own, so ArticleUrl is joined to it
                // exactly as it comes.
                TreeNode url = new TreeNode("http://hi.baidu.com" + item.ArticleUrl);
                TreeNode time = new TreeNode(item.ArticleTime);
                tnode.Nodes.Add(url);
                tnode.Nodes.Add(time);

                tvBlogList.Nodes.Add(tnode);
            }
        }

        /// <summary>
        /// 获得用户信息
        /// </summary>
        private void GetInfo()
        {
            //控件只在界面线程上通过Invoke修改
            this.Invoke(new MethodInvoker(delegate
            {
                // Disabled on the UI thread before the network call, so no second login or read
                // can start meanwhile.
                btnLogin.Enabled = false;
                btnDownload.Enabled = false;
                btnShow.Enabled = false;
            }));
            // Called on the worker thread with the address as typed; an empty result means
            // failure.
            string url = BlogBLL.BlogLogin.Login(txtBlogUrl.Text, "Baidu", "Default");
            this.Invoke(new MethodInvoker(delegate
            {
                if (url != "")
                {
                    btnDownload.Enabled = true;
                    btnShow.Enabled = true;
                    // On success the returned address replaces what was typed, and it is the
                    // address that later list reads use.
                    txtBlogUrl.Text = url;
                    // Title and id come from the static BlogModel.Blog members.
                    lblBlogInfo.Text = "博客标题：" + BlogModel.Blog.BlogTitle + "       登陆ID：" + BlogModel.Blog.Uid + "      ";

                }
                else
                {
                    MessageBox.Show("登陆失败！");
                }
                // Runs on both outcomes, so the loading window never stays up after a failed
                // login.
                loading.Hide();
                btnLogin.Enabled = true;
            }));
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmBaiduBlog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user asks for confirmation; other close reasons pass
            // through unchanged.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult dr = MessageBox.Show("是否关闭博客下载器？", "关闭提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    Application.Exit();
                }
                else
                {
                    // Cancelling keeps the form open, and any downloads still running go on.
                    e.Cancel = true;
                }

            }
        }

    }
}
