/*
 * xUnit tests that drive the launcher and downloader windows by clicking their buttons in code.
 * Button finds a form's top-level button by caption and fails the test unless exactly one matches.
 * The first test clicks each launcher button, checks the type of the newest open form, and
 * disposes it before the next click; the theory checks that each downloader's close button ends
 * the program.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BlogDownLoad.Tests
{
    public class LauncherTests
    {
        private static Button Button(Form form, string text)
        {
            return form.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        [Fact]
        public void EachButtonOpensItsWindowAndCloseClosesTheLauncher()
        {
            var launcher = new frmBlogMain();
            launcher.Show();
            var opened = new[]
            {
                Tuple.Create("新浪博客", typeof(frmSinaBlog)), Tuple.Create("新浪保存配置", typeof(frmSinaRegexConfig)),
                Tuple.Create("测试", typeof(frmTest)), Tuple.Create("百度博客", typeof(frmBaiduBlog)),
                Tuple.Create("百度保存配置", typeof(frmBaiduRegexConfig)), Tuple.Create("博客园博客", typeof(frmCnBlogs)),
                Tuple.Create("博客园保存配置", typeof(frmCnBlogsRegexConfig)),
            };
            foreach (var button in opened)
            {
                Button(launcher, button.Item1).PerformClick();
                // This assumes the click opened exactly one new form and that it is last in
                // Application.OpenForms.
                Form window = Application.OpenForms.Cast<Form>().Last();
                Assert.IsType(button.Item2, window);
                window.Hide();
                window.Dispose();
            }

            Button(launcher, "关闭").PerformClick();
            Assert.True(launcher.IsDisposed);
        }

        [Theory]
        [InlineData(typeof(frmSinaBlog))]
        [InlineData(typeof(frmBaiduBlog))]
        [InlineData(typeof(frmCnBlogs))]
        public void DownloaderCloseEndsTheProgram(Type type)
        {
            var window = (Form)Activator.CreateInstance(type);
            window.Show();

            // Find with true also searches nested containers, so the close button may sit inside a
            // panel.
            window.Controls.Find("btnClose", true).Cast<Button>().Single().PerformClick();
            Assert.True(window.IsDisposed);
            // Passes only if closing left no open form at all, including any opened earlier in the
            // same process.
            Assert.Empty(Application.OpenForms);
        }
    }
}
