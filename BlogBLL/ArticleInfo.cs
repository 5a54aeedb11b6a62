using BlogModel;
using Factory;
using Interfaces;
using RegexModel;
using ControlDLL;

namespace BlogBLL
{
    /// <summary>
    /// 文章实体类
    /// </summary>
    public class ArticleInfo
    {
        private BlogRegex regex;

        private string url="";

        private ArticleHtml articleHtml = new ArticleHtml();

        /// <summary>
        /// 构造，设置正则、文章地址、网页html
        /// </summary>
        /// <param name="type"></param>
        /// <param name="url"></param>
        /// <param name="WebType"></param>
        public ArticleInfo(string type,string url,string WebType)
        {
            // Kept for GetArticle, which passes it to the article parser.
            this.url = url;

            regex = RegexConfig.ReadRegexConfig(type);

            // WebType must be exactly "UTF8" or "Default"; any other value fetches nothing and
            // leaves the page null.
            switch (WebType)
            {
                case "UTF8":
                    // Each ArticleInfo keeps its own page, so the download batches that run at the
                    // same time each parse the article they fetched.
                    articleHtml.Content = GetWebHtml.GetHtmlUTF8(url);
                    break;
                case "Default":
                    articleHtml.Content = GetWebHtml.GetHtmlDefault(url);
                    break;
            }
        }

        /// <summary>
        /// 获取文章
        /// </summary>
        /// <returns></returns>
        public Article GetArticle()
        {
            // Parses the page this ArticleInfo fetched.
            Article article=GetArticleInfo.GetArticleContent(
                regex.ArticleContent, 
                regex.ArticleType,
                regex.ArticleImages,
                url,
                articleHtml.Content
                );
            return article;
        }

        /// <summary>
        /// 下载文章
        /// </summary>
        /// <param name="article"></param>
        /// <param name="articleTitle"></param>
        /// <param name="articleTime"></param>
        public void DownLoadArticle(Article article,string articleTitle,string articleTime)
        {
            // Saves the article using this type's HTML template and font.
            ControlDLL.DownLoadArticle.DownLoad(article, articleTitle, articleTime, regex.InnerHtml, regex.Font);
        }

       
    }
}
