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
            // leaves ArticleHtml.Content as it was.
            switch (WebType)
            {
                case "UTF8":
                    // The page is kept in a static field that every ArticleInfo shares, so a newer
                    // instance replaces the page an older one will parse.
                    ArticleHtml.Content = GetWebHtml.GetHtmlUTF8(url);
                    break;
                case "Default":
                    ArticleHtml.Content = GetWebHtml.GetHtmlDefault(url);
                    break;
            }
        }

        /// <summary>
        /// 获取文章
        /// </summary>
        /// <returns></returns>
        public Article GetArticle()
        {
            // Parses the page held in the shared ArticleHtml.Content, which may belong to the most
            // recently built ArticleInfo rather than this one.
            Article article=GetArticleInfo.GetArticleContent(
                regex.ArticleContent, 
                regex.ArticleType,
                regex.ArticleImages,
                url,
                ArticleHtml.Content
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
