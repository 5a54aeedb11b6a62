namespace BlogDownLoad
{
    partial class frmBlogMain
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
            this.btnSinaBlog = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.btnSaveConfigBaidu = new System.Windows.Forms.Button();
            this.btnBaidu = new System.Windows.Forms.Button();
            this.CnblogsConfig = new System.Windows.Forms.Button();
            this.btnCnBlogs = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSinaBlog
            // 
            this.btnSinaBlog.Location = new System.Drawing.Point(12, 12);
            this.btnSinaBlog.Name = "btnSinaBlog";
            this.btnSinaBlog.Size = new System.Drawing.Size(75, 23);
            this.btnSinaBlog.TabIndex = 0;
            this.btnSinaBlog.Text = "新浪博客";
            this.btnSinaBlog.UseVisualStyleBackColor = true;
            this.btnSinaBlog.Click += new System.EventHandler(this.btnSinaBlog_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(217, 12);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new System.Drawing.Point(93, 12);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(118, 23);
            this.btnSaveConfig.TabIndex = 2;
            this.btnSaveConfig.Text = "新浪保存配置";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // btnSaveConfigBaidu
            // 
            this.btnSaveConfigBaidu.Location = new System.Drawing.Point(93, 41);
            this.btnSaveConfigBaidu.Name = "btnSaveConfigBaidu";
            this.btnSaveConfigBaidu.Size = new System.Drawing.Size(118, 23);
            this.btnSaveConfigBaidu.TabIndex = 3;
            this.btnSaveConfigBaidu.Text = "百度保存配置";
            this.btnSaveConfigBaidu.UseVisualStyleBackColor = true;
            this.btnSaveConfigBaidu.Click += new System.EventHandler(this.btnSaveConfigBaidu_Click);
            // 
            // btnBaidu
            // 
            this.btnBaidu.Location = new System.Drawing.Point(12, 41);
            this.btnBaidu.Name = "btnBaidu";
            this.btnBaidu.Size = new System.Drawing.Size(75, 23);
            this.btnBaidu.TabIndex = 4;
            this.btnBaidu.Text = "百度博客";
            this.btnBaidu.UseVisualStyleBackColor = true;
            this.btnBaidu.Click += new System.EventHandler(this.btnBaidu_Click);
            // 
            // CnblogsConfig
            // 
            this.CnblogsConfig.Location = new System.Drawing.Point(93, 70);
            this.CnblogsConfig.Name = "CnblogsConfig";
            this.CnblogsConfig.Size = new System.Drawing.Size(118, 23);
            this.CnblogsConfig.TabIndex = 5;
            this.CnblogsConfig.Text = "博客园保存配置";
            this.CnblogsConfig.UseVisualStyleBackColor = true;
            this.CnblogsConfig.Click += new System.EventHandler(this.CnblogsConfig_Click);
            // 
            // btnCnBlogs
            // 
            this.btnCnBlogs.Location = new System.Drawing.Point(12, 70);
            this.btnCnBlogs.Name = "btnCnBlogs";
            this.btnCnBlogs.Size = new System.Drawing.Size(75, 23);
            this.btnCnBlogs.TabIndex = 6;
            this.btnCnBlogs.Text = "博客园博客";
            this.btnCnBlogs.UseVisualStyleBackColor = true;
            this.btnCnBlogs.Click += new System.EventHandler(this.btnCnBlogs_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(217, 70);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmBlogMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 109);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCnBlogs);
            this.Controls.Add(this.CnblogsConfig);
            this.Controls.Add(this.btnBaidu);
            this.Controls.Add(this.btnSaveConfigBaidu);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnSinaBlog);
            this.Name = "frmBlogMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "博客下载 by Dralavik";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSinaBlog;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnSaveConfig;
        private System.Windows.Forms.Button btnSaveConfigBaidu;
        private System.Windows.Forms.Button btnBaidu;
        private System.Windows.Forms.Button CnblogsConfig;
        private System.Windows.Forms.Button btnCnBlogs;
        private System.Windows.Forms.Button btnClose;
    }
}
