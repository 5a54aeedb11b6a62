/*
 * Tries a regular expression against a live page: the address box's page is fetched as UTF-8, the
 * pattern box's expression is run over it, and each match becomes one line listing every group as
 * name：value, separated by tabs.
 */
namespace BlogDownLoad
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using ControlDLL;

    /// <summary>
    /// Tries a pattern on a fetched page before it is saved in a pattern dialog: one line a match,
    /// with each of its groups by name.
    /// </summary>
    public class frmTest : Form
    {
        private Button btnTest;

        private IContainer components = null;

        private Label lblRegex;

        private Label lblUrl;

        private TextBox txtRegex;

        private TextBox txtResult;

        private TextBox txtUrl;

        public frmTest()
        {
            this.InitializeComponent();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            string html = GetWebHtml.GetHtmlUTF8(this.txtUrl.Text.Trim());
            // An invalid pattern throws ArgumentException here, before any result text is written.
            Regex regex = new Regex(this.txtRegex.Text);
            StringBuilder result = new StringBuilder();
            foreach (Match m in regex.Matches(html))
            {
                // GetGroupNames includes the implicit group "0", so each line starts with the
                // whole match, and a group that took no part prints an empty value.
                foreach (string name in regex.GetGroupNames())
                {
                    result.Append(name + "：" + m.Groups[name].Value + "\t");
                }
                result.Append("\r\n");
            }
            this.txtResult.Text = result.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblUrl = new Label();
            this.txtUrl = new TextBox();
            this.lblRegex = new Label();
            this.txtRegex = new TextBox();
            this.btnTest = new Button();
            this.txtResult = new TextBox();
            base.SuspendLayout();
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new Point(12, 15);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new Size(53, 12);
            this.lblUrl.TabIndex = 0;
            this.lblUrl.Text = "网页地址";
            this.txtUrl.Location = new Point(80, 12);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new Size(400, 21);
            this.txtUrl.TabIndex = 1;
            this.txtUrl.Text = "http://";
            this.lblRegex.AutoSize = true;
            this.lblRegex.Location = new Point(12, 42);
            this.lblRegex.Name = "lblRegex";
            this.lblRegex.Size = new Size(53, 12);
            this.lblRegex.TabIndex = 2;
            this.lblRegex.Text = "正则表达式";
            this.txtRegex.Location = new Point(80, 39);
            this.txtRegex.Multiline = true;
            this.txtRegex.Name = "txtRegex";
            this.txtRegex.Size = new Size(400, 60);
            this.txtRegex.TabIndex = 3;
            this.btnTest.Location = new Point(496, 10);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            this.txtResult.Location = new Point(12, 108);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = ScrollBars.Both;
            this.txtResult.Size = new Size(560, 300);
            this.txtResult.TabIndex = 5;
            this.txtResult.WordWrap = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 420);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.txtRegex);
            this.Controls.Add(this.lblRegex);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.lblUrl);
            base.Name = "frmTest";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "正则测试";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
