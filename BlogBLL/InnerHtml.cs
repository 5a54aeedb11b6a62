/*
 * Wraps an article's title, address, time, category and body in the site type's InnerHtml template
 * and font, reading that config anew on each call.
 */
using RegexModel;
using BlogModel;
using Factory;
using Interfaces;
using ControlDLL;

namespace BlogBLL
{
    public class InnerHtml
    {
       public static string DecorateHtml(string articleTitle, string articleUrl, string articleTime,string articleType, string articleContent , string type)
        {
            BlogRegex regex=RegexConfig.ReadRegexConfig(type);
            return DecorateInnerHtml.Decorate(regex.InnerHtml, articleTitle, articleUrl, articleTime, articleType, articleContent, regex.Font);
        }
    }
}
