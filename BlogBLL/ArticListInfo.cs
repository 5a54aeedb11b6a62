/*
 * Fetches a blog's article-list page and parses it into ArticleList entries. The constructor loads
 * the site type's regex set and stores the page in the static ArticleListHtml.Content, which
 * GetArticleList reads back, so a later instance's fetch replaces it.
 */
using BlogModel;
using Factory;
using Interfaces;
using RegexModel;
using System.Collections.Generic;
using ControlDLL;

namespace BlogBLL
{
    public class ArticListInfo
    {
        private BlogRegex regex;

        public ArticListInfo(string Type, string url, string WebType)
        {
            regex = RegexConfig.ReadRegexConfig(Type);

            // Any other WebType fetches nothing and keeps the previously stored page.
            switch (WebType)
            {
                case "UTF8":
                    ArticleListHtml.Content = GetWebHtml.GetHtmlUTF8(url);
                    break;
                case "Default":
                    // A page that can't be fetched lists nothing, as on the UTF8 sites.
                    ArticleListHtml.Content = GetWebHtml.GetHtmlDefault(url) ?? "";
                    break;
            }
        }
       public List<ArticleList> GetArticleList()
        {
            List<ArticleList> articleList= GetArticleInfo.GetArticleList(regex.ArticleInfo,ArticleListHtml.Content);
            return articleList;
        }
    }
}
