/*
 * Reads the blog's header values from a page with a pattern supplied by the caller and stores them
 * in the static Blog fields, using one named group per setter: title, uid and photo.
 */
using System.Text.RegularExpressions;
using BlogModel;
using RegexModel;

namespace ControlDLL
{
    public static class GetBlogInfo
    {
        /// <summary>
        /// 获取页面上的版头
        /// </summary>
        /// <param name="strRegex"></param>
        /// <param name="content"></param>
        public static void SetBlogTitle(string strRegex, string content)
        {
            Regex regex = new Regex(strRegex);
            Match titleContent = regex.Match(content);
            // Without a match the field is set to an empty string, replacing any earlier value.
            BlogModel.Blog.BlogTitle = titleContent.Groups["title"].Value;
        }
        public static void SetBlogUid(string strRegex, string content)
        {
            Regex regex = new Regex(strRegex);
            Match uidContent = regex.Match(content);
            // The Blog.Uid set here is the id that GetArticleListUrl.Login builds list addresses
            // from.
            BlogModel.Blog.Uid = uidContent.Groups["uid"].Value;
        }
        public static void SetBlogPhoto(string strRegex, string content)
        {
            Regex regex = new Regex(strRegex);
            Match photoContent = regex.Match(content);
            BlogModel.Blog.BlogPhoto = photoContent.Groups["photo"].Value;
        }
    }
}
