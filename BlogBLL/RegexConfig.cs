/*
 * Saves and reads the per-site regex patterns through an IRegexConfig that RegexConfigFactory
 * picks from the type string. SavaRegexConfig passes nine values through and returns the store's
 * success flag. ReadRegexConfig returns the BlogRegex that ArticListInfo, ArticleInfo, BlogInfo
 * and InnerHtml use.
 */
using System;
using RegexModel;
using Factory;
using Interfaces;

namespace BlogBLL
{
    public class RegexConfig
    {
        public static bool SavaRegexConfig(
            string blogTitle, 
            string uid,
            string blogPhoto, 
            string articleInfo, 
            string articleContent,
            string articleImages, 
            string articleType, 
            string innerHtml,
            string font,
            string Type)
        {
            IRegexConfig regex = RegexConfigFactory.CreatRegexConfig(Type);

           return  regex.SavaConfig(blogTitle, uid,blogPhoto, articleInfo, articleContent, articleImages, articleType, innerHtml,font);
        }

        public static BlogRegex ReadRegexConfig(string type)
        {
            IRegexConfig regex = RegexConfigFactory.CreatRegexConfig(type);
            
            return regex.ReadConfig();
        }

    }
}
