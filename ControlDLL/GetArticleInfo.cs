/*
 * Turns downloaded HTML into model objects using regular expressions supplied by the caller.
 * GetArticleList makes one ArticleList per match from the named groups url, title and time.
 * GetArticleContent pulls out an article's body, its type and the images found inside that body.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BlogModel;
using RegexModel;

namespace ControlDLL
{
    public class GetArticleInfo
    {
        /// <summary>
        /// 获取页面上的博文信息
        /// </summary>
        /// <param name="strRegex"></param>
        /// <param name="content"></param>
        public static List<ArticleList> GetArticleList(string strRegex, string content)
        {
            List<ArticleList> _listArticle = new List<ArticleList>();
            Regex regex = new Regex(strRegex);
            MatchCollection articleContentList = regex.Matches(content);
            foreach (Match m in articleContentList)
            {
                ArticleList _article = new ArticleList();
                // A pattern that lacks one of these named groups leaves that field as an empty
                // string rather than failing.
                _article.ArticleUrl = m.Groups["url"].Value;
                _article.ArticleTitle = m.Groups["title"].Value;
                _article.ArticleTime = m.Groups["time"].Value;
                _listArticle.Add(_article);
            }
            return _listArticle;
        }
        /// <summary>
        /// 获取博文的正文内容
        /// </summary>
        /// <param name="contentRegex"></param>
        /// <param name="content"></param>
        public static Article GetArticleContent(string contentRegex, string typeRegex, string imagesRegex, string url, string content)
        {            
            Article article = new Article();
            //获取博文正文内容
            Regex regex = new Regex(contentRegex);
            Match articleContent = regex.Match(content);
            // The whole match, not a group, becomes the body; with no match the body is empty and
            // the image search below finds nothing.
            article.ArticleContent = articleContent.Value;

            //获取博文类型
            regex = new Regex(typeRegex);
            Match articleType = regex.Match(content);
            // This uses the first numbered group, so the type pattern needs a capture group or the
            // type stays empty.
            article.ArticleType = articleType.Groups[1].Value;

            //获取博文中的图片
            regex = new Regex(imagesRegex);
            // Images are searched only inside the extracted body, so pictures elsewhere on the
            // page are ignored.
            MatchCollection imageContent = regex.Matches(article.ArticleContent);
            int index = 0;
            List<ArticleImage> list = new List<ArticleImage>();
            foreach (Match m in imageContent)
            {
                ArticleImage ai = new ArticleImage();
                ai.PicUrl = m.Groups["image"].Value;
                // PicName is the match position 0, 1, 2 and so on, which DownLoad later uses as
                // the local image file name.
                ai.PicName = index;                
                index++;
                list.Add(ai);
            }
            article.ArticleImages = list;
            article.ArticleUrl = url;
            return article;
        }
    }
}
