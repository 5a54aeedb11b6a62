/*
 * Builds the address of the first article-list page for the site named by Type, inserting the blog
 * id held in Blog.Uid.
 */
using System;
using BlogModel;

namespace ControlDLL
{
    public class GetArticleListUrl
    {
        public static string Login(string Type)
        {
            // Sina, Baidu and CnBlogs are the only names recognised; any other Type returns this
            // empty string.
            string url = "";
            switch (Type)
            {
                case "Sina":
                    url = "http://blog.sina.com.cn/s/articlelist_" + Blog.Uid + "_0_1.html";
                    break;
                case "Baidu":
                    url = "http://hi.baidu.com/" + Blog.Uid + "/blog/index/0";
                    break;
                case "CnBlogs":
                    url = "http://www.cnblogs.com/" + Blog.Uid + "/default.html?page=1&OnlyTitle=1";
                    break;
            }
            return url;
        }
    }
}
