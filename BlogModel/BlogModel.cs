/*
 * Data holders with no logic: the static classes keep one process-wide value per property, while
 * ArticleList, Article, ArticleImage and ArticleHtml are created per item.
 */
using System.Collections.Generic;

namespace BlogModel
{
    /// <summary>
    /// Static, so only one Content exists at a time, and each assignment replaces it for every
    /// reader.
    /// </summary>
    public static class BlogHtml
    {
        public static string Content { get; set; }
    }
    public class ArticleList
    {
        public string ArticleTitle { get; set; }
        public string ArticleUrl { get; set; }
        public string ArticleTime { get; set; }
    }
    public static class ArticleListHtml
    {
        public static string Content { get; set; }
    }
    /// <summary>
    /// Holds a single blog's fields shared by all code, so loading another blog overwrites them.
    /// </summary>
    public static class Blog
    {
        public static string Uid { get; set; }
        public static string BlogTitle { get; set; }
        public static string BlogPhoto { get; set; }
    }

    public class Article
    {
        /// <summary>
        /// Starts null until a list is assigned.
        /// </summary>
        public List<ArticleImage> ArticleImages { get; set; }
        public string ArticleUrl { get; set; }
        public string ArticleContent { get; set; }
        public string ArticleType { get; set; }
        public string ArticleReadCount { get; set; }
    }

    public class ArticleImage
    {
        public string PicUrl { get; set; }
        public int PicName { get; set; }
    }

    public class ArticleHtml
    {
        /// <summary>
        /// One article's page; each ArticleInfo holds its own.
        /// </summary>
        public string Content { get; set; }
    }    
}
