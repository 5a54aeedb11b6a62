/*
 * Reads a blog's home page and records its title, uid and photo through the GetBlogInfo setters.
 * The constructor loads the site type's regex set and stores the page in the static
 * BlogModel.BlogHtml.Content. SetBlogInfo then runs the three setters, each matching its own
 * pattern against that shared page. BlogLogin uses it this way and then checks BlogModel.Blog.Uid.
 */
using ControlDLL;
using Factory;
using Interfaces;
using RegexModel;
using System;

namespace BlogBLL
{
    /// <summary>
    /// 博客基本信息
    /// </summary>
    public class BlogInfo
    {
        BlogRegex regex;

        /// <summary>
        /// 构造，设置正则、文章地址、网页html
        /// </summary>
        /// <param name="url"></param>
        /// <param name="Type"></param>
        public BlogInfo(string Type, string url,string WebType)
        {
            regex = RegexConfig.ReadRegexConfig(Type);

            // Any other WebType fetches nothing, so the setters parse whatever page was stored
            // before.
            switch (WebType)
            {
                case "UTF8":
                    BlogModel.BlogHtml.Content = GetWebHtml.GetHtmlUTF8(url);
                    break;
                case "Default":
                    BlogModel.BlogHtml.Content = GetWebHtml.GetHtmlDefault(url);
                    break;
            }

        }

        /// <summary>
        /// 设置博客信息
        /// </summary>
        public void SetBlogInfo()
        {
            SetBlogTitle();
            SetBlogUid();
            SetBlogPhoto();
        }

        /// <summary>
        /// 获取博客名称
        /// </summary>
        public void SetBlogTitle()
        {
            GetBlogInfo.SetBlogTitle(regex.BlogTitle, BlogModel.BlogHtml.Content);
        }

        /// <summary>
        /// 获取博客uid
        /// </summary>
        public void SetBlogUid()
        {
            GetBlogInfo.SetBlogUid(regex.Uid, BlogModel.BlogHtml.Content);

        }

        /// <summary>
        /// 获取博客头像
        /// </summary>
        public void SetBlogPhoto()
        {
            GetBlogInfo.SetBlogPhoto(regex.BlogPhoto, BlogModel.BlogHtml.Content);
        }
    }
}
