namespace BlogDownLoad
{
    partial class frmCnBlogs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label3 = new System.Windows.Forms.Label();
            this.labUrl = new System.Windows.Forms.Label();
            this.chkAllowPages = new System.Windows.Forms.CheckBox();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.txtBlogUrl = new System.Windows.Forms.TextBox();
            this.wbBlog = new System.Windows.Forms.WebBrowser();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tvBlogList = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUnDownload = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.pnlPages = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBlogInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssBlog = new System.Windows.Forms.StatusStrip();
            this.lblNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            this.pnlPages.SuspendLayout();
            this.ssBlog.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(521, 24);
            this.label3.TabIndex = 14;
            this.label3.Text = "请注意，文章列表地址格式为：http://www.cnblogs.com/XXX/default.html?page=*&&OnlyTitle=1\r\n其中XXX代表所在新浪的ID号，*代表要匹配的页数";
            // 
            // labUrl
            // 
            this.labUrl.AutoSize = true;
            this.labUrl.Location = new System.Drawing.Point(19, 16);
            this.labUrl.Name = "labUrl";
            this.labUrl.Size = new System.Drawing.Size(89, 12);
            this.labUrl.TabIndex = 13;
            this.labUrl.Text = "文章列表地址：";
            // 
            // chkAllowPages
            // 
            this.chkAllowPages.AutoSize = true;
            this.chkAllowPages.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAllowPages.Location = new System.Drawing.Point(12, 40);
            this.chkAllowPages.Name = "chkAllowPages";
            this.chkAllowPages.Size = new System.Drawing.Size(96, 16);
            this.chkAllowPages.TabIndex = 1;
            this.chkAllowPages.Text = "是否显示多页";
            this.chkAllowPages.UseVisualStyleBackColor = true;
            this.chkAllowPages.CheckedChanged += new System.EventHandler(this.chkAllowPages_CheckedChanged);
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new System.Drawing.Point(109, 3);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(82, 21);
            this.txtEnd.TabIndex = 5;
            this.txtEnd.Text = "1";
            // 
            // txtStart
            // 
            this.txtStart.Location = new System.Drawing.Point(3, 3);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(77, 21);
            this.txtStart.TabIndex = 4;
            this.txtStart.Text = "1";
            // 
            // txtBlogUrl
            // 
            this.txtBlogUrl.Location = new System.Drawing.Point(124, 13);
            this.txtBlogUrl.Name = "txtBlogUrl";
            this.txtBlogUrl.Size = new System.Drawing.Size(409, 21);
            this.txtBlogUrl.TabIndex = 0;
            this.txtBlogUrl.Text = "http://www.cnblogs.com/dralavik\r\n";
            // 
            // wbBlog
            // 
            this.wbBlog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbBlog.Location = new System.Drawing.Point(162, 94);
            this.wbBlog.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbBlog.Name = "wbBlog";
            this.wbBlog.Size = new System.Drawing.Size(472, 275);
            this.wbBlog.TabIndex = 12;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(159, 94);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 275);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tvBlogList
            // 
            this.tvBlogList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvBlogList.Location = new System.Drawing.Point(0, 94);
            this.tvBlogList.Name = "tvBlogList";
            this.tvBlogList.Size = new System.Drawing.Size(159, 275);
            this.tvBlogList.TabIndex = 10;
            this.tvBlogList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvBlogList_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnUnDownload);
            this.panel1.Controls.Add(this.btnLogin);
            this.panel1.Controls.Add(this.btnDownload);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.pnlPages);
            this.panel1.Controls.Add(this.chkAllowPages);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.labUrl);
            this.panel1.Controls.Add(this.txtBlogUrl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(634, 94);
            this.panel1.TabIndex = 9;
            // 
            // btnUnDownload
            // 
            this.btnUnDownload.Location = new System.Drawing.Point(540, 64);
            this.btnUnDownload.Name = "btnUnDownload";
            this.btnUnDownload.Size = new System.Drawing.Size(74, 23);
            this.btnUnDownload.TabIndex = 8;
            this.btnUnDownload.Text = "查看进度";
            this.btnUnDownload.UseVisualStyleBackColor = true;
            this.btnUnDownload.Visible = false;
            this.btnUnDownload.Click += new System.EventHandler(this.btnUnDownload_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(539, 12);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "登陆";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Enabled = false;
            this.btnDownload.Location = new System.Drawing.Point(458, 40);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 7;
            this.btnDownload.Text = "下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(539, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnShow
            // 
            this.btnShow.Enabled = false;
            this.btnShow.Location = new System.Drawing.Point(367, 40);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.TabIndex = 6;
            this.btnShow.Text = "显示文章";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // pnlPages
            // 
            this.pnlPages.Controls.Add(this.label2);
            this.pnlPages.Controls.Add(this.txtEnd);
            this.pnlPages.Controls.Add(this.txtStart);
            this.pnlPages.Location = new System.Drawing.Point(124, 34);
            this.pnlPages.Name = "pnlPages";
            this.pnlPages.Size = new System.Drawing.Size(205, 27);
            this.pnlPages.TabIndex = 3;
            this.pnlPages.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(86, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "至";
            // 
            // lblBlogInfo
            // 
            this.lblBlogInfo.Name = "lblBlogInfo";
            this.lblBlogInfo.Size = new System.Drawing.Size(43, 17);
            this.lblBlogInfo.Text = "请登陆";
            // 
            // ssBlog
            // 
            this.ssBlog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblBlogInfo,
            this.lblNum});
            this.ssBlog.Location = new System.Drawing.Point(0, 369);
            this.ssBlog.Name = "ssBlog";
            this.ssBlog.Size = new System.Drawing.Size(634, 22);
            this.ssBlog.TabIndex = 8;
            this.ssBlog.Text = "statusStrip1";
            // 
            // lblNum
            // 
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(55, 17);
            this.lblNum.Text = "等待读取";
            // 
            // frmCnBlogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 391);
            this.Controls.Add(this.wbBlog);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvBlogList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ssBlog);
            this.Name = "frmCnBlogs";
            this.Text = "博客园 by Dralavik";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCnBlogs_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlPages.ResumeLayout(false);
            this.pnlPages.PerformLayout();
            this.ssBlog.ResumeLayout(false);
            this.ssBlog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labUrl;
        private System.Windows.Forms.CheckBox chkAllowPages;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.TextBox txtBlogUrl;
        private System.Windows.Forms.WebBrowser wbBlog;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TreeView tvBlogList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnUnDownload;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Panel pnlPages;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripStatusLabel lblBlogInfo;
        private System.Windows.Forms.StatusStrip ssBlog;
        private System.Windows.Forms.ToolStripStatusLabel lblNum;
    }
}
