/*
 * Start menu for the downloader. Each button except Close creates a fresh instance of another form
 * and shows it without waiting, so repeated clicks open more windows. The forms opened here are
 * neither tracked nor reused by this class, and none of them is given this form as its owner.
 */
using System;
using System.Windows.Forms;

namespace BlogDownLoad
{
    public partial class frmBlogMain : Form
    {
        public frmBlogMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a new window on every click; nothing here stops several windows of the same kind
        /// from being open at once.
        /// </summary>
        private void btnSinaBlog_Click(object sender, EventArgs e)
        {
            frmSinaBlog blogMain = new frmSinaBlog();
            blogMain.Show();
        }

        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            frmSinaRegexConfig config = new frmSinaRegexConfig();
            config.Show();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            frmTest test = new frmTest();
            test.Show();
        }

        private void btnSaveConfigBaidu_Click(object sender, EventArgs e)
        {
            frmBaiduRegexConfig configBaidu = new frmBaiduRegexConfig();
            configBaidu.Show();
        }

        private void btnBaidu_Click(object sender, EventArgs e)
        {
            frmBaiduBlog blogBaidu = new frmBaiduBlog();
            blogBaidu.Show();
        }

        private void CnblogsConfig_Click(object sender, EventArgs e)
        {
            frmCnBlogsRegexConfig cnblogsConfig = new frmCnBlogsRegexConfig();
            cnblogsConfig.Show();
        }

        private void btnCnBlogs_Click(object sender, EventArgs e)
        {
            frmCnBlogs cnblogsDown = new frmCnBlogs();
            cnblogsDown.Show();
        }

        /// <summary>
        /// Closes this form only; the windows it opened are separate, unowned instances.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
