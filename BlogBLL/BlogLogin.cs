using ControlDLL;
using Interfaces;
using RegexModel;
using System;

namespace BlogBLL
{
    /// <summary>
    /// 登录类
    /// </summary>
    public class BlogLogin
    {
        /// <summary>
        /// 登录，传入博客地址，获取title、uid、头像
        /// </summary>
        /// <param name="url"></param>
        /// <param name="Type"></param>
        /// <param name="webType"></param>
        public static string Login(string url, string Type, string webType)
        {
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                url = "http://" + url.Trim();
            }

            // Fetching the page and filling in title, uid and avatar must both happen before the
            // article list address is requested.
            try
            {
                BlogInfo blog = new BlogInfo(Type, url, webType);
                blog.SetBlogInfo();
            }
            catch (Exception ex)
            {
                // No saved patterns, or no page from GetHtmlDefault: the login failed.
                Console.WriteLine(ex.Message);
                return "";
            }
            // A page that shows no uid is not the blog's, so the login failed too.
            if (BlogModel.Blog.Uid == "")
            {
                return "";
            }

            return GetArticleListUrl.Login(Type);

        }
    }
}
