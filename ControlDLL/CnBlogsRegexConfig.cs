/*
 * Keeps the CnBlogs set of regular expressions and page template in one file: SavaConfig packs its
 * nine strings into a BlogRegex and writes it under the name "CnBlogs", and ReadConfig reads that
 * same file back.
 */
using System;
using RegexModel;

namespace ControlDLL
{
    public class CnBlogsRegexConfig : Interfaces.IRegexConfig
    {
        public bool SavaConfig(string blogTitle, string uid, string blogPhoto, string articleInfo, string articleContent, string articleImages, string articleType, string innerHtml, string font)
        {
            BlogRegex blogRegex = new BlogRegex();
            blogRegex.BlogTitle = blogTitle;
            blogRegex.Uid = uid;
            blogRegex.BlogPhoto = blogPhoto;
            blogRegex.ArticleInfo = articleInfo;
            blogRegex.ArticleContent = articleContent;
            blogRegex.ArticleImages = articleImages;
            blogRegex.ArticleType = articleType;
            blogRegex.InnerHtml = innerHtml;
            blogRegex.Font = font;
            // A false result means SerializeHelper could not open or write the file, and nothing
            // is printed in that case.
            if (SerializeHelper.Serialize(blogRegex, "CnBlogs"))
            {
                Console.WriteLine("序列化成功");
                return true;
            }
            return false;
        }

        public BlogRegex ReadConfig()
        {
            // Null when nothing has been saved for CnBlogs yet or the file cannot be read back.
            BlogRegex blogRegex = SerializeHelper.DeSerialize("CnBlogs");
            return blogRegex;
            
        }

       
    }
}
