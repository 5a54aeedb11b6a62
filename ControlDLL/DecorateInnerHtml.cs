using System;
using System.Text.RegularExpressions;
using BlogModel;
using RegexModel;

namespace ControlDLL
{
    public class DecorateInnerHtml
    {
        /// <summary>
        /// Fills the template placeholders, then deletes every piece of text captured by the
        /// "style" group of the font regex.
        /// </summary>
        public static string Decorate(string initialHtml, string articleTitle, string articleUrl, string articleTime, string articleType, string articleContent, string regexFont)
        {
            //对html文件进行内容替换
             initialHtml = initialHtml.Replace("ArticleDownLoadTitle", articleTitle);
             initialHtml = initialHtml.Replace("ArticleDownLoadUrl", articleUrl);
             initialHtml = initialHtml.Replace("ArticleDownLoadType", articleType);
             initialHtml = initialHtml.Replace("ArticleDownLoadTime", articleTime);
             // Content is inserted last, so placeholder words that appear inside the article body
             // are not replaced.
             initialHtml = initialHtml.Replace("ArticleDownLoadContent", articleContent);

             Regex regex = new Regex(regexFont);
             MatchCollection fontList = regex.Matches(initialHtml);

             foreach (Match m in fontList)
             {
                 // Removal runs over the whole page, article included, and deletes every
                 // occurrence of the captured text, not only this match. A bare <font> captures
                 // nothing, so there is nothing to delete.
                 if (m.Groups["style"].Value != "")
                 {
                     initialHtml = initialHtml.Replace(m.Groups["style"].Value, "");
                 }
             }

             return initialHtml;
        }
    }
}
