/*
 * Shows a dialog of nine editable regular-expression patterns for CnBlogs pages, pre-filled with
 * defaults in InitializeComponent, and stores them on request. Save reads every box's current text
 * and passes all nine, plus the site key "CnBlogs", to RegexConfig.SavaRegexConfig, then shows a
 * success or failure message from the returned bool. Close only closes the form, so edits not
 * saved first are lost. The pattern boxes are public fields, so code holding the form can read or
 * change them before saving.
 */
namespace BlogDownLoad
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using BlogBLL;

    using BlogModel;

    /// <summary>
    /// CnBlogs counterpart of the Sina dialog, with the same fields and layout and CnBlogs default
    /// patterns.
    /// </summary>
    public class frmCnBlogsRegexConfig : Form
    {
        private Button btnClose;

        private Button btnSave;

        private IContainer components = null;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label label6;

        private Label label7;

        private Label label8;

        private Label lblArticleType;

        private Label lblPhoto;

        public TextBox txtArticleContent;

        public TextBox txtArticleImages;

        public TextBox txtArticleInfo;

        public TextBox txtArticleType;

        public TextBox txtFont;

        public TextBox txtInnerHtml;

        public TextBox txtPhoto;

        public TextBox txtTitle;

        public TextBox txtUid;

        public frmCnBlogsRegexConfig()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string title = this.txtTitle.Text;
            string uid = this.txtUid.Text;
            string photo = this.txtPhoto.Text;
            string articleInfo = this.txtArticleInfo.Text;
            string articleContent = this.txtArticleContent.Text;
            string articleImages = this.txtArticleImages.Text;
            string articleType = this.txtArticleType.Text;
            string innerHtml = this.txtInnerHtml.Text;
            string removeFont = this.txtFont.Text;
            // The arguments are all positional strings, so swapping two variables here would store
            // a pattern under the wrong field with no error.
            bool b = RegexConfig.SavaRegexConfig(title, uid, photo, articleInfo, articleContent, articleImages, articleType, innerHtml, removeFont, "CnBlogs");
            if (b)
            {
                MessageBox.Show("保存成功！");
            }
            else
            {
                MessageBox.Show("保存失败！");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each pattern box starts with a default whose named groups (title, uid, photo, url, time,
        /// type, image, style) mark the captured parts; the inner-HTML default is read from this
        /// form's resources under the key txtInnerHtml.Text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCnBlogsRegexConfig));
            this.label6 = new Label();
            this.txtTitle = new TextBox();
            this.txtArticleImages = new TextBox();
            this.label5 = new Label();
            this.txtArticleContent = new TextBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label1 = new Label();
            this.txtArticleInfo = new TextBox();
            this.label7 = new Label();
            this.txtUid = new TextBox();
            this.lblPhoto = new Label();
            this.txtPhoto = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.txtArticleType = new TextBox();
            this.lblArticleType = new Label();
            this.label3 = new Label();
            this.txtInnerHtml = new TextBox();
            this.txtFont = new TextBox();
            this.label8 = new Label();
            base.SuspendLayout();
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x59, 0x2e);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x35, 12);
            this.label6.TabIndex = 0x17;
            this.label6.Text = "博客标题";
            this.txtTitle.Location = new Point(0x9e, 0x2b);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(0xd4, 0x15);
            this.txtTitle.TabIndex = 0x16;
            this.txtTitle.Text = "<a\\s*id=\"Header1_HeaderTitle\"\\s*class=\"headermaintitle\"\\s*href=\".*?\">(?<title>.*?)</a>";
            this.txtArticleImages.Location = new Point(0x9e, 280);
            this.txtArticleImages.Name = "txtArticleImages";
            this.txtArticleImages.Size = new Size(0xd4, 0x15);
            this.txtArticleImages.TabIndex = 0x15;
            this.txtArticleImages.Text = "<img[^>]*?src=\"(?<image>.*?)\"";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x4d, 0x11b);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x41, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "文章内图片";
            this.txtArticleContent.Location = new Point(0x9e, 0xf3);
            this.txtArticleContent.Name = "txtArticleContent";
            this.txtArticleContent.Size = new Size(0xd4, 0x15);
            this.txtArticleContent.TabIndex = 0x13;
            this.txtArticleContent.Text = "<div\\s*id=\"cnblogs_post_body\">[\\s\\S]*?</div>";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x59, 0xf6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 12);
            this.label2.TabIndex = 0x12;
            this.label2.Text = "文章内容";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x59, 0x7f);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x35, 12);
            this.label4.TabIndex = 0x11;
            this.label4.Text = "文章信息";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0xc5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "配置信息";
            this.txtArticleInfo.Location = new Point(0x9e, 0x7c);
            this.txtArticleInfo.Multiline = true;
            this.txtArticleInfo.Name = "txtArticleInfo";
            this.txtArticleInfo.Size = new Size(0xd4, 0x71);
            this.txtArticleInfo.TabIndex = 14;
            this.txtArticleInfo.Text = "<a\\s*id=\".*?\"\\s*class=\"postTitle2\"\\s*href=\"(?<url>.*?)\">(?<title>.*?)</a>[\\s\\S]*?<div\\s*class=\"postDesc\">posted\\s*@\\s*(?<time>\\d{4}-\\d{1,2}-\\d{1,2}\\s*\\d{1,2}:\\d{1,2})";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x59, 0x49);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x2f, 12);
            this.label7.TabIndex = 0x19;
            this.label7.Text = "帐号UID";
            this.txtUid.Location = new Point(0x9e, 70);
            this.txtUid.Name = "txtUid";
            this.txtUid.Size = new Size(0xd4, 0x15);
            this.txtUid.TabIndex = 0x18;
            this.txtUid.Text = "var\\s*currentBlogApp\\s*=\\s*'(?<uid>.*?)'";
            this.lblPhoto.AutoSize = true;
            this.lblPhoto.Location = new Point(0x59, 100);
            this.lblPhoto.Name = "lblPhoto";
            this.lblPhoto.Size = new Size(0x35, 12);
            this.lblPhoto.TabIndex = 0x1b;
            this.lblPhoto.Text = "形象照片";
            this.txtPhoto.Location = new Point(0x9e, 0x61);
            this.txtPhoto.Name = "txtPhoto";
            this.txtPhoto.Size = new Size(0xd4, 0x15);
            this.txtPhoto.TabIndex = 0x1a;
            this.txtPhoto.Text = "<img\\s*class=\"author_avatar\"\\s*src=\"(?<photo>.*?)\"";
            this.btnSave.Location = new Point(0x5b, 0x1df);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x4b, 0x17);
            this.btnSave.TabIndex = 0x1c;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Location = new Point(0x127, 0x1df);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x4b, 0x17);
            this.btnClose.TabIndex = 0x1d;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.txtArticleType.Location = new Point(0x9e, 0x133);
            this.txtArticleType.Name = "txtArticleType";
            this.txtArticleType.Size = new Size(0xd4, 0x15);
            this.txtArticleType.TabIndex = 0x1f;
            this.txtArticleType.Text = "<div\\s*id=\"BlogPostCategory\">分类：<a[^>]*>(?<type>.*?)</a>";
            this.lblArticleType.AutoSize = true;
            this.lblArticleType.Location = new Point(0x41, 0x13c);
            this.lblArticleType.Name = "lblArticleType";
            this.lblArticleType.Size = new Size(0x4d, 12);
            this.lblArticleType.TabIndex = 30;
            this.lblArticleType.Text = "文章所属分类";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x4d, 0x151);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 12);
            this.label3.TabIndex = 0x21;
            this.label3.Text = "嵌入式网页";
            this.txtInnerHtml.Location = new Point(0x9e, 0x14e);
            this.txtInnerHtml.Multiline = true;
            this.txtInnerHtml.Name = "txtInnerHtml";
            this.txtInnerHtml.Size = new Size(0xd4, 0x53);
            this.txtInnerHtml.TabIndex = 0x20;
            this.txtInnerHtml.Text = resources.GetString("txtInnerHtml.Text");
            this.txtFont.Location = new Point(0x9e, 0x1a7);
            this.txtFont.Name = "txtFont";
            this.txtFont.Size = new Size(0xd4, 0x15);
            this.txtFont.TabIndex = 0x23;
            this.txtFont.Text = "<font\\s*(?<style>.*?)>";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x41, 0x1aa);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x35, 12);
            this.label8.TabIndex = 0x22;
            this.label8.Text = "去除字体";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x200, 0x212);
            this.Controls.Add(this.txtFont);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtInnerHtml);
            this.Controls.Add(this.txtArticleType);
            this.Controls.Add(this.lblArticleType);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblPhoto);
            this.Controls.Add(this.txtPhoto);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtUid);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtArticleImages);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtArticleContent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtArticleInfo);
            base.Name = "frmCnBlogsRegexConfig";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "博客园正则配置";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
