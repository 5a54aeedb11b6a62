/*
 * Checks the rule helpers in isolation, with inline HTML and patterns and no network or files:
 * placeholder filling in DecorateInnerHtml.Decorate, title-to-file-name mapping in
 * DownLoadArticle.Filter, and the regex-driven list and article extraction in GetArticleInfo.
 */
using System.Collections.Generic;
using BlogModel;
using ControlDLL;
using Xunit;

namespace BlogDownLoad.Tests
{
    public class RuleTests
    {
        [Fact]
        public void DecorateFillsThePlaceholdersAndRemovesFontStyle()
        {
            // The arguments run template, title, URL, time, type, content, then the font pattern;
            // the template prints type before time, so the expected text swaps them.
            string page = DecorateInnerHtml.Decorate(
                "<h1>ArticleDownLoadTitle</h1><a href=\"ArticleDownLoadUrl\">ArticleDownLoadType ArticleDownLoadTime</a>ArticleDownLoadContent",
                "标题", "http://x/1", "2012-01-01", "随笔", "<font color=\"red\">红</font><font>绿</font>", "<font\\s*(?<style>.*?)>");
            // Only the style group is cut: the space matched by \s* stays, giving "<font >", and a
            // bare <font>, whose group is empty, is left unchanged.
            Assert.Equal("<h1>标题</h1><a href=\"http://x/1\">随笔 2012-01-01</a><font >红</font><font>绿</font>", page);
        }

        [Fact]
        public void FilterMakesATitleAFileName()
        {
            // Each of the ten separators . " / \ : * ? < > | becomes one underscore, so eleven
            // letters give ten underscores.
            Assert.Equal("a_b_c_d_e_f_g_h_i_j_k", DownLoadArticle.Filter("a.b\"c/d\\e:f*g?h<i>j|k"));
        }

        [Fact]
        public void ArticleListTakesTheNamedGroupsOfEachMatch()
        {
            // The second pair has no space between </a> and <i>, which \s* allows; the first has
            // one.
            List<ArticleList> list = GetArticleInfo.GetArticleList("<a href=\"(?<url>.*?)\">(?<title>.*?)</a>\\s*<i>(?<time>.*?)</i>",
                "<a href=\"/1\">一</a> <i>t1</i><a href=\"/2\">二</a><i>t2</i>");
            Assert.Equal(2, list.Count);
            // Items keep match order, with the url, title and time groups mapped to ArticleUrl,
            // ArticleTitle and ArticleTime.
            Assert.Equal("/2", list[1].ArticleUrl);
            Assert.Equal("二", list[1].ArticleTitle);
            Assert.Equal("t2", list[1].ArticleTime);
        }

        [Fact]
        public void ArticleContentIsTheWholeMatchWithTheCategoryFromGroupOneAndImagesNumberedInOrder()
        {
            string html = "<img src=\"out.png\"><span>分类：(杂谈)</span><div class=\"c\"><img src=\"a.png\"> x <img src=\"b.gif\"></div>";
            // Arguments are content pattern, type pattern, image pattern, URL, then the page; the
            // image before the content div is not counted, so images are taken only from the
            // matched content.
            Article article = GetArticleInfo.GetArticleContent("<div class=\"c\">[\\s\\S]*?</div>", "分类：\\((.*?)\\)", "<img src=\"(?<image>.*?)\">", "http://x/1", html);

            Assert.Equal("<div class=\"c\"><img src=\"a.png\"> x <img src=\"b.gif\"></div>", article.ArticleContent);
            // The type pattern has no named group, so its first numbered group supplies the
            // category.
            Assert.Equal("杂谈", article.ArticleType);
            Assert.Equal("http://x/1", article.ArticleUrl);
            Assert.Equal(2, article.ArticleImages.Count);
            Assert.Equal("a.png", article.ArticleImages[0].PicUrl);
            // PicName is the zero-based match index, so image names come from their order, not
            // from the source file names.
            Assert.Equal(0, article.ArticleImages[0].PicName);
            Assert.Equal("b.gif", article.ArticleImages[1].PicUrl);
            Assert.Equal(1, article.ArticleImages[1].PicName);
        }
    }
}
