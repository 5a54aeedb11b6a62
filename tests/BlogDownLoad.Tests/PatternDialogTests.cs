/*
 * Exercises the pattern dialogs and the test window through reflection. SaveDefaults reads a
 * dialog's text-box fields and hands their text to RegexConfig.SavaRegexConfig, and the theory
 * reads the result back with RegexConfig.ReadRegexConfig under the same type key. Both calls go
 * through the file named by RegexFile, so each test that saves deletes that file first. The
 * assembly attribute turns off parallel runs, because these tests and the site tests write and
 * read the same pattern files under Application.StartupPath.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BlogBLL;
using Factory;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlogDownLoad.Tests
{
    public class PatternDialogTests
    {
        /// <summary>
        /// Saves a pattern dialog's default patterns as its 保存 does, under the site's type.
        /// </summary>
        public static bool SaveDefaults(Form dialog, string type)
        {
            // GetField with default binding finds only public fields; for a missing name it
            // returns null and the call throws.
            Func<string, string> box = name => ((TextBox)dialog.GetType().GetField(name).GetValue(dialog)).Text;
            // The nine texts go in the order SavaRegexConfig takes them, with the type key last,
            // and its bool is passed straight back.
            return RegexConfig.SavaRegexConfig(box("txtTitle"), box("txtUid"), box("txtPhoto"), box("txtArticleInfo"), box("txtArticleContent"),
                box("txtArticleImages"), box("txtArticleType"), box("txtInnerHtml"), box("txtFont"), type);
        }

        public static string RegexFile(string type)
        {
            // The file has no extension: its name is the type key itself, inside a Regex folder
            // next to the executable.
            return Path.Combine(Application.StartupPath, "Regex", type);
        }

        [Theory]
        [InlineData(typeof(frmSinaRegexConfig), "Sina", "blogname")]
        [InlineData(typeof(frmBaiduRegexConfig), "Baidu", "<title>")]
        [InlineData(typeof(frmCnBlogsRegexConfig), "CnBlogs", "Header1_HeaderTitle")]
        public void DialogDefaultsAreSavedToTheSitesFileAndReadBack(Type dialogType, string type, string titleMark)
        {
            // The dialog is created but never shown; its boxes are expected to hold the default
            // patterns already.
            using (Form dialog = (Form)Activator.CreateInstance(dialogType))
            {
                // Removing the file first means the Exists check below can only pass if this save
                // wrote it.
                File.Delete(RegexFile(type));
                Assert.True(SaveDefaults(dialog, type));
                Assert.True(File.Exists(RegexFile(type)));

                var regex = RegexConfig.ReadRegexConfig(type);
                Assert.Contains(titleMark, regex.BlogTitle);
                // The info pattern must come back exactly as the box held it, while the title
                // pattern only needs to contain a mark particular to its site.
                Assert.Equal(((TextBox)dialogType.GetField("txtArticleInfo").GetValue(dialog)).Text, regex.ArticleInfo);
                // The saved template must keep every placeholder that DecorateInnerHtml.Decorate
                // fills in later.
                foreach (string placeholder in new[] { "ArticleDownLoadTitle", "ArticleDownLoadUrl", "ArticleDownLoadType", "ArticleDownLoadTime", "ArticleDownLoadContent" })
                {
                    Assert.Contains(placeholder, regex.InnerHtml);
                }
            }
        }

        [Fact]
        public void SaveReportsFailureWhenTheFileCannotBeWritten()
        {
            using (Form dialog = new frmCnBlogsRegexConfig())
            {
                File.Delete(RegexFile("CnBlogs"));
                // A directory at the file's path makes the write fail, and the save must then
                // report false rather than throw.
                Directory.CreateDirectory(RegexFile("CnBlogs"));
                try
                {
                    Assert.False(SaveDefaults(dialog, "CnBlogs"));
                }
                finally
                {
                    // Removed in finally so a failed assertion does not leave the directory
                    // blocking later saves for this type.
                    Directory.Delete(RegexFile("CnBlogs"));
                }
            }
        }

        [Fact]
        public void FactoryGivesNoStoreForAnUnknownType()
        {
            // The lower-case key matches none of the type keys the dialogs save under, and the
            // factory must return null for it.
            Assert.Null(RegexConfigFactory.CreatRegexConfig("sina"));
        }

        [Fact]
        public void TestWindowListsEachMatchOfThePatternInTheFetchedPage()
        {
            // The page is a local temp file reached through a file URI, so the test window's fetch
            // needs no server.
            string page = Path.GetTempFileName();
            File.WriteAllText(page, "<a href=\"/1\">甲</a><a href=\"/2\">乙</a>");
            using (var test = new frmTest())
            {
                // The test window's boxes are private, so they are reached with NonPublic |
                // Instance binding.
                Action<string, string> set = (name, text) => ((TextBox)typeof(frmTest).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test)).Text = text;
                set("txtUrl", new Uri(page).AbsoluteUri);
                set("txtRegex", "<a href=\"(?<url>.*?)\">(?<title>.*?)</a>");
                // The result box is read right after Invoke returns, so the test relies on the
                // handler filling it before returning.
                typeof(frmTest).GetMethod("btnTest_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(test, new object[] { null, EventArgs.Empty });

                string result = ((TextBox)typeof(frmTest).GetField("txtResult", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test)).Text;
                // Each match is expected on its own CRLF-ended line, showing its groups as name,
                // full-width colon, value; RemoveEmptyEntries drops the empty piece after a
                // trailing CRLF, so two links give two lines.
                string[] lines = result.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, lines.Length);
                Assert.Contains("url：/1", lines[0]);
                Assert.Contains("title：甲", lines[0]);
                Assert.Contains("title：乙", lines[1]);
            }
            File.Delete(page);
        }
    }
}
